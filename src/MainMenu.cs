/*
 * Changes scene or quits when something collides with a named menu object; collisions with Opt,
 * Book, Achi or Leader do nothing. Start fills LevelID with "Level1" to "Level27".
 */
using UnityEngine;

public class MainMenu: MonoBehaviour {
	public GUISkin skin1, skin2;
	private bool show = false, openWindow = false, closeWindow = false, iPage = false, dPage = false;
	private float startA;
	private int NumberOfLevels = 27;
	private string[] LevelID = new string [100];
	private int page = 0;
	private float scrollX = 0;
	
	/// <summary>
	/// Width equals the screen height and x centres the window: a 1920×1080 screen gives x 420,
	/// width 1080 and height 810.
	/// </summary>
	private Rect windowRect = new Rect ((Screen.width - Screen.height) / 2, Screen.height/8 - 500, Screen.height, Screen.height * 0.75f);
	
	private bool myFavoriteKostil = true;
	
	void Start() {
		for (int i = 0; i <= NumberOfLevels - 1; i++) {
			LevelID [i] = "Level" + System.Convert.ToString (i + 1);
		}
	}

	private void OnCollisionEnter2D(Collision2D other)
	{

		if (other.gameObject.name == "Start")
		{
			Application.LoadLevel ("LevelSelect");
		}
		if (other.gameObject.name == "Mode")
		{
			Application.LoadLevel ("EndlessMode");
		}
		if (other.gameObject.name == "Opt")
		{
		}
		if (other.gameObject.name == "Exit")
		{
			Application.Quit ();
		}
		if (other.gameObject.name == "Book")
		{
		}
		if (other.gameObject.name == "Char")
		{
			Application.LoadLevel ("Menu2");
		}
		if (other.gameObject.name == "Achi")
		{
		}
		if (other.gameObject.name == "Leader")
		{
		}
	}
}
