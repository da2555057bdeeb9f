/*
 * Shows an overlay sprite and plays StrahIUzhasPause forward at triple speed while forbut.rendr is
 * false, then plays it backward from its end once rendr turns true. Update starts each direction
 * on one frame only; intoPause and fromPause start the same clips on request without touching
 * isHidden.
 */
using UnityEngine;

public class StrahIUzhasControll : MonoBehaviour {


float Timer;


    /// <summary>
    /// isHidden is true while the overlay is hidden, so each direction starts only once.
    /// </summary>
    bool isHidden=true;

    public void intoPause(){
        gameObject.GetComponent<SpriteRenderer>().enabled=true;
        GetComponent<Animation>()["StrahIUzhasPause"].speed=3;
        GetComponent<Animation>().Play();
    }
    public void fromPause(){
        gameObject.GetComponent<SpriteRenderer>().enabled=true;
        GetComponent<Animation>()["StrahIUzhasPause"].speed=-3;
        GetComponent<Animation>()["StrahIUzhasPause"].time=GetComponent<Animation>()["StrahIUzhasPause"].length;
        GetComponent<Animation>().Play();
    }
	
	void Update () {

		if (!forbut.rendr&&isHidden) {
            gameObject.GetComponent<SpriteRenderer>().enabled=true;
            GetComponent<Animation>()["StrahIUzhasPause"].speed=3;
			GetComponent<Animation>().Play();
			isHidden=false;
		}
        else if (forbut.rendr){
            // Only a shown overlay is faded out; while rendr stays true, later frames find
            // isHidden already set and restart nothing.
            if (!isHidden){
                Timer = Time.time;
                GetComponent<Animation>()["StrahIUzhasPause"].speed=-3;
                GetComponent<Animation>()["StrahIUzhasPause"].time=GetComponent<Animation>()["StrahIUzhasPause"].length;
                GetComponent<Animation>().Play();
            }
            isHidden=true;
        }
	}	
}
