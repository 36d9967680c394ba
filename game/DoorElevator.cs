/*
 * Opens the elevator door on Activate by sending Open to the components on the same object, and
 * OnGUI can show the description centered below the middle of the screen.
 */
using System;
using UnityEngine;

[Serializable]
public class DoorElevator : MonoBehaviour
{
	private GameObject generalScripts;

	private bool displayOrNot;

	public string description;

	public DoorElevator()
	{
		this.description = string.Empty;
	}

	public virtual void Start()
	{
		this.generalScripts = GameObject.Find("GeneralScripts");
	}

	public virtual void Activate()
	{
		// Unlike the corridor doors, this sends Open without checking ElectricalState, so it works
		// during the blackout.
		this.SendMessage("Open");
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
