using UnityEngine;
using UnityEngine.UI;

public class upobj : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Set on release and cleared by obj_menu in its next edit-mode Update.
	/// </summary>
	public static bool isPressed = false;
	 
	void OnMouseUp() {
		isPressed = true;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
