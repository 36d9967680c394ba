/*
 * Ends the level at the entry hatch. Activate loads the end scene once
 * ElectricalState.dataExtracted is true, a flag that ComputerServer sets; otherwise it shows a
 * subtitle asking for the research data.
 */
using System;
using UnityEngine;

[Serializable]
public class EntryHatch : MonoBehaviour
{
	private GameObject generalScripts;

	public virtual void Start()
	{
		this.generalScripts = GameObject.Find("GeneralScripts");
	}

	public virtual void Activate()
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.generalScripts.GetComponent("ElectricalState"), "dataExtracted")))
			Application.LoadLevel("end");
		else
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("subtitles"), "DisplayText", (new object[] { "I need to get the research data first.", 5 }), typeof(MonoBehaviour));
	}

	public virtual void Main()
	{
	}
}
