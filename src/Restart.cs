/*
 * On mouse release, sets StrahIUzhasControll2.isRestart to request a restart.
 */
using UnityEngine;

public class Restart : MonoBehaviour {


	void OnMouseUp () {
		StrahIUzhasControll2.isRestart = true;
	
	}
}
