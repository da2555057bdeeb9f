/*
 * Starts the newStrah clip from time 0 at normal speed when the object starts.
 */
using UnityEngine;

public class newStrah : MonoBehaviour {
	
	
	float Timer;
	
	
	bool f = true;
	
	bool k;
	
	void Start () {
		Timer = Time.time;
		GetComponent<Animation>()["newStrah"].speed=1;
		GetComponent<Animation>()["newStrah"].time = 0;
		GetComponent<Animation>().Play();
		k=true;
	}
		
	void Update () {
	}
}
