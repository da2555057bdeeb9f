/*
 * Finds the player at Start; an OnGUI button plays AtackForm on the hero's child 12.
 */
using UnityEngine;

public class PVPMode : MonoBehaviour {
	public GameObject hero;
	
	void Start(){
		hero = GameObject.FindGameObjectWithTag ("Player");
	}
	
	void OnGUI(){
		if (GUI.Button (new Rect (100, 100, 100, 100), "asd")) {
			hero.transform.GetChild(12).GetComponent<Animation>().Play("AtackForm");
		}
	}
	
	void Update () {
	}
}
