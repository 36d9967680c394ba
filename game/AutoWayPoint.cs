using System;
using UnityEngine;

/// <summary>
/// A patrol way point; connected holds the way points a patroller may walk on to from here.
/// </summary>
[Serializable]
public class AutoWayPoint : MonoBehaviour
{
	public AutoWayPoint[] connected = new AutoWayPoint[0];

	/// <summary>
	/// The closest active way point to pos, or null when there is none.
	/// </summary>
	public static AutoWayPoint FindClosest(Vector3 pos)
	{
		AutoWayPoint closest = null;
		float closestDistance = float.MaxValue;
		foreach (AutoWayPoint cur in UnityEngine.Object.FindObjectsOfType(typeof(AutoWayPoint)))
		{
			float distance = Vector3.Distance(cur.transform.position, pos);
			if (distance < closestDistance)
			{
				closestDistance = distance;
				closest = cur;
			}
		}
		return closest;
	}

	public virtual void Main()
	{
	}
}
