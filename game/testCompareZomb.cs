/*
 * Logs at Start whether the two assigned references point to the same object.
 */
using UnityEngine;

[System.Serializable]
public class testCompareZomb : MonoBehaviour
{
	public GameObject zombie1;
	public GameObject zombie2;


	public void Start()
	{
		if (zombie1 == zombie2)
			Debug.Log("C'est les m�mes!");
		else
			Debug.Log("C'est PAS les m�mes!");
	}
}
