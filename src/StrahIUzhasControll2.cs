/*
 * Runs scene changes around the StrahIUzhasWake clip, which Start plays forward. The static flags
 * isRestart, isQuit, isToLevels and isNextLevel can be set by the public methods or by other
 * scripts such as Restart. Any set flag makes Update play the clip backward through intoDarknes,
 * wait just over one second, reset energy.ochki and load the target scene. isFirstFrame runs each
 * setup once per instance.
 */
using UnityEngine;

public class StrahIUzhasControll2 : MonoBehaviour {
	
	
	float Timer;
	
	
	/// <summary>
	/// isFirstFrame marks the first frame of a transition so the fade starts only once.
	/// </summary>
	bool isFirstFrame = true;
	
	bool isWaking;
	
	public static bool isRestart=false,
	isQuit,
	isToLevels,
	isNextLevel,
	upScene;
	
	void Start () {
		isNextLevel = false;
		Timer = Time.time;
		gameObject.GetComponent<SpriteRenderer>().enabled=true;
		GetComponent<Animation>()["StrahIUzhasWake"].speed=1;
		GetComponent<Animation>()["StrahIUzhasWake"].time = 0;
		GetComponent<Animation>().Play();
		isWaking=true;
	}

	public void ToMenu(){
		isQuit=true;
	}
	public void ToLevels(){
		isToLevels=true;
	}
	public void NextLevel(){
		isNextLevel=true;
	}
	public void intoDarknes(){
		GetComponent<Animation>()["StrahIUzhasWake"].speed=-1;
		GetComponent<Animation>()["StrahIUzhasWake"].time=GetComponent<Animation>()["StrahIUzhasWake"].length;
		GetComponent<Animation>().Play();
	}
	public void fromDarknes(){
		gameObject.GetComponent<SpriteRenderer>().enabled=true;
		GetComponent<Animation>()["StrahIUzhasWake"].speed=1;
		GetComponent<Animation>()["StrahIUzhasWake"].time=0;
		GetComponent<Animation>().Play();
	}
	
	void Update () {
		if (isWaking&&Time.time-Timer>1) {
			isWaking=false;
		}
		if (isRestart) {
			if (isFirstFrame) {
				Timer = Time.time;
				gameObject.GetComponent<SpriteRenderer>().enabled=true;
                // Scene names starting with 'L' fade out first; any other scene reloads at once,
                // without the one-second wait.
                if (Application.loadedLevelName[0]=='L')
				{intoDarknes();}
                else
                {energy.ochki=0;
					isRestart=false;
					Application.LoadLevel(Application.loadedLevel);}
			}
			isFirstFrame=false;
			// Reloads once just over one second has passed since the first frame of the request.
			if (Time.time-Timer>1f) {
				energy.ochki=0;
				isRestart=false;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		if (isQuit) {
			if (isFirstFrame) {
				Timer = Time.time;
				gameObject.GetComponent<SpriteRenderer>().enabled=true;
				// Only names starting with lowercase 'l' or 'T' fade here; the check is
				// case-sensitive, so other names, including ones starting with 'L', load Menu 1 at
				// once.
				if (Application.loadedLevelName[0]=='l'||Application.loadedLevelName[0]=='T')
				{intoDarknes();}
				else
				{energy.ochki=0;
					isQuit=false;
					Application.LoadLevel("Menu 1");
					forbut.rendr=true;}
			}
			isFirstFrame=false;
			if (Time.time-Timer>1f) {
				energy.ochki=0;
				isQuit=false;
				Application.LoadLevel("Menu 1");
				forbut.rendr=true;
			}
		}
		if (isToLevels) {
			if (isFirstFrame) {
				// Clears aplay on the forbut component of the object named Pause, if such an
				// object exists.
				if (GameObject.Find("Pause")!=null)
				{GameObject.Find("Pause").GetComponent<forbut>().aplay=false;}
				Timer = Time.time;
				gameObject.GetComponent<SpriteRenderer>().enabled=true;
				intoDarknes();
			}
			
			isFirstFrame=false;
			
			if (Time.time-Timer>1f) {
				energy.ochki=0;
				isToLevels=false;
				// upScene is static, so it stays true after Menu 1 loads.
				upScene=true;
				Application.LoadLevel("Menu 1");
				forbut.rendr=true;
			}	
		}	
		if (isNextLevel) {
			if (isFirstFrame) {
				Timer = Time.time;
				gameObject.GetComponent<SpriteRenderer>().enabled=true;
				intoDarknes();
			}
			
			isFirstFrame=false;
			
			if (Time.time-Timer>1f) {
				energy.ochki=0;
				// The number is read from the characters after the first five, one to three
				// digits: Level9 gives 9 and loads Level10, Level12 loads Level13, Level100 loads
				// Level101.
				string levelName = Application.loadedLevelName;
				int number;
				if (levelName.Length==6)
					number=System.Convert.ToInt32(levelName[5].ToString());
				else if (levelName.Length==7)
					number=System.Convert.ToInt32(levelName[5].ToString()+levelName[6].ToString());
				else
					number=System.Convert.ToInt32(levelName[5].ToString()+levelName[6].ToString()+levelName[7].ToString());
				number++;
				levelName="Level"+System.Convert.ToString(number);
				isNextLevel=false;
				Application.LoadLevel(levelName);
			}	
		}	
	}
}
