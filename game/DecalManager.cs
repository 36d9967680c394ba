/*
 * Caps one static decal array shared by every instance: Start copies localMax into the static
 * decalMax and empties the array, Update trims it, and newMax reapplies localMax.
 */
using System;
using UnityEngine;

[Serializable]
	public class DecalManager : MonoBehaviour {
	
	public decalSets decalSet = decalSets.a;
	public GameObject bulletDecal0;
	public GameObject launcherDecal0;
	public GameObject laserDecal0;
	
	public GameObject bulletDecal1;
	public GameObject launcherDecal1;
	public GameObject laserDecal1;
	
	public GameObject bulletDecal2;
	public GameObject launcherDecal2;
	public GameObject laserDecal2;
	
	public GameObject bulletDecal3;
	public GameObject launcherDecal3;
	public GameObject laserDecal3;
	
	public GameObject bulletDecal4;
	public GameObject launcherDecal4;
	public GameObject laserDecal4;	
	
	/// <summary>
	/// Static, so the last Start or newMax call sets the cap.
	/// </summary>
	public static int decalMax = 30;
	public int localMax = 30;
	public static UnityScript.Lang.Array decalArray = new UnityScript.Lang.Array();
	
	public float laserInterval = 0.07f;
	public float nextTime = new float();
	
	public void Start()
	{
		decalMax = localMax;
		decalArray.Clear();
	}
	
	public void Update()
	{
		// Destroys only one front entry per frame, so 33 entries over a cap of 30 take three
		// frames.
		if (decalArray.length > decalMax) GameObject.Destroy((UnityEngine.Object) Boo.Lang.Runtime.RuntimeServices.Coerce(decalArray.Shift(), typeof(UnityEngine.Object)));
	}	
		
	public void newMax()
	{
		decalMax = localMax;
	}
	
	public void Main()
	{	
	}
}
