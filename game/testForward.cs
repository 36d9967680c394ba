/*
 * Component with an empty Update, so it does nothing each frame.
 */
using UnityEngine;

[System.Serializable]
public class testForward : MonoBehaviour
{
	public void Update()
	{
	}
}
