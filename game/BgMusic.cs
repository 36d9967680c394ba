/*
 * Switches the looping background track played by this object's AudioSource.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BgMusic : MonoBehaviour
{
	public AudioClip musique1;

	public AudioClip musique2;

	public virtual void changeMusic(int nr)
	{
		UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("AudioSource"), "Stop", new object[0], typeof(MonoBehaviour));
		// Stops playback first, then selects musique1 for 1 and musique2 for any other value,
		// turns looping on, and restarts playback.
		if (nr == 1)
			((AudioSource)GetComponent("AudioSource")).clip = musique1;
		else
			((AudioSource)GetComponent("AudioSource")).clip = musique2;
		((AudioSource)GetComponent("AudioSource")).loop = true;
		UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("AudioSource"), "Play", new object[0], typeof(MonoBehaviour));
	}

	public virtual void Main()
	{
	}
}
