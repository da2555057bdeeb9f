/*
 * Lets the player set a menu charge's value by dragging sideways, and animates its halo and wave
 * sprites from that value. OnMouseDown starts a drag, or resets the value to zero on a second
 * click within clickTime. While the drag lasts, OnGUI turns the pointer's x offset into a value
 * clamped to ±50, and OnMouseUp ends the drag. Update pulses the halo and grows and fades the
 * wave, then OnGUI sets the halo's size and colour from the value.
 */
using UnityEngine;

public class ChargeValueChangerForMenu : MonoBehaviour {

	private Charge myCharge;
	private Transform halo;
	private Transform wave;
	private float lastCharge;
	private float alfa;
	public Touch touch;
	private float clickTime = 0.4f;
	public Color32 waveP = new Color32(255,255,255,255);
	public bool chargeble = true;
	public bool label = true;
	public Color minus_col;
	public Color plus_col;
	private float delta;
	private float scale;
	private float deltaWave;
	private bool bdelta;
	private bool holdOneFinger = false;
	private float myTmpCharge, lastmyTmpCharge;
	private float currentTime, lastClickTime;
	private bool charged;
	private float firsttouchpos;

	void Start () 
	{
		myCharge = GetComponent<Charge> ();
		// The halo must be the first child and the wave the second.
		halo = transform.GetChild (0);
		wave = transform.GetChild (1);
		minus_col = new Color (0.2f, 0.65f, 0.74f);
		plus_col = new Color (0.84f, 0.3f, 0.3f);
	}
	
	// Update is called once per frame
	void Update () 
	{//sexy halo and wave
		if (bdelta) 
		{
			// delta sweeps between 0 and 1 at a third per second, so each sweep takes about three
			// seconds.
			delta -= Time.deltaTime/3;
		}
		else
		{
			delta += Time.deltaTime/3;		
		}
		if (delta > 1) 
		{
			bdelta = true;
		}
		if (delta < 0) 
		{
			bdelta = false;
		}

		// deltaWave climbs 0.01 per frame up to lastCharge, which fades alpha from 0.5 to 0; a
		// value of 50 gives lastCharge 1.5, a 150-frame cycle.
		alfa = (1 - deltaWave/lastCharge)*0.5f;
		waveP = new Color(255,255,255,alfa);
		if (deltaWave < lastCharge) 
		{
			deltaWave += 0.01f;
		}
		else
		{
			deltaWave = 0;
			lastCharge = Mathf.Abs(myCharge.Value)*0.03f;
		}
		wave.gameObject.GetComponent<SpriteRenderer> ().color = waveP;
		scale = Mathf.Lerp(halo.localScale.x - 0.05f, halo.localScale.x + 0.05f, delta);
		halo.localScale = new Vector2(scale, scale);
	}

	void OnGUI()
	{
		if (holdOneFinger) 
		{
			// Starts at the current value: value 10 pressed at x 300 gives firsttouchpos 280, and
			// dragging to 400 yields 60, which is clamped to 50.
			myTmpCharge = (-firsttouchpos + Input.mousePosition.x)/2;	
			if (myTmpCharge != lastmyTmpCharge) 
			{
				charged = false;
			}
			if (!charged)
			{
				if (myTmpCharge > 50)
				{
					myCharge.Value = 50;
				}
				else if (myTmpCharge < -50)
				{
					myCharge.Value = -50;
				}
				else
				{
					myCharge.Value = myTmpCharge;
				}
			lastmyTmpCharge = myTmpCharge;
			charged = true;
			}
		}
		// True when |Value| is above about 9.67; the halo then scales with the value, so 50 gives
		// 0.75.
		if (Mathf.Abs(myCharge.Value)*0.06f > 0.58f) 
		{
			halo.localScale = new Vector2(Mathf.Abs(myCharge.Value)*0.05f*0.3f, Mathf.Abs(myCharge.Value)*0.05f*0.3f);
			wave.localScale = new Vector2(deltaWave,deltaWave);
		} else 
		{
			halo.localScale = new Vector2(0.232f, 0.174f);
		}
		wave.localScale = new Vector2(deltaWave,deltaWave);
		// Zero counts as positive and gets plus_col.
		if (myCharge.Value < 0) 
		{
			halo.gameObject.GetComponent<SpriteRenderer>().color = minus_col;
		} 
		else 
		{
			halo.gameObject.GetComponent<SpriteRenderer>().color = plus_col;
		}
	}

	void OnMouseDown()
	{
		if (chargeble) 
		{
			if (Input.GetMouseButtonDown (0)) 
			{
				currentTime = Time.time;
				if (currentTime - lastClickTime < clickTime) 
				{
					myCharge.Value = 0;
				}
				else 
				{
					holdOneFinger = true;
				}
				lastClickTime = currentTime;
				firsttouchpos = (Input.mousePosition.x - myCharge.Value*2);
			}
			GetComponent<SpriteRenderer>().color = new Color( 0.6f, 0.6f, 0.9f, GetComponent<SpriteRenderer>().color.a );
		}
	}
	
	void OnMouseUp()
	{
		if (chargeble) 
		{
			holdOneFinger = false;
			GetComponent<SpriteRenderer>().color = new Color( 1, 1, 1, GetComponent<SpriteRenderer>().color.a );
		}
	}


}
