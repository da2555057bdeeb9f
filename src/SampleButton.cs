/*
 * Holds public UI references (a button, four text labels and an icon) and sets its local scale
 * back to one at Start.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class SampleButton : MonoBehaviour
{
    public Button button;
    public Text nameLabel;
    public Image icon;
    public Text dateLabel;
    public Text loginLabel;
    public Text nomberLabel;
    

    // Use this for initialization
    void Start ()
    {
        this.transform.localScale = new Vector3(1, 1, 1);
    }
	
}
