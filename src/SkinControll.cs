/*
 * Switches between a menu view and a view of one chosen part (light, mech or sled) only by playing
 * Animation clips. Each frame Update polls the static Selected flags of CustomLight, CustomMech
 * and CustomSled. When one turns true, it plays that part's Select clip, hides the other two parts
 * and this menu, runs the matching C object's mainCHide clip backward and calls hide(1) for gradC,
 * haloC and mainC. When that flag is later cleared while the matching HeroSkin flag is set, the
 * same clips run in the opposite direction. isPlaying keeps the two directions alternating.
 */
using UnityEngine;

public class SkinControll : MonoBehaviour {
	
	public GameObject light;
	public GameObject trail;
	public GameObject mech;

	
	public GameObject gradC;
	public GameObject haloC;
	public GameObject mainC;
	
	public GameObject mechC;
	public GameObject lightC;
	public GameObject trailC;
	
	/// <summary>
	/// isPlaying gates the two phases: while it is true only the select branches can fire, and
	/// while it is false only the return branches can, so each set of clips is started on one frame
	/// instead of being restarted every frame.
	/// </summary>
	bool isPlaying = true;
	
	float LastPlay;
	
	/// <summary>
	/// speed is the playback speed of the shared hide clips: 1 hides the parts, -1 plays the clips
	/// backward to show them again.
	/// </summary>
	void hide(int speed){
		// A backward run needs the clip placed at its end first, so speed -1 plays it from full
		// length down to 0; the forward case leaves time as it is.
		if (speed<0) {
			haloC.transform.GetComponent<Animation>()["HaloCHide"].time=haloC.transform.GetComponent<Animation>()["HaloCHide"].length;
			mainC.transform.GetComponent<Animation>()["mainCHide"].time=mainC.transform.GetComponent<Animation>()["mainCHide"].length;
			gradC.transform.GetComponent<Animation>()["GradCHide"].time=gradC.transform.GetComponent<Animation>()["GradCHide"].length;
		}
		gradC.transform.GetComponent<Animation>()["GradCHide"].speed=speed;
		gradC.transform.GetComponent<Animation>().Play("GradCHide");
		
		haloC.transform.GetComponent<Animation>()["HaloCHide"].speed=speed;
		haloC.transform.GetComponent<Animation>().Play("HaloCHide");
		
		mainC.transform.GetComponent<Animation>()["mainCHide"].speed=speed;
		mainC.transform.GetComponent<Animation>().Play("mainCHide");
	}
	
	void Update () {
		// Light is tested first, then mech, then sled; the first matching branch clears isPlaying,
		// so only one selection is applied even if several flags are true on the same frame.
		if (CustomLight.Selected&&isPlaying) {
			
			
			trail.transform.GetComponent<Animation>()["HideTrail"].speed=1;
			trail.transform.GetComponent<Animation>().Play("HideTrail");
			
			mech.transform.GetComponent<Animation>()["HideMech"].speed=1;
			mech.transform.GetComponent<Animation>().Play("HideMech");
			
			light.transform.GetComponent<Animation>()["SelectLight"].speed=1;
			light.transform.GetComponent<Animation>().Play("SelectLight");
			
			// lightC's mainCHide runs backward from its end, opposite to the forward mainCHide
			// that hide(1) starts on mainC; the return branch reverses both.
			lightC.transform.GetComponent<Animation>()["mainCHide"].time=lightC.transform.GetComponent<Animation>()["mainCHide"].length;
			lightC.transform.GetComponent<Animation>()["mainCHide"].speed=-1;
			lightC.transform.GetComponent<Animation>().Play("mainCHide");
			
			transform.GetComponent<Animation>()["HideCusMenu"].speed=1;
			transform.GetComponent<Animation>().Play("HideCusMenu");
			hide(1);

			isPlaying=false;
		}	
		// Same pattern for the mech: SelectMech plays, trail and light hide, and mechC's clip runs
		// backward.
		if (CustomMech.Selected&&isPlaying) {
			
			trail.transform.GetComponent<Animation>()["HideTrail"].speed=1;
			trail.transform.GetComponent<Animation>().Play("HideTrail");
			
			mech.transform.GetComponent<Animation>()["SelectMech"].speed=1;
			mech.transform.GetComponent<Animation>().Play("SelectMech");
			
			light.transform.GetComponent<Animation>()["HideLight"].speed=1;
			light.transform.GetComponent<Animation>().Play("HideLight");
			
			mechC.transform.GetComponent<Animation>()["mainCHide"].time=mechC.transform.GetComponent<Animation>()["mainCHide"].length;
			mechC.transform.GetComponent<Animation>()["mainCHide"].speed=-1;
			mechC.transform.GetComponent<Animation>().Play("mainCHide");
			
			transform.GetComponent<Animation>()["HideCusMenu"].speed=1;
			transform.GetComponent<Animation>().Play("HideCusMenu");
			hide(1);

			isPlaying=false;
		}	
		// The sled choice is shown through the trail object: SelectTrail plays, mech and light
		// hide, and trailC's clip runs backward.
		if (CustomSled.Selected&&isPlaying) {
			
			trail.transform.GetComponent<Animation>()["SelectTrail"].speed=1;
			trail.transform.GetComponent<Animation>().Play("SelectTrail");
			
			mech.transform.GetComponent<Animation>()["HideMech"].speed=1;
			mech.transform.GetComponent<Animation>().Play("HideMech");
			
			light.transform.GetComponent<Animation>()["HideLight"].speed=1;
			light.transform.GetComponent<Animation>().Play("HideLight");
			
			trailC.transform.GetComponent<Animation>()["mainCHide"].time=trailC.transform.GetComponent<Animation>()["mainCHide"].length;
			trailC.transform.GetComponent<Animation>()["mainCHide"].speed=-1;
			trailC.transform.GetComponent<Animation>().Play("mainCHide");
			
			transform.GetComponent<Animation>()["HideCusMenu"].speed=1;
			transform.GetComponent<Animation>().Play("HideCusMenu");
			hide(1);			
			isPlaying=false;
		}
		
		// Returns from the sled view once CustomSled.Selected is false again (exit.OnMouseUp
		// clears all three flags on Menu2) while HeroSkin.Sled is true. Each clip the select
		// branch played forward now runs backward from its end, trailC's clip runs forward, and
		// hide(-1) reverses the shared clips.
		if (!isPlaying && !CustomSled.Selected&&HeroSkin.Sled) {
			trail.transform.GetComponent<Animation>()["SelectTrail"].speed=-1;
			trail.transform.GetComponent<Animation>()["SelectTrail"].time=trail.transform.GetComponent<Animation>()["SelectTrail"].length;
			trail.transform.GetComponent<Animation>().Play("SelectTrail");
			
			mech.transform.GetComponent<Animation>()["HideMech"].speed=-1;
			mech.transform.GetComponent<Animation>()["HideMech"].time=mech.transform.GetComponent<Animation>()["HideMech"].length;
			mech.transform.GetComponent<Animation>().Play("HideMech");
			
			light.transform.GetComponent<Animation>()["HideLight"].speed=-1;
			light.transform.GetComponent<Animation>()["HideLight"].time=light.transform.GetComponent<Animation>()["HideLight"].length;
			light.transform.GetComponent<Animation>().Play("HideLight");
			
			trailC.transform.GetComponent<Animation>()["mainCHide"].speed=1;
			trailC.transform.GetComponent<Animation>().Play("mainCHide");
			
			transform.GetComponent<Animation>()["HideCusMenu"].speed=-1;
			transform.GetComponent<Animation>()["HideCusMenu"].time=transform.GetComponent<Animation>()["HideCusMenu"].length;
			transform.GetComponent<Animation>().Play("HideCusMenu");
			hide(-1);

			isPlaying=true;
		}
		
		// Mirror of the mech select branch, entered when CustomMech.Selected is cleared while
		// HeroSkin.Mech is true; it reverses every clip and sets isPlaying back to true.
		if (!isPlaying && !CustomMech.Selected&&HeroSkin.Mech) {
			
			trail.transform.GetComponent<Animation>()["HideTrail"].speed=-1;
			trail.transform.GetComponent<Animation>()["HideTrail"].time=trail.transform.GetComponent<Animation>()["HideTrail"].length;
			trail.transform.GetComponent<Animation>().Play("HideTrail");
			
			mech.transform.GetComponent<Animation>()["SelectMech"].speed=-1;
			mech.transform.GetComponent<Animation>()["SelectMech"].time=mech.transform.GetComponent<Animation>()["SelectMech"].length;
			mech.transform.GetComponent<Animation>().Play("SelectMech");
			
			light.transform.GetComponent<Animation>()["HideLight"].speed=-1;
			light.transform.GetComponent<Animation>()["HideLight"].time=light.transform.GetComponent<Animation>()["HideLight"].length;
			light.transform.GetComponent<Animation>().Play("HideLight");
			
			mechC.transform.GetComponent<Animation>()["mainCHide"].speed=1;
			mechC.transform.GetComponent<Animation>().Play("mainCHide");
			
			transform.GetComponent<Animation>()["HideCusMenu"].speed=-1;
			transform.GetComponent<Animation>()["HideCusMenu"].time=transform.GetComponent<Animation>()["HideCusMenu"].length;
			transform.GetComponent<Animation>().Play("HideCusMenu");
			hide(-1);
	
			isPlaying=true;
		}
		
		// Mirror of the light select branch for HeroSkin.Light; here time is set before speed,
		// which gives the same result because Play runs after both.
		if (!isPlaying && !CustomLight.Selected&&HeroSkin.Light) {
			
			trail.transform.GetComponent<Animation>()["HideTrail"].time=trail.transform.GetComponent<Animation>()["HideTrail"].length;
			trail.transform.GetComponent<Animation>()["HideTrail"].speed=-1;
			trail.transform.GetComponent<Animation>().Play("HideTrail");
			
			mech.transform.GetComponent<Animation>()["HideMech"].time=mech.transform.GetComponent<Animation>()["HideMech"].length;
			mech.transform.GetComponent<Animation>()["HideMech"].speed=-1;
			mech.transform.GetComponent<Animation>().Play("HideMech");
			
			light.transform.GetComponent<Animation>()["SelectLight"].time=light.transform.GetComponent<Animation>()["SelectLight"].length;
			light.transform.GetComponent<Animation>()["SelectLight"].speed=-1;
			light.transform.GetComponent<Animation>().Play("SelectLight");
			
			lightC.transform.GetComponent<Animation>()["mainCHide"].speed=1;
			lightC.transform.GetComponent<Animation>().Play("mainCHide");
			
			transform.GetComponent<Animation>()["HideCusMenu"].time=transform.GetComponent<Animation>()["HideCusMenu"].length;
			transform.GetComponent<Animation>()["HideCusMenu"].speed=-1;
			transform.GetComponent<Animation>().Play("HideCusMenu");
			hide(-1);
			
			isPlaying=true;
		}
		
	}
}
