/*
 * On player contact, reloads the scene and resets energy.ochki, forbut.rendr and the aplay field
 * of the Pause object.
 */
using UnityEngine;

public class sparkdead : MonoBehaviour {
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag=="Player")
		{Application.LoadLevel(Application.loadedLevel); 
			energy.ochki=0;
			forbut.rendr = true;
			GameObject.Find("Pause").GetComponent<forbut>().aplay=false;}
	}
}
