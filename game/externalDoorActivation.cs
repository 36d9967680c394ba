/*
 * Start caches the Player object, and Activate, when called on this object, loads the level1
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class externalDoorActivation : MonoBehaviour
{
	private GameObject player;

	public void Start() {
		player = GameObject.Find("Player");
	}

	public void Activate()
	{
		Application.LoadLevel("level1");
	}
}
