using UnityEngine;

/// <summary>
/// A skin option of Menu2's custom menu: a release selects it and flags its skin alone in HeroSkin.
/// </summary>
public class CustomSled : MonoBehaviour
{
	public static bool Selected = false;
	void OnMouseUp()
	{
		Selected = true;
		HeroSkin.Sled = true;
		HeroSkin.Light = false;
		HeroSkin.Mech = false;
	}

}
