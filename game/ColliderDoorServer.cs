/*
 * A trigger that, when a Player-tagged collider enters, makes the DoorServer component on
 * serverDoor openable and moves the objective marker to a fixed world position.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ColliderDoorServer : MonoBehaviour
{
	private Transform objectiveTransform;

	public GameObject serverDoor;

	public virtual void Start()
	{
		// Requires an object named objectiveBlip to exist in the scene at start.
		objectiveTransform = GameObject.Find("objectiveBlip").transform;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			Component doorServer = serverDoor.GetComponent("DoorServer");
			RuntimeServices.SetProperty(doorServer, "openable", true);
			objectiveTransform.position = new Vector3(387.2882f, 113.7284f, 240.7848f);
		}
	}

	public virtual void Main()
	{
	}
}
