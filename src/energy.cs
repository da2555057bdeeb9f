using UnityEngine;

public class energy : MonoBehaviour {


	public static float ochki = 0; 


	/// <summary>
	/// k limits each pickup to one point, even if the hero enters again.
	/// </summary>
	bool k = true;

	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.name=="hero"&&k) {
			GetComponent<Animation>()["energy"].speed=1;
			GetComponent<Animation>().Play();
		ochki++;
		k=false;
		}
	}
}
