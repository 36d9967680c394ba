/*
 * Releasing key 1 turns this object's light off, and releasing key 2 or 3 turns it back on.
 */
using UnityEngine;

[System.Serializable]
public class weaponLight : MonoBehaviour
{
	public void Update()
	{
	    if (Input.GetKeyUp("1"))
	    {
	        light.enabled = false;
	    }

	    if (Input.GetKeyUp("2") || Input.GetKeyUp("3"))
	    {
	        light.enabled = true;
	    }
	}
}
