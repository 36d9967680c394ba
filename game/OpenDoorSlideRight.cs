/*
 * Slides this object along world z between its starting point and heightToMove units further, at
 * speed units per second. Start records the starting point and can place the object at the far
 * end. Open flips the direction, and each Update moves one clamped step toward the current target.
 * opened becomes true only when the far end is reached and false only once the object is back at
 * the start; isOpened reports it.
 */
using System;
using UnityEngine;

[Serializable]
public class OpenDoorSlideRight : MonoBehaviour
{
	public bool alreadyOpened;
	private bool opening;
	private bool opened;
	/// <summary>
	/// Boxed start position; its z is read back by name through GetProperty.
	/// </summary>
	private object initialPos;
	public int heightToMove;
	public int speed;

	public OpenDoorSlideRight()
	{
		heightToMove = 10;
		speed = 10;
	}

	public virtual void Start()
	{
		initialPos = transform.position;
		if (alreadyOpened)
		{
			float openedZ = (float)UnityScript.Lang.UnityRuntimeServices.GetProperty(initialPos, "z") + heightToMove;
			Vector3 vector = transform.position;
			vector.z = openedZ;
			transform.position = vector;
			// With opening already true, Update holds the object at the far end instead of sliding
			// it back.
			opening = true;
			opened = true;
		}
	}

	public virtual void Update()
	{
		Debug.Log("open door" + transform.position.z + "  " + UnityScript.Lang.UnityRuntimeServices.GetProperty(initialPos, "z") + heightToMove);
		float initialZ = (float)UnityScript.Lang.UnityRuntimeServices.GetProperty(initialPos, "z");
		if (!opening)
		{
			if (transform.position.z > initialZ)
			{
				// With speed 10 and a 0.02 s frame this moves 0.2 units; Max stops it exactly at
				// the start instead of past it.
				float newZ = Mathf.Max(transform.position.z - speed * Time.deltaTime, initialZ);
				Vector3 vector = transform.position;
				vector.z = newZ;
				transform.position = vector;
			}
			else
			{
				// opened stays true while sliding back and is cleared only here.
				opened = false;
			}
		}
		else if (transform.position.z < initialZ + heightToMove)
		{
			float newZ = Mathf.Min(transform.position.z + speed * Time.deltaTime, initialZ + heightToMove);
			Vector3 vector = transform.position;
			vector.z = newZ;
			transform.position = vector;
		}
		else
		{
			opened = true;
		}
	}

	public virtual void Open()
	{
		// Calling this mid-slide reverses from the current position.
		opening = !opening;
	}

	public virtual bool isOpened()
	{
		return opened;
	}
}
