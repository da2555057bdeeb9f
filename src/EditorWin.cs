/*
 * Ends a level when an object tagged Player enters this trigger. It sets the static isWon flag,
 * which TranformatioN reads to keep the hero's gravity at zero. It then freezes the player's body,
 * pauses the game, and shows and plays the animations on main camera children 3 to 5.
 */
using UnityEngine;

public class EditorWin : MonoBehaviour {

	public static bool isWon = false;

	void OnTriggerEnter2D(Collider2D other){

		if (other.tag == "Player") {
			isWon = true;
			other.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
			other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2 (0, 0);
			GameObject.FindGameObjectWithTag("SUIPause").GetComponent<StrahIUzhasControll>().intoPause();
			Camera.main.transform.GetChild(3).gameObject.SetActive(true);
			Camera.main.transform.GetChild(4).gameObject.SetActive(true);
			Camera.main.transform.GetChild(5).gameObject.SetActive(true);
			Camera.main.transform.GetChild(3).GetComponent<Animation>().Play();
			Camera.main.transform.GetChild(4).GetComponent<Animation>().Play();
			Camera.main.transform.GetChild(5).GetComponent<Animation>().Play();
		}
	}
}
