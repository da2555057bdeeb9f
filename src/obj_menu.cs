/*
 * Drives the level editor. It toggles between editing and play, and enables save and run only
 * while both the ehero and eislam clones exist. It also scrolls a vertical list of n entries by
 * shifting the slot heights in targets, which EditorHeroSelect objects move toward. Scrolling is
 * triggered by the one-shot flags that the up and down buttons set and this class clears.
 */
using UnityEngine;
using UnityEngine.UI;

public class obj_menu : MonoBehaviour {
		public int n;
		public static bool isPlaying = false;
		public static bool isUseGrvity;
		public static GameObject target;
    public Button saveB;
    public Button runB;

		public GameObject Set;
		public GameObject trash;
		public GameObject[] obj = new GameObject[15];
		public float[] targets = new float[8];


	private GameObject Hero;


	public void Hide(){
		target = null;
	}

		void Start () {
		Hero = GameObject.FindGameObjectWithTag ("Player");
		// Slots start at 2.5 and step down by 2.5, with an extra step at index 3: 2.5, 0, -2.5,
		// -7.5, and so on down to -17.5, which leaves the band around -5 empty.
		targets [0] = 2.5f;
		for (int i=1; i<8; ++i) {
			targets[i] = targets[i-1] - 2.5f;
			if(i==3){
				targets[i] = targets[i] - 2.5f;
			}
		}
	}
		public void GravityChange(){
			isUseGrvity = !isUseGrvity;
		}

		public void kostilVoid(){
		if(GameObject.Find("ehero(Clone)") != null && GameObject.Find("eislam(Clone)")!=null){
			isPlaying = !isPlaying;
			trash.SetActive(!isPlaying);
		// Set alternates between the origin and x=30 on each toggle.
		if(Set.transform.position == new Vector3(0,0,0)){
			Set.transform.position = new Vector2(30, 0);
		}
		else{
			Set.transform.position = new Vector2(0, 0);

		}
		}
		}


		void Update () {

    if(GameObject.Find("ehero(Clone)") == null || GameObject.Find("eislam(Clone)")==null){
      saveB.interactable = false;
      runB.interactable = false;
    }
    else{
      saveB.interactable = true;
      runB.interactable = true;
    }

		if (!isPlaying) {
						if (upobj.isPressed) {
							if(obj[n-1].transform.position.y < -3){
								for(int i=0;i<n;i++){
									targets[i] = targets[i] + 2.5f;
										// A slot landing strictly between 3 and 6, or between -3
										// and -6, is pushed one more step so the gaps stay empty;
										// -7.5 moves to -5, then on to -2.5.
										if(targets[i] > 3 && targets[i] < 6){
										targets[i] = targets[i] + 2.5f;
									}
									if(targets[i] < -3 && targets[i] > -6){
										targets[i] = targets[i] + 2.5f;
									}
								}
							}
							upobj.isPressed = false;
						}

						if (downobj.isPressed) {
							if(obj[0].transform.position.y > 3){
								for(int i=0;i<n;i++){
									targets[i] = targets[i] - 2.5f;
									if(targets[i] > 3 && targets[i] < 6){
										targets[i] = targets[i] - 2.5f;
									}
									if(targets[i] < -3 && targets[i] > -6){
										targets[i] = targets[i] - 2.5f;
									}
								}
							}
							downobj.isPressed = false;
						}
		}
	}
}
