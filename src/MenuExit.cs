using UnityEngine;

/// <summary>
/// Releasing the mouse over this object sets the shared static flag; nothing here resets it.
/// </summary>
public class MenuExit : MonoBehaviour
{
	public static bool isActive = false;
	void OnMouseUp()
	{
		isActive = true;
	}

}
