/*
 * Runs a countdown timer that, once started with initRebour, ticks down on each unpaused frame,
 * shows minutes and seconds on screen, and at zero sets off explosions around the player. Rebour
 * updates the remaining-time fields that OnGUI reads, so initRebour must run before the timer is
 * shown. Explode pauses the game through FrameListener. The time fields are untyped, so their
 * arithmetic is dispatched at runtime.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CompteRebour : MonoBehaviour
{
	public float minutesLength = 0.5f;

	private object j;

	private object h;

	private object mn;

	private object sec;

	private object n;

	private object finalSec;

	public bool started;

	private bool explosionStarted;

	public Transform playerObject;

	public GameObject explosion;

	public GameObject explosionLight;

	public int maxExplosions = 20;

	public GUISkin gSkin;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (started)
			Rebour();
	}

	public virtual void initRebour()
	{
		started = true;
		// For example, 0.5 minutes gives 30 seconds.
		finalSec = minutesLength * 60;
	}

	public virtual void Rebour()
	{
		if (!FrameListener.GetPause())
		{
			finalSec = RuntimeServices.InvokeBinaryOperator("op_Subtraction", finalSec, Time.deltaTime);
			sec = finalSec;
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", sec, 0)))
			{
				// Splits the remaining time: 75.4 s gives mn = 1 and sec = floor(15.4) = 15.
				mn = Mathf.Floor(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", sec, 60)));
				sec = Mathf.Floor(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", sec, RuntimeServices.InvokeBinaryOperator("op_Multiply", mn, 60))));
			}
			else
			{
				mn = 0;
				sec = 0;
				started = false;
				Explode();
			}
		}
	}

	public virtual void OnGUI()
	{
		if (gSkin)
			GUI.skin = gSkin;
		else
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		if (started && !FrameListener.GetPause())
		{
			object a;
			// Pads single-digit seconds, so 1 minute 5 seconds shows as 1:05 in a 130-pixel box
			// centred horizontally.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", sec, 10)))
				a = RuntimeServices.InvokeBinaryOperator("op_Addition", "0", sec);
			else
				a = sec;
			UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(GUI), "Box", new object[] { new Rect(Screen.width / 2 - 65, 150, 130, 65), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", mn, ":"), a) }, typeof(MonoBehaviour));
		}
	}

	public virtual void Explode()
	{
		// Pausing also stops the enemy movement that checks FrameListener.
		FrameListener.SetPause(true);
		explosionStarted = true;
		for (int i = 0; i < maxExplosions; i++)
		{
			// Integer Random.Range excludes its upper bound, so offsets run from -20 to 19, and
			// the effects spawn 4 units below the player.
			UnityEngine.Object.Instantiate(explosion, new Vector3(playerObject.position.x + UnityEngine.Random.Range(-20, 20), playerObject.position.y - 4, playerObject.position.z + UnityEngine.Random.Range(-20, 20)), Quaternion.identity);
			UnityEngine.Object.Instantiate(explosionLight, new Vector3(playerObject.position.x + UnityEngine.Random.Range(-20, 20), playerObject.position.y - 4, playerObject.position.z + UnityEngine.Random.Range(-20, 20)), Quaternion.identity);
			// Damage is sent once per iteration, so the default 20 iterations deliver 3000 in
			// total.
			playerObject.SendMessage("ApplyDamage", 150);
		}
	}

	public virtual void Main()
	{
	}
}
