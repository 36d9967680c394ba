using UnityEngine;

[System.Serializable]
public class buttonelevator : MonoBehaviour {

	public string description = ""; //The description of the button
	public GameObject targetElev;
	private bool displayOrNot = false; //Display the subtitles or not

	/// <summary>
	/// targetElev must carry an UpAndDown component; each press reverses the platform.
	/// </summary>
	public virtual void Activate(){
		targetElev.GetComponent<UpAndDown>().Open();
	}
}
