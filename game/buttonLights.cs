using UnityEngine;

[System.Serializable]
public class buttonLights : MonoBehaviour {

	public string description = ""; //The description of the button
	private bool displayOrNot = false; //Display the subtitles or not
	private GameObject generalScripts; //GameObject containing the scripts

	public virtual void Start () {
		generalScripts = GameObject.Find("GeneralScripts");
	}

	public virtual void Activate(){
		// Works like the computer switch: it sets the lights flag once the fuse is held,
		// otherwise only shows a message.
		if (generalScripts.GetComponent<ElectricalState>().getFuse == true){
			generalScripts.GetComponent<ElectricalState>().lights = true;
			generalScripts.GetComponent<subtitles>().DisplayText("Ah! Fiat Lux!", 5);
		}else{
			generalScripts.GetComponent<subtitles>().DisplayText("Someone had teared of the cable of this switch ,\n I need to find a new one", 5);
		}
	}
}
