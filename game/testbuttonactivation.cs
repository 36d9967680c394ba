/*
 * Logs a message when Activate is called, for example by usableItems.
 */
using UnityEngine;

[System.Serializable]
public class testbuttonactivation : MonoBehaviour
{
	public void Activate()
	{
		Debug.Log("Activated!");
	}
}
