using UnityEngine;

[System.Serializable]
public class buttonComputers : MonoBehaviour {

	public string description = ""; //The description of the button
	private Transform objectiveTransform; //The transform we must modified for the objective blip

	private GameObject generalScripts; //GameObject containing the scripts
	private bool displayOrNot = false; //Display the subtitles or not

	public virtual void Start () {
		// Needs scene objects named "objectiveBlip" and "GeneralScripts"; if either is missing,
		// Find returns null and this line or Activate throws.
		objectiveTransform = GameObject.Find("objectiveBlip").transform;
		generalScripts = GameObject.Find("GeneralScripts");
	}
	
	public virtual void Update () {
		displayOrNot = false;
	}

	public virtual void Activate(){
		// Without the fuse the switch only moves the objective blip and explains why, so it can be
		// retried after the fuse is found.
		if (generalScripts.GetComponent<ElectricalState>().getFuse == true){
			generalScripts.GetComponent<ElectricalState>().computers = true;
			generalScripts.GetComponent<subtitles>().DisplayText("The computers are working now. Now I extract the data and get out of here!\nMaybe I can do it from the terminal on the left?", 5);
		}else{
			// Points the objective blip at a fixed world position for the next task.
			objectiveTransform.position = new Vector3(142.5708f,113.7284f,118.7663f);
			generalScripts.GetComponent<subtitles>().DisplayText("Damn! The fuse of this circuit is burned,\n I need to find a new one\nMaybe I can find one in the workshop?", 5);
		}
	}
}
