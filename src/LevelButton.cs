/*
 * Each frame, fades and shrinks the object and four children by distance from x = 0, and on
 * release loads the scene named after the object if the pointer moved under 10 pixels horizontally
 * and child 3's sprite is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {
	Color alfa;
	float mousepos;

	void OnMouseDown()
	{
		mousepos =  Input.mousePosition.x;
	}

	void OnMouseUp()
	{
		if (Input.mousePosition.x > mousepos - 10 &&
		    Input.mousePosition.x < mousepos + 10 &&
		    !transform.GetChild (3).gameObject.GetComponent<SpriteRenderer>().enabled)
					Application.LoadLevel (name);
	}

	void Update()
	{
		float currentdist = 10-Mathf.Abs(transform.position.x);
		alfa = new Color(1,1,1, currentdist / 8);
				GetComponent<SpriteRenderer> ().color = alfa;
		transform.GetChild (2).GetComponent<SpriteRenderer> ().color = alfa;
		transform.GetChild (1).GetComponent<SpriteRenderer> ().color = alfa;
		transform.GetChild (0).GetComponent<SpriteRenderer> ().color = alfa;
		transform.GetChild (3).GetComponent<SpriteRenderer> ().color = alfa;

		// At x = 6 scale is 2; beyond x = 24 scale drops to -1 or below and stops updating.
		float scale = 3-Mathf.Abs(transform.position.x)/6;
		if(scale>-1.0f)
		transform.localScale = new Vector2 (scale,scale);
	}
}
