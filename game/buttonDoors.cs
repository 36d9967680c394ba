using UnityEngine;

[System.Serializable]
public class buttonDoors : MonoBehaviour {

	public string description = ""; //The description of the button
	private GameObject generalScripts; //GameObject containing the scripts
	private GameObject doorSas; //Security door of the Intcore
	private Transform ZombieGroup1Target;
	private Transform objectiveTransform; //The transform we must modified for the objective blip
	private bool displayOrNot = false; //Display the subtitles or not

	public GameObject ZombieGroup1; //GameObject containing the group of zombie

	public virtual void Start () {
		objectiveTransform = GameObject.Find("objectiveBlip").transform;
		generalScripts = GameObject.Find("GeneralScripts");
		// Objects must be named "DoorSasIntPar" and "ZombieGroup1Target", the latter a child of
		// this switch.
		doorSas = GameObject.Find("DoorSasIntPar");
		ZombieGroup1Target = transform.Find("ZombieGroup1Target");
	}
	
	public virtual void Activate(){
		Debug.Log(generalScripts.GetComponent<ElectricalState>().doors);
		// The doors flag guards the whole block, so a second press does nothing and the objective
		// is not moved back.
		if (generalScripts.GetComponent<ElectricalState>().doors == false){ //If not set to true yet
			generalScripts.GetComponent<ElectricalState>().doors = true; //Change state
			generalScripts.GetComponent<ElectricalState>().electrifiedWater = true;
			// Gives the security door a travel height; the door script is what moves it.
			doorSas.GetComponent<OpenDoor>().heightToMove = 10; //Raise the door

			// Sends the objective blip to a fixed world position for the next task.
			objectiveTransform.position = new Vector3(340.0438f,138.0683f,322.3243f); //Move the objective to the spawner
			generalScripts.GetComponent<subtitles>().DisplayText("Okay, the doors should open, now I must restart the computer network.", 5);
		}
	}
}
