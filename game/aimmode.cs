using System;
using UnityEngine;

[Serializable]
public class aimmode : MonoBehaviour
{
	/// <summary>
	/// Weapons may be switched unless aiming forbids it.
	/// </summary>
	public static bool canSwitchWeaponAim = true;

	public virtual void Main()
	{
	}
}
