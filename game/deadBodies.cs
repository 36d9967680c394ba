/*
 * Destroys its game object once fifteen seconds have passed since Start, unless canDisapear is
 * false at that point.
 */
using UnityEngine;

[System.Serializable]
public class deadBodies : MonoBehaviour
{
	public float timeBeforDestruct;
	public bool canDisapear = true;

	public void Start () 
	{
		timeBeforDestruct = Time.time + 15;
	}

	public void Update () 
	{
		if (timeBeforDestruct < Time.time && canDisapear == true)
		{
			Destroy(gameObject);
		}

	}
}
