/*
 * Moves a list entry toward its slot height targets[numb] from obj_menu, fades it by distance from
 * y=0, and spawns a copy of target when clicked.
 */
using UnityEngine;

public class EditorHeroSelect : MonoBehaviour {

	public GameObject target;
	public int numb;

	void OnMouseDown(){

		Instantiate (target, transform.position, transform.rotation);
	}

	void Update () {

		// Velocity is ten times the remaining gap, so the entry slows as it nears its slot.
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, (Camera.main.GetComponent<obj_menu> ().targets[numb] - transform.position.y) * 10);
		if (transform.position.y > 0) {
						// Alpha is 3.5 minus the distance from y=0, so the entry vanishes at
						// y=±3.5.
						GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 3.5f - transform.position.y);
				}
				else {
						GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, transform.position.y + 3.5f);
				}
	}
}
