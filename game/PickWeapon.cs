/*
 * Activate gives weaponToPick to the playerweapons component on the Weapon Camera object. It puts
 * the weapon in slot element, selects that slot, and then destroys the pickup. The component is
 * found by name and its methods are called by name through UnityRuntimeServices. Start must have
 * run first, because it looks up playerObject.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PickWeapon : MonoBehaviour
{
	private GameObject playerObject;
	private bool displayOrNot;
	public string description;
	public int element;
	public GameObject weaponToPick;
	private float time2display;

	public PickWeapon()
	{
		description = string.Empty;
		element = 1;
		time2display = -10f;
	}

	public virtual void Start()
	{
		playerObject = GameObject.Find("Weapon Camera");
	}

	public virtual void Activate()
	{
		object[] args = new object[] { weaponToPick, element };
		UnityRuntimeServices.Invoke(playerObject.GetComponent("playerweapons"), "setWeapon", args, typeof(MonoBehaviour));
		object[] selectArgs = new object[] { element };
		UnityRuntimeServices.Invoke(playerObject.GetComponent("playerweapons"), "SelectWeapon", selectArgs, typeof(MonoBehaviour));
		UnityEngine.Object.Destroy(gameObject);
	}
}
