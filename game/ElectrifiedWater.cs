/*
 * Damages anything tagged Player or Ennemy while it stays inside the water trigger, with one
 * shared cooldown of roughly a second, sending 5 damage to the player and 50 to enemies by
 * default.
 */
using System;
using UnityEngine;

[Serializable]
public class ElectrifiedWater : MonoBehaviour
{
	public int playerDamages;

	public int ennemyDamages;

	public GameObject elecEmiter;

	private int timeBeforeHurt;

	private int timeBeforeDestroyElec;

	public float amountTimeBeforeDestruct;

	private object damages;

	public GameObject targetElec;

	public ElectrifiedWater()
	{
		this.playerDamages = 5;
		this.ennemyDamages = 50;
		this.timeBeforeHurt = -10;
		this.timeBeforeDestroyElec = -10;
		this.amountTimeBeforeDestruct = 0.5f;
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player" || other.tag == "Ennemy")
			if (Time.time > this.timeBeforeHurt) {
				if (other.tag == "Player")
					this.damages = this.playerDamages;
				else
					this.damages = this.ennemyDamages;
				other.SendMessage("ApplyDamage", this.damages, SendMessageOptions.DontRequireReceiver);
				// Truncating to int shortens the real gap: at Time.time 3.7, the next hit is
				// allowed once Time.time passes 4.
				this.timeBeforeHurt = (int)(Time.time + 1f);
			}
	}

	public virtual void Main()
	{
	}
}
