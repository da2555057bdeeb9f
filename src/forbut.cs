using UnityEngine;

/// <summary>
/// The level's Pause button: a release toggles rendr, which is true while playing.
/// </summary>
public class forbut : MonoBehaviour {

	public static bool rendr = true;
	public bool aplay;

	void OnMouseUp () {
		rendr = !rendr;
	}
}
