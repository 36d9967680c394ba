/*
 * When activated, heals the player by hitPointsToGive, 50 by default, and then destroys its own
 * game object.
 */
using System;
using UnityEngine;

[Serializable]
public class HealthPack : MonoBehaviour
{
	private GameObject playerObject;

	private bool displayOrNot;

	private bool alreadyUsed;

	public string description;

	public int hitPointsToGive;

	public HealthPack()
	{
		this.description = string.Empty;
		this.hitPointsToGive = 50;
	}

	public virtual void Start()
	{
		this.playerObject = GameObject.Find("Player");
	}

	public virtual void Update()
	{
		this.displayOrNot = false;
	}

	public virtual void Activate()
	{
		if (!this.alreadyUsed) {
			this.playerObject.SendMessage("Heal", this.hitPointsToGive);
			// Blocks a second heal if Activate runs again before the object is destroyed at the
			// end of the frame.
			this.alreadyUsed = true;
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
