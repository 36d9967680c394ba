/*
 * Parents the player to this trigger's object while the player is inside it, so the player is
 * carried along as the object moves.
 */
using System;
using UnityEngine;

[Serializable]
public class ColliderElevator : MonoBehaviour
{
	public bool playerOnit;

	public virtual void OnTriggerEnter(Collider other)
	{
		// Matches by object name, and playerOnit keeps enter and exit paired.
		if (other.name == "Player" && !playerOnit)
		{
			other.transform.parent = transform;
			playerOnit = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.name == "Player" && playerOnit)
		{
			other.transform.parent = null;
			playerOnit = false;
		}
	}

	public virtual void Main()
	{
	}
}
