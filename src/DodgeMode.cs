using UnityEngine;

/// <summary>
/// Dodge mode, on the Player: spawns a DangerousBall every interval at a random point 10 units
/// from the origin, and restarts the mode when hp runs out.
/// </summary>
public class DodgeMode : MonoBehaviour {

	public int hp = 3;
	public GameObject DangerousBall;
	public float interval = 1;
	private float lastSpawn;

	void Update () {
		if (Time.time - lastSpawn > interval) {
			float angle = Random.Range (0, 2 * Mathf.PI);
			Instantiate (DangerousBall, new Vector2 (Mathf.Cos (angle), Mathf.Sin (angle)) * 10, Quaternion.identity);
			lastSpawn = Time.time;
		}
		if (hp <= 0) {
			StrahIUzhasControll2.isRestart = true;
		}
	}
}
