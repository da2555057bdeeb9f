/*
 * Sets the shared MechCBool flag when clicked and logs its value.
 */
using UnityEngine;

public class MechC : MonoBehaviour
{
	public static bool MechCBool = false;
	void OnMouseDown()
	{
		MechCBool = true;
	
		Debug.Log (MechCBool);
	}

}
