/*
 * Slides a door along Y between its starting height and that height plus heightToMove. Open
 * toggles the opening flag and plays a sound. Update then moves the door toward the top while
 * opening and back down otherwise, snapping to the exact end height once it gets there. isOpened
 * becomes true only after the top is reached, and DoorSasInt polls it to start the blackout.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class OpenDoor : MonoBehaviour
{
	public bool alreadyOpened;

	public bool opening;

	private bool opened;

	/// <summary>
	/// Holds the start position boxed as an object, so its y value is read through a runtime
	/// property lookup on every use.
	/// </summary>
	private object initialPos;

	public float heightToMove;

	public float speed;

	public AudioClip openSound;

	public OpenDoor()
	{
		this.heightToMove = 10f;
		this.speed = 10f;
	}

	public virtual void Start()
	{
		this.initialPos = this.transform.position;
		// A door marked alreadyOpened is placed at the top at once and marked as opening, so
		// Update keeps it there instead of lowering it.
		if (this.alreadyOpened) {
			object value = RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.initialPos, "y"), this.heightToMove);
			Vector3 to = this.transform.position;
			to.y = RuntimeServices.UnboxSingle(value);
			this.transform.position = to;
			this.opening = true;
			this.opened = true;
		}
	}

	public virtual void Update()
	{
		if (this.opening)
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", this.transform.position.y, RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.initialPos, "y"), this.heightToMove)))) {
				// With speed 10 and heightToMove 10, opening takes about one second; a frame's
				// step can overshoot the top, and the next frame's snap corrects it.
				float value = this.transform.position.y + this.speed * Time.deltaTime;
				Vector3 to = this.transform.position;
				to.y = value;
				this.transform.position = to;
			}
			else {
				this.opened = true;
				object value = RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(this.initialPos, "y"), this.heightToMove);
				Vector3 to = this.transform.position;
				to.y = RuntimeServices.UnboxSingle(value);
				this.transform.position = to;
			}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", this.transform.position.y, UnityScript.Lang.UnityRuntimeServices.GetProperty(this.initialPos, "y")))) {
			float value = this.transform.position.y - this.speed * Time.deltaTime;
			Vector3 to = this.transform.position;
			to.y = value;
			this.transform.position = to;
		}
		else {
			// Cleared only once the door is fully back at its start height, so a closing door
			// keeps reporting open until it reaches the bottom.
			this.opened = false;
			object value = UnityScript.Lang.UnityRuntimeServices.GetProperty(this.initialPos, "y");
			Vector3 to = this.transform.position;
			to.y = RuntimeServices.UnboxSingle(value);
			this.transform.position = to;
		}
	}

	public virtual void Open()
	{
		// Toggling lets the same call both open and close the door, reversing its motion from
		// wherever it currently is.
		this.opening = !this.opening;
		if (this.openSound)
			AudioSource.PlayClipAtPoint(this.openSound, this.transform.position);
	}

	public virtual bool isOpened()
	{
		return this.opened;
	}

	public virtual void Main()
	{
	}
}
