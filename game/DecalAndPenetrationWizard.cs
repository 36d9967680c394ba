/*
 * Holds an inspector-chosen wizard script, defaulting to UseDecals; Main does nothing.
 */
using System;
using UnityEngine;

[Serializable]
	public class DecalAndPenetrationWizard : MonoBehaviour {
	
	public wizardScripts selectedScript = wizardScripts.UseDecals;
	
	public void Main()
	{	
	}
}
