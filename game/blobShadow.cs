/*
 * Moves this object each frame to the followed transform's position plus a fixed offset.
 */
using UnityEngine;

[System.Serializable]
public class blobShadow : MonoBehaviour {

	public Transform objectToFollow;
	public Vector3 offset;
	
	public virtual void Update () {
			transform.position = objectToFollow.position + offset;
	}
}
