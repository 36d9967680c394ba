/*
 * Logs a fixed debug message whenever a collision begins.
 */
using UnityEngine;

[System.Serializable]
public class testcollision : MonoBehaviour
{
	public void OnCollisionEnter(Collision c)
	{
		Debug.Log("haha!");
	}
}
