/*
 * Starts a looping heartbeat sound on this object's AudioSource or stops it, and does nothing when
 * the audio property is null.
 */
using UnityEngine;

[System.Serializable]
public class heartBeat : MonoBehaviour
{
	public void StartHeart()
	{
		if (audio)
		{
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
		}
	}

	public void StopHeart()
	{
		if (audio)
		{
			GetComponent<AudioSource>().Stop();
		}
	}
}
