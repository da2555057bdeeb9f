/*
 * Clicking this object sets the static TrailCBool flag to true.
 */
using UnityEngine;

public class TrailC : MonoBehaviour {
	public static bool TrailCBool = false;
	
	void OnMouseDown () {
		TrailCBool = true;
	}
}
