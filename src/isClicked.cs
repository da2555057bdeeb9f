/*
 * Records in isClickedObj that the mouse was released over this object.
 */
using UnityEngine;

public class isClicked : MonoBehaviour {


    public bool isClickedObj=false;

  
	void OnMouseUp () {
		isClickedObj = true;
	}
}
