/*
 * Drives a two-stage sequence: the first Activate sends Open to the first object once, and Update
 * sends Open to the second object the first time the first object's OpenDoor reports not opened.
 * After that handoff, Activate only shows a message.
 */
using UnityEngine;

[System.Serializable]
public class buttonSasActivation : MonoBehaviour {

	private GameObject generalScripts; //GameObject containing the scripts
	public string description = ""; //The description of the button
	public GameObject thingToActivate1;
	public GameObject thingToActivate2;

	private bool sasOpening = true;
	/// <summary>
	/// Keeps repeated activations from sending Open to the first object again.
	/// </summary>
	private bool firstStep = false;
	private bool displayOrNot = false; //Display the subtitles or not
	
	public virtual void Start () {
		generalScripts = GameObject.Find("GeneralScripts");
	}
	
	public virtual void Update () {
		if( !(thingToActivate1.GetComponent<OpenDoor>().isOpened()) && sasOpening)
		{
			thingToActivate2.SendMessage("Open");
			sasOpening = false;
		}

	}

	public virtual void Activate(){
		if(sasOpening && !firstStep){
			thingToActivate1.SendMessage("Open");
			firstStep = true;
		}
		if (sasOpening == false){
			generalScripts.GetComponent<subtitles>().DisplayText("This switch didn't work anymore",5);
		}
	}
}
