using UnityEngine;

public class ButtonLevel28 : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag=="Player") {
			// Hands the Round body to physics; a tagged Round object must exist.
			GameObject.FindGameObjectWithTag("Round").GetComponent<Rigidbody2D>().isKinematic=false;
		}
	}
	
	bool a2,a3,a4,
	k2,k3,k4;
	Transform c2,c3,c4;
	void Start () {
		
		c2=transform.GetChild(1);
		c3=transform.GetChild(2);
		c4=transform.GetChild(3);
		// Children 1 to 3 start a quarter clip length apart. A 2 s clip gives starts after 0.5, 1
		// and 1.5 s.
		l=c2.GetComponent<Animation>()["GameButtom1"].length/4;
	}
	
	float l;
	
	// Update is called once per frame
	void Update () {
		if (Time.timeSinceLevelLoad>l) {
			a2=true;
		}
		if (Time.timeSinceLevelLoad>l*2) {
			a3=true;
		}
		if (Time.timeSinceLevelLoad>l*3) {
			a4=true;
		}
		if (a2&&!k2) {
			c2.GetComponent<Animation>()["GameButtom1"].speed=1;
			c2.GetComponent<Animation>().Play();
			k2=true;
		}
		if (a3&&!k3) {
			c3.GetComponent<Animation>()["GameButtom1"].speed=1;
			c3.GetComponent<Animation>().Play();
			k3=true;
		}
		if (a4&&!k4) {
			c4.GetComponent<Animation>()["GameButtom1"].speed=1;
			c4.GetComponent<Animation>().Play();
			k4=true;
		}
	}
}
