/*
 * Makes a corridor door depend on power. Activate reads the doors flag from the ElectricalState
 * component on GeneralScripts. If the flag is set, it sends Open to the door's own components;
 * otherwise it shows a subtitle saying that power is missing.
 */
using System;
using UnityEngine;

[Serializable]
public class DoorFirstCorridor : MonoBehaviour
{
	private GameObject generalScripts;

	private bool displayOrNot;

	public string description;

	public DoorFirstCorridor()
	{
		this.description = string.Empty;
	}

	public virtual void Start()
	{
		this.generalScripts = GameObject.Find("GeneralScripts");
	}

	public virtual void Activate()
	{
		// Open toggles the door in OpenDoor, so activating a door that is already open while
		// powered closes it again.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.generalScripts.GetComponent("ElectricalState"), "doors")))
			this.SendMessage("Open");
		else
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("subtitles"), "DisplayText", (new object[] { "There is no electricity, I need to restore the power to open the doors.", 5 }), typeof(MonoBehaviour));
	}

	public virtual void OnGUI()
	{
		if (this.displayOrNot && this.description != string.Empty) {
			int width = this.description.Length * 8;
			GUI.Box(new Rect(Screen.width / 2 - width, Screen.height / 2 + 65, width * 2, 30f), this.description);
		}
	}

	public virtual void Main()
	{
	}
}
