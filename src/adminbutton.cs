/*
 * Two OnGUI buttons at the screen's left edge set the compl preference to 50 or 0.
 */
using UnityEngine;

public class adminbutton : MonoBehaviour {

	void OnGUI(){
		if (GUI.Button (new Rect (0, Screen.height/2-100, 50, 100), "Open")) {
			PlayerPrefs.SetInt("compl",50);
		}
		if (GUI.Button (new Rect (0, Screen.height/2, 50, 100), "Close")) {
			PlayerPrefs.SetInt("compl",0);
		}
	}
}
