/*
 * Drives an enemy that patrols a waypoint graph, chases and attacks the player while it has line
 * of sight, and searches the last seen position before it goes back to patrolling. Patrol runs for
 * the object's whole lifetime and hands control to AttackPlayer by yielding on it, so patrolling
 * stops until the attack coroutine ends. AttackPlayer in turn yields on Shoot and SearchPlayer.
 * All movement goes through MoveTowards and RotateTowards, which turn only on the horizontal plane
 * and report speed to other components through SetSpeed messages. Movement is skipped while
 * FrameListener reports a pause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class AIZombieOld28022011 : MonoBehaviour
{
	public float speed = 3.0f;

	public float rotationSpeed = 5.0f;

	public float shootRange = 15f;

	public float attackRange = 30f;

	public float shootAngle = 4f;

	public float dontComeCloserRange = 5f;

	public float delayShootTime = 0.35f;

	public float pickNextWaypointDistance = 2f;

	public Transform target;

	public GameObject childModel;

	public AudioClip attackSound;

	public AudioClip runSound;

	public AudioClip foundSound;

	/// <summary>
	/// Set when a line-of-sight linecast hits something and cleared when it hits nothing;
	/// foundSound plays only when the value changes from false to true.
	/// </summary>
	public bool founded;

	private float lastShot = -10f;

	public virtual void Start()
	{
		// Looks up the Player-tagged object only when no target was assigned in the inspector; if
		// none exists, target stays null and CanSeeTarget returns false.
		if (target == null && GameObject.FindWithTag("Player"))
			target = GameObject.FindWithTag("Player").transform;
		StartCoroutine(Patrol());
	}

	public virtual IEnumerator Patrol()
	{
		// Patrolling starts at the waypoint nearest the enemy's spawn position.
		AutoWayPoint curWayPoint = AutoWayPoint.FindClosest(transform.position);
		while (true)
		{
			// The position is read before a possible switch, so on the frame a waypoint is reached
			// the enemy still steers toward the old one.
			Vector3 waypointPosition = curWayPoint.transform.position;
			// Within pickNextWaypointDistance (2 by default) of the waypoint, the enemy advances
			// to a neighbour.
			if (!(Vector3.Distance(waypointPosition, transform.position) >= pickNextWaypointDistance))
				curWayPoint = PickNextWaypoint(curWayPoint);
			// Yielding on the coroutine suspends patrolling until AttackPlayer finishes, which
			// happens after the target is lost and a search fails.
			if (CanSeeTarget())
				yield return StartCoroutine("AttackPlayer");
			if (!FrameListener.GetPause())
				MoveTowards(waypointPosition);
			yield return null;
		}
	}

	public virtual bool CanSeeTarget()
	{
		// Without a target or beyond attackRange this returns early and leaves founded unchanged.
		if (target == null || Vector3.Distance(transform.position, target.position) > attackRange)
			return false;
		RaycastHit hit = new RaycastHit();
		if (Physics.Linecast(transform.position, target.position, out hit))
		{
			if (!founded)
			{
				founded = true;
				if (foundSound)
					AudioSource.PlayClipAtPoint(foundSound, transform.position);
			}
			// Line of sight counts only when the first collider hit is the target itself.
			return hit.transform == target;
		}
		else
		{
			founded = false;
			return false;
		}
	}

	public virtual IEnumerator Shoot()
	{
		// The attack clip name is "attack" followed by whatever GetAttackAnim on the
		// AIAnimationZombie component returns, resolved at runtime.
		childModel.animation.CrossFade("attack" + RuntimeServices.Invoke(GetComponent("AIAnimationZombie"), "GetAttackAnim", new object[0]), 0.3f);
		if (attackSound)
			AudioSource.PlayClipAtPoint(attackSound, transform.position);
		// Fire is broadcast after delayShootTime, and the second wait covers the rest of the clip,
		// so the whole coroutine lasts one clip length.
		yield return new WaitForSeconds(delayShootTime);
		BroadcastMessage("Fire", target);
		yield return new WaitForSeconds(childModel.animation["attack" + RuntimeServices.Invoke(GetComponent("AIAnimationZombie"), "GetAttackAnim", new object[0])].length - delayShootTime);
	}

	public virtual IEnumerator AttackPlayer()
	{
		Vector3 lastVisiblePlayerPosition = target.position;
		while (true)
		{
			if (target == null)
				yield break;
			if (CanSeeTarget())
			{
				float distance = Vector3.Distance(transform.position, target.position);
				lastVisiblePlayerPosition = target.position;
				// Beyond dontComeCloserRange the enemy advances; closer than that it only turns to
				// face the target.
				if (distance > dontComeCloserRange)
					MoveTowards(lastVisiblePlayerPosition);
				else
					RotateTowards(lastVisiblePlayerPosition);
				Vector3 forward = transform.TransformDirection(Vector3.forward);
				Vector3 targetDirection = lastVisiblePlayerPosition - transform.position;
				// Flattening y makes the aim check purely horizontal.
				targetDirection.y = 0;
				float angle = Vector3.Angle(targetDirection, forward);
				// Fires only inside shootRange and within shootAngle degrees of facing; with the
				// defaults, between 15 and 30 units the enemy chases without attacking.
				if (distance < shootRange && angle < shootAngle)
					yield return StartCoroutine("Shoot");
			}
			else
			{
				// The search can end early when the target reappears; if the target is still not
				// visible afterwards, the attack ends and Patrol resumes.
				yield return StartCoroutine("SearchPlayer", lastVisiblePlayerPosition);
				if (!CanSeeTarget())
					yield break;
			}
			yield return null;
		}
	}

	public virtual IEnumerator SearchPlayer(Vector3 position)
	{
		// About 20 seconds of game time, because deltaTime is subtracted each frame.
		float timeout = 20f;
		while (timeout  > 0)
		{
			MoveTowards(position);
			if (CanSeeTarget())
				yield break;
			timeout -= Time.deltaTime;
			yield return null;
		}
	}

	public virtual void RotateTowards(Vector3 position)
	{
		SendMessage("SetSpeed", 0.0f);
		Vector3 direction = position - transform.position;
		direction.y = 0;
		// Skips rotating when the point is almost directly above or below, where there is no
		// useful horizontal heading.
		if (direction.magnitude < 0.1f)
			return;
		// A Slerp factor of rotationSpeed * deltaTime, e.g. 5 * 0.02 = 0.1, closes a tenth of the
		// remaining turn each frame; the next line zeroes pitch and roll.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0f);
	}

	public virtual void MoveTowards(Vector3 position)
	{
		if (!FrameListener.GetPause())
		{
			Vector3 direction = position - transform.position;
			direction.y = 0;
			// Inside 0.5 units the enemy only reports zero speed and stays put.
			if (direction.magnitude < 0.5f)
				SendMessage("SetSpeed", 0.0f);
			else
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0f);
				Vector3 forward = transform.TransformDirection(Vector3.forward);
				// Forward speed scales with how well the enemy faces the goal: at 60 degrees off,
				// the dot is 0.5, so with speed 3 it moves at 1.5; facing away clamps to 0, so it
				// turns in place.
				float curSpeed = Vector3.Dot(forward, direction.normalized);
				curSpeed = Mathf.Clamp01(curSpeed);
				direction = forward * speed * curSpeed;
				// SimpleMove on the CharacterController takes a per-second velocity and applies
				// gravity.
				UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent(typeof(CharacterController)), "SimpleMove", new object[] { direction }, typeof(MonoBehaviour));
				SendMessage("SetSpeed", speed * curSpeed, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void Main()
	{
	}

	public virtual AutoWayPoint PickNextWaypoint(AutoWayPoint currentWaypoint)
	{
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		AutoWayPoint found = currentWaypoint;
		// Dot products range from -1 to 1, so any connected waypoint other than the current one
		// beats this start value; with no such neighbour the current waypoint is returned.
		float bestDot = -10f;
		IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(currentWaypoint.connected);
		AutoWayPoint connectedWayPoint;
		Vector3 targetDirection;
		float dot;
		while (enumerator.MoveNext())
		{
			connectedWayPoint = (AutoWayPoint) RuntimeServices.Coerce(enumerator.Current, typeof(AutoWayPoint));
			targetDirection = Vector3.Normalize(connectedWayPoint.transform.position - transform.position);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator, connectedWayPoint);
			dot = Vector3.Dot(targetDirection, forward);
			// Picks the neighbour most in line with the enemy's facing, so patrols tend to carry
			// straight on.
			if (dot > bestDot && connectedWayPoint != currentWaypoint)
			{
				bestDot = dot;
				found = connectedWayPoint;
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, connectedWayPoint);
			}
		}
		return found;
	}

	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		source.Play();
		// The temporary object is destroyed once the clip has had time to finish.
		UnityEngine.Object.Destroy(go, clip.length);
		return source;
	}
}
