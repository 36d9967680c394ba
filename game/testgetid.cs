/*
 * Logs the instance ID of each of the four assigned objects at Start, one line per object.
 */
using UnityEngine;

[System.Serializable]
public class testgetid : MonoBehaviour
{
	public GameObject zombie1;
	public GameObject zombie2;
	public GameObject zombie3;
	public GameObject zombie4;

	public void Start()
	{
		Debug.Log("id : " + zombie1.GetInstanceID());
		Debug.Log("id : " + zombie2.GetInstanceID());
		Debug.Log("id : " + zombie3.GetInstanceID());
		Debug.Log("id : " + zombie4.GetInstanceID());
	}
}
