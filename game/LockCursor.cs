/*
 * Locks the cursor at start, and locks it again on a Fire1 press whenever the game isn't paused.
 */
using System;
using UnityEngine;

[Serializable]
public class LockCursor : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetButton("Fire1") && !FrameListener.GetPause())
			Screen.lockCursor = true;
	}

	public virtual void Start()
	{
		Screen.lockCursor = true;
	}

	public virtual void Main()
	{
	}
}
