using UnityEngine;

public class MechSkin : MonoBehaviour {
	
	// Use this for initialization
	Transform[] transforms = new Transform[10];
	void Start () {
		// Caches children 1 to 6 only; slots 0 and 7 to 9 stay null.
		for (int i =1;i<7;i++) {
			transforms[i]=transform.GetChild(i);
		}
	}
	
	// Update is called once per frame
	void Update () {
		float val = 0.5f;
		for (int i=1;i<7;i++) {
			transforms[i].RotateAround(transform.position,transform.forward,val);
			// Each child turns the opposite way and 10% faster than the one before: 0.5, -0.55,
			// 0.605 degrees per frame.
			val*=-1.1f;
		}
	}
}
