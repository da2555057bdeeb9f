/*
 * Each frame shows the notPaused texture while forbut.rendr is true, otherwise the paused texture.
 */
using UnityEngine;

public class PauseSpriteChanger : MonoBehaviour {

	public Texture paused,notPaused;

	void Update () {
		if (forbut.rendr) {
			GetComponent<GUITexture>().texture=notPaused;
		} else {
			GetComponent<GUITexture>().texture=paused;
		}
	}
}
