using UnityEngine;

/// <summary>
/// A skin option of Menu2's custom menu: a release selects it and flags its skin alone in HeroSkin.
/// </summary>
public class CustomMech : MonoBehaviour
{
	public static bool Selected = false;
	void OnMouseUp()
	{
		Selected = true;
		HeroSkin.Mech = true;
		HeroSkin.Light = false;
		HeroSkin.Sled = false;
	}

}
