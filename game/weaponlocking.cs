using System;
using UnityEngine;

[Serializable]
public class weaponlocking : MonoBehaviour
{
	/// <summary>
	/// A locked weapon cannot be selected by its number key.
	/// </summary>
	public bool isLocked;

	public virtual void Main()
	{
	}
}
