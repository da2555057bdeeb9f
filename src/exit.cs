/*
 * A GUITexture button that fades in, dims and clears the menus' isActive flags on press, and on
 * release either clears the Custom selections on Menu2 or loads Menu 1.
 */
using UnityEngine;

public class exit : MonoBehaviour {
	
	

	GUITexture myGUITexture;
	
	void Awake (){    
		myGUITexture = gameObject.GetComponent("GUITexture") as GUITexture;
		
	}
	
	void Start () {
		myGUITexture.pixelInset = new Rect(0, -Screen.height/6f, Screen.height/6f, Screen.height/6f);
		startTime = Time.time+0.1f;
	}

	float startTime;
	void OnMouseDown () {
		GetComponent<GUITexture>().color = new Color(0.3f,0.3f,0.3f);
		MenuOptions.isActive=false;
		MenuCharacter.isActive=false;
		MenuExit.isActive=false;
		MenuMode.isActive=false;
		MenuStart.isActive=false;
	}

	void OnMouseUp () {
		if (Application.loadedLevelName=="Menu2") {
			if (CustomMech.Selected||CustomLight.Selected||CustomSled.Selected) {
				CustomMech.Selected=false;
				CustomSled.Selected=false;
				CustomLight.Selected=false;
			}
			else
				Application.LoadLevel("Menu 1");
		}
		else
			Application.LoadLevel("Menu 1");
	
	}

	void Update () {
		// Alpha rises from 0 at startTime, which is 0.1 s after Start, to 1 two seconds later; for
		// example, 1 s after startTime it is 0.5.
		if ((Time.time-startTime)/2<1) {
			GetComponent<GUITexture>().color = new Color(0.35f,0.35f,0.35f,(Time.time-startTime)/2);
		}
	}
}
