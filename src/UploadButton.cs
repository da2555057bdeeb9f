/*
 * On mouse release, activates the assigned Panel object.
 */
using UnityEngine;

public class UploadButton : MonoBehaviour {

	public GameObject Panel;

	void OnMouseUp () {
		Panel.SetActive(true);

	}
}
