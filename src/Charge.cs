using UnityEngine;

/// <summary>
/// A charge pushes the hero (tag Player) away when Value is positive and pulls it when negative,
/// with strength Value over the squared distance.
/// </summary>
public class Charge : MonoBehaviour {

	public float Value;

	void FixedUpdate () {
		GameObject hero = GameObject.FindGameObjectWithTag ("Player");
		if (hero != null) {
			Vector2 away = hero.transform.position - transform.position;
			hero.GetComponent<Rigidbody2D> ().AddForce (away.normalized * (Value / away.sqrMagnitude));
		}
	}
}
