using UnityEngine;

public class tutorialHandAnimation : MonoBehaviour {

    float timeV;
    bool done = true;
    void Start()
    {
        timeV = Time.time;


        if (Application.loadedLevelName == "level3")
        {
            // When ChargeValueChanger.orient is false, the vertical variant of each hint clip
            // plays.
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
            // On level2 the hint waits 3 s after Start, and done limits it to one play.
            if (Time.time - timeV>3 && done)
            {
                if (!ChargeValueChanger.orient)
                    GetComponent<Animation>().Play("verticalTutorial");
                else
                    GetComponent<Animation>().Play("tutorial");
                done = false;
            }
        }
    }
}
