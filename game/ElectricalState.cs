/*
 * Holds the shared power and progress flags that other scripts read and write by name on the
 * GeneralScripts object. Doors start powered, and Start returns to the start menu when no
 * savegames object exists.
 */
using System;
using UnityEngine;

[Serializable]
public class ElectricalState : MonoBehaviour
{
	public bool electrifiedWater;

	public bool doors;

	public bool computers;

	public bool lights;

	public bool getFuse;

	private bool getCable;

	private bool computersLocked;

	public bool dataExtracted;

	private bool elect;

	public ElectricalState()
	{
		this.doors = true;
		this.elect = true;
	}

	public virtual void Start()
	{
		if (!GameObject.Find("savegames"))
			Application.LoadLevel("startmenu");
	}

	public virtual void Main()
	{
	}
}
