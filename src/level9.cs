using UnityEngine;

public class level9 : MonoBehaviour {


	public GameObject cam;

	public static Vector2 gravity; 
	
	void Start () {
		// Clears forbut.rendr on load; several scripts poll it every frame.
		forbut.rendr=false;
		cam.GetComponent<Animation>()["level9"].speed=1;
		cam.GetComponent<Animation>().Play();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
