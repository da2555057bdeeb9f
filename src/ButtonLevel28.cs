/*
 * Releases the object tagged Round when the player enters this trigger, and starts the GameButtom1
 * animation on children 1, 2 and 3 in turn, a quarter of the clip's length apart, counted from
 * level load.
 */
using UnityEngine;

public class ButtonLevel28 : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag=="Player") {
			GameObject.FindGameObjectWithTag("Round").GetComponent<Rigidbody2D>().isKinematic=false;
		}
	}
	
	bool due2,due3,due4,
	played2,played3,played4;
	Transform c2,c3,c4;
	void Start () {
		
		c2=transform.GetChild(1);
		c3=transform.GetChild(2);
		c4=transform.GetChild(3);
		// With a 2 s clip, quarterLength is 0.5, so the three children start after 0.5, 1 and 1.5
		// s; the played flags make each start happen once.
		quarterLength=c2.GetComponent<Animation>()["GameButtom1"].length/4;
	}
	
	float quarterLength;
	
	// Update is called once per frame
	void Update () {
		if (Time.timeSinceLevelLoad>quarterLength) {
			due2=true;
		}
		if (Time.timeSinceLevelLoad>quarterLength*2) {
			due3=true;
		}
		if (Time.timeSinceLevelLoad>quarterLength*3) {
			due4=true;
		}
		if (due2&&!played2) {
			c2.GetComponent<Animation>()["GameButtom1"].speed=1;
			c2.GetComponent<Animation>().Play();
			played2=true;
		}
		if (due3&&!played3) {
			c3.GetComponent<Animation>()["GameButtom1"].speed=1;
			c3.GetComponent<Animation>().Play();
			played3=true;
		}
		if (due4&&!played4) {
			c4.GetComponent<Animation>()["GameButtom1"].speed=1;
			c4.GetComponent<Animation>().Play();
			played4=true;
		}
	}
}
