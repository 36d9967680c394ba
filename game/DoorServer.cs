/*
 * Opens the server door by sending Open to its components when openable is set in the inspector;
 * otherwise a subtitle tells the player this side is closed.
 */
using System;
using UnityEngine;

[Serializable]
public class DoorServer : MonoBehaviour
{
	private GameObject generalScripts;

	private bool displayOrNot;

	public string description;

	public bool openable;

	public DoorServer()
	{
		this.description = string.Empty;
	}

	public virtual void Start()
	{
		this.generalScripts = GameObject.Find("GeneralScripts");
	}

	public virtual void Activate()
	{
		if (this.openable)
			this.SendMessage("Open");
		else
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("subtitles"), "DisplayText", (new object[] { "The door is closed on this side\n I need to find another way to the server room.", 5 }), typeof(MonoBehaviour));
	}

	public virtual void Main()
	{
	}
}
