/*
 * Whenever the door is activated, shows a subtitle pointing the player to the code-pad; this
 * script never opens the door itself.
 */
using System;
using UnityEngine;

[Serializable]
public class DoorSecurity : MonoBehaviour
{
	private GameObject generalScripts;

	private bool displayOrNot;

	public string description;

	public DoorSecurity()
	{
		this.description = string.Empty;
	}

	public virtual void Start()
	{
		this.generalScripts = GameObject.Find("GeneralScripts");
	}

	public virtual void Activate()
	{
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("subtitles"), "DisplayText", (new object[] { "This door is opened by the code-pad on the left.", 5 }), typeof(MonoBehaviour));
	}

	public virtual void Main()
	{
	}
}
