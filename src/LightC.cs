/*
 * Raises a shared static flag when the object is clicked; nothing here clears it.
 */
using UnityEngine;

public class LightC : MonoBehaviour {
	public static bool LightCBool = false;

	void OnMouseDown()
	{
		LightCBool  = true;
	}

}
