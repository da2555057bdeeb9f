using UnityEngine;

public class energy : MonoBehaviour {


	public static float ochki = 0; 


	/// <summary>
	/// isAvailable limits each pickup to one point, even if the hero enters again.
	/// </summary>
	bool isAvailable = true;

	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.name=="hero"&&isAvailable) {
			GetComponent<Animation>()["energy"].speed=1;
			GetComponent<Animation>().Play();
		ochki++;
		isAvailable=false;
		}
	}
}
