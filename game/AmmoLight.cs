/*
 * Pulses the light's intensity between 0 and 2 along a cosine, one full cycle every duration
 * seconds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AmmoLight : MonoBehaviour
{
	public float duration = 1f;

	public virtual void Update()
	{
		float phase = Time.time / duration * 2 * (float) Math.PI;
		// With duration 1, the intensity is 2 at t=0 and 0 at t=0.5.
		float v = Mathf.Cos(phase) * 1 + 1;
		light.intensity = v;
	}

	public virtual void Main()
	{
	}
}
