using UnityEngine;

/// <summary>
/// A skin option of Menu2's custom menu: a release selects it and flags its skin alone in HeroSkin.
/// </summary>
public class CustomLight : MonoBehaviour
{
	public static bool Selected = false;
	void OnMouseUp()
	{
		Selected = true;
		HeroSkin.Light = true;
		HeroSkin.Mech = false;
		HeroSkin.Sled = false;
	}

}
