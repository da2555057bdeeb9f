/*
 * Plays LogoText on Text once, 2.3 s after Start, then loads Menu 1 once 7 s have passed.
 */
using UnityEngine;

public class ZeroScript : MonoBehaviour {

	bool isRuned;
	float TimeOfStart;
	public GameObject Text;
	void Start () {
		TimeOfStart=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time-TimeOfStart>2.3f&&!isRuned) {
			Text.GetComponent<Animation>().Play("LogoText");
			isRuned=true;
		}
		if (Time.time-TimeOfStart>7) {
			Application.LoadLevel("Menu 1");
		}
	}
}
