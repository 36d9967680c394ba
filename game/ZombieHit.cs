/*
 * Deals damage to a target by message, at most once per reloadTime seconds and not while the game
 * is paused.
 */
using UnityEngine;

[System.Serializable]
public class ZombieHit : MonoBehaviour {

public int damage = 5;
/// <summary>
/// Starting at -10 lets the first Fire hit at once: at time 0, 0 &gt; 0.5 - 10.
/// </summary>
private float lastShot = -10.0f;
public float reloadTime = 0.5f;

public virtual void Fire(Transform target) {
        if(FrameListener.GetPause()) return;
		if (Time.time > reloadTime + lastShot) {
			target.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			lastShot = Time.time;
		}
	
	}
}
