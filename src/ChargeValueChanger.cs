using UnityEngine;

/// <summary>
/// The charge control of levels and the editor: the same control as the menu's.
/// </summary>
public class ChargeValueChanger : ChargeValueChangerForMenu {

	/// <summary>
	/// True for the horizontal drag; the tutorials play their vertical hints when it is false.
	/// </summary>
	public static bool orient = true;
}
