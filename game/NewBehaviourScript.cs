/*
 * Attaching this component has no effect, since both Update and Main are empty.
 */
using UnityEngine;
using System;

[Serializable]
public class NewBehaviourScript : MonoBehaviour
{
	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
