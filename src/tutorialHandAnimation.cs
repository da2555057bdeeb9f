/*
 * Plays tutorial clips on two levels: on level3 right at Start, and on level2 once after 3 s. When
 * ChargeValueChanger.orient is false, the vertical variant of the clip is chosen.
 */
using UnityEngine;

public class tutorialHandAnimation : MonoBehaviour {

    float startTime;
    bool waiting = true;
    void Start()
    {
        // startTime is read only by the level2 delay in Update.
        startTime = Time.time;


        if (Application.loadedLevelName == "level3")
        {
            if (!ChargeValueChanger.orient)
                GetComponent<Animation>().Play("verticalTutorial2");
            else
                GetComponent<Animation>().Play("tutorial2");
        }
    }
    void Update()
    {
        if (Application.loadedLevelName=="level2")
        {
            // On level2 the hint waits 3 s after Start, and waiting limits it to one play.
            if (Time.time - startTime>3 && waiting)
            {
                if (!ChargeValueChanger.orient)
                    GetComponent<Animation>().Play("verticalTutorial");
                else
                    GetComponent<Animation>().Play("tutorial");
                waiting = false;
            }
        }
    }
}
