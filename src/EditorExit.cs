/*
 * Back button for the editor. Pressing it darkens it and clears every menu class's isActive flag.
 * Releasing it closes the menu if it is open; otherwise it stops play mode and loads the "Menu 1"
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EditorExit : MonoBehaviour {

	private GUITexture myGUITexture;

	public GameObject menu;

	void Awake(){
		myGUITexture = gameObject.GetComponent ("GUITexture") as GUITexture;
	}

	private float startTime;

	void Start () {
		myGUITexture.pixelInset = new Rect (0.0f, -Screen.height/6f,Screen.height/6f,Screen.height/6f);
		startTime = Time.time+0.1f;
	}

	void OnMouseDown(){
		GetComponent<GUITexture>().color = new Color(0.3f, 0.3f, 0.3f);
		MenuOptions.isActive = false;
		MenuCharacter.isActive = false;
		MenuExit.isActive = false;
		MenuMode.isActive = false;
		MenuStart.isActive = false;
	}

	void OnMouseUp(){
			if(menu.activeSelf){
				menu.SetActive(false);
			} else {
				obj_menu.isPlaying = false;
				Application.LoadLevel("Menu 1");
			}
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha rises from 0 to 1 over two seconds, starting 0.1 s after Start; one second in, it
		// is 0.5.
		if((Time.time - startTime)/2<1){
			GetComponent<GUITexture>().color = new Color(0.35f,0.35f,0.35f,( Time.time - startTime)/2);
		}
	}
}
