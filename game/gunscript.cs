using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One gun under the weapon camera. Only the selected gun answers Fire and Reload; its model's
/// gunchildanimation plays the clips broadcast here.
/// </summary>
[Serializable]
public class gunscript : MonoBehaviour
{
	/// <summary>
	/// Set for the 0.6 s of the take-out animation; playerweapons refuses a switch meanwhile.
	/// </summary>
	public static bool takingOut;

	public int clips = 3;

	public int ammoLeft = 30;

	public int bulletsPerClip = 30;

	public float reloadTime = 1f;

	private bool selected;

	/// <summary>
	/// A level load during a take-out destroys the coroutine that would clear takingOut, so a
	/// level's guns start with it clear.
	/// </summary>
	public virtual void Awake()
	{
		takingOut = false;
	}

	public virtual void Fire()
	{
		if (selected && ammoLeft > 0)
		{
			ammoLeft -= 1;
			BroadcastMessage("FireAnim");
		}
	}

	public virtual void Reload()
	{
		if (selected && clips > 0)
		{
			clips -= 1;
			ammoLeft = bulletsPerClip;
			BroadcastMessage("ReloadAnim", reloadTime);
		}
	}

	public virtual IEnumerator selectWeapon()
	{
		selected = true;
		takingOut = true;
		BroadcastMessage("TakeOutAnim");
		yield return new WaitForSeconds(0.6f);
		takingOut = false;
	}

	public virtual void deselectWeapon()
	{
		selected = false;
	}

	public virtual void addClips(int nbr)
	{
		clips += nbr;
	}

	public virtual void Main()
	{
	}
}
