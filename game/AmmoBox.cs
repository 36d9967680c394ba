/*
 * A one-shot ammo pickup: Activate plays a sound, sends addClips with clipNbr to the weapon
 * object, and destroys the box.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AmmoBox : MonoBehaviour
{
	public GameObject weaponToReload;

	public string weaponToReloadName = string.Empty;

	public int clipNbr = 1;

	private bool displayOrNot;

	public string description = string.Empty;

	private bool alreadyUsed;

	public AudioClip takeSound;

	public virtual void Start()
	{
		// Falls back to finding the weapon by name when none was assigned.
		if (!weaponToReload)
			weaponToReload = GameObject.Find(weaponToReloadName);
	}

	public virtual void Activate()
	{
		if (!alreadyUsed)
		{
			if (takeSound)
				AudioSource.PlayClipAtPoint(takeSound, transform.position);
			weaponToReload.SendMessage("addClips", clipNbr, SendMessageOptions.DontRequireReceiver);
			// Guards against a second Activate before the deferred Destroy takes effect.
			alreadyUsed = true;
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
