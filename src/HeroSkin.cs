using UnityEngine;

/// <summary>
/// The hero's chosen skin. A flag stays set after the selection is cleared, so SkinControll can play
/// the choice backward.
/// </summary>
public class HeroSkin : MonoBehaviour
{
	public static bool Sled = false, Mech = false, Light = false;
}
