/*
 * Pickup: Activate marks the fuse as obtained in ElectricalState and moves the objective marker to
 * a fixed world position. It then shows a five-second subtitle and destroys the pickup.
 */
using UnityEngine;

[System.Serializable]
public class fuse : MonoBehaviour
{
	private GameObject generalScripts;
	private bool displayOrNot;

	public string description = string.Empty;

	private Transform objectiveTransform;

	public void Start()
	{
		objectiveTransform = GameObject.Find("objectiveBlip").transform;
		generalScripts = GameObject.Find("GeneralScripts");
	}

	public void Update()
	{
		displayOrNot = false;
	}

	public void Activate()
	{
		generalScripts.GetComponent<ElectricalState>().getFuse = true;
		
		objectiveTransform.position = new Vector3(340.0438f,138.0683f,322.3243f);
		
		generalScripts.GetComponent<subtitles>().DisplayText("Cool! A fuse.\nI can now restart the network.",5);
		
		// Runs after the subtitle call, so the message is already queued when the pickup
		// disappears.
		Destroy(gameObject);
	}
}
