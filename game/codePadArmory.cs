/*
 * Shows a clickable keypad that pauses the game while open and opens a linked object when the
 * right code is entered. Activate toggles the pad and the pause together. OnGUI builds the entry
 * from button presses and checks it on #. A correct code starts a timer, and Update later sends
 * Open and calls Activate again to close the pad.
 */
using UnityEngine;

[System.Serializable]
public class codePadArmory : MonoBehaviour {

	public Texture2D padTexture;
	public string code = "0123";
	public string description = "";
	public Texture2D[] buttonsTexture;
	private bool display = false;

	private int posX;
	private int posY;
	private int posXButton;
	private int posYButton;
	private string codeEntered = "";
	private string screenDisplayTxt = "";
	public GameObject thingToActivate1;
	public int timer = 2;
	private bool goodCode = false; //Best variable name ever
	private float tmpTime;
	private bool displayOrNot = false; //Display the subtitles or not
	
	//Kongregate
	private string kongregateUserName = "";
	
	public virtual void Start () {
		kongregateUserName = GameObject.Find("KongregateAPI").GetComponent<KongregateAPI>().username;
	}

	public virtual void Update () {
		// Opening waits timer seconds after a correct entry: # pressed at time 10 with timer 2
		// opens at 12.
		if(goodCode && Time.time >= tmpTime){ //If it's time to open
			thingToActivate1.SendMessage ("Open");
			goodCode = false;
			Activate(); //Close the gui
		}
	}

	/// <summary>
	/// The pause is set from display, so it matches whether the pad is shown on every toggle.
	/// </summary>
	public virtual void Activate(){
			display = !display;
			FrameListener.SetPause(display);
	}
	
	public virtual void OnGUI(){
		if(displayOrNot && description != ""){
			// The box extends 8 pixels per character on each side of centre: a 10-character
			// description gives 80, so a 160-wide box starting 80 left of centre.
			int boxLength = description.Length * 8;
			GUI.Box(new Rect(Screen.width/2 - boxLength, Screen.height/2 + 65, boxLength * 2, 30), description);
		}
		if(display){
			// Centres the 512-pixel pad; button positions are offsets from its top-left corner.
			posX = Screen.width/2-256;
			posY = Screen.height/2-256;
			
			GUI.DrawTexture(new Rect(posX, posY, 512, 512),padTexture);
			
			posXButton = posX;
			posYButton = posY;
			
			if (GUI.Button(new Rect(posXButton+152, posYButton+240, 50, 40)," ")) { //7
					codeEntered += "7";
				}
			if (GUI.Button(new Rect(posXButton+222, posYButton+240, 50, 40)," ")) { //8
					codeEntered += "8";
				}
			if (GUI.Button(new Rect(posXButton+295, posYButton+240, 50, 40)," ")) { //9
					codeEntered += "9";
				}
			if (GUI.Button(new Rect(posXButton+152, posYButton+303, 50, 40)," ")) { //4
					codeEntered += "4";
				}
			if (GUI.Button(new Rect(posXButton+222, posYButton+303, 50, 40)," ")) { //5
					codeEntered += "5";
				}
			if (GUI.Button(new Rect(posXButton+295, posYButton+303, 50, 40)," ")) { //6
					codeEntered += "6";
				}
			if (GUI.Button(new Rect(posXButton+152, posYButton+367, 50, 40)," ")) { //1
					codeEntered += "1";
				}
			if (GUI.Button(new Rect(posXButton+222, posYButton+367, 50, 40)," ")) { //2
					codeEntered += "2";
				}
				if (GUI.Button(new Rect(posXButton+295, posYButton+367, 50, 40)," ")) { //3
					codeEntered += "3";
				}
				if (GUI.Button(new Rect(posXButton+152, posYButton+425, 50, 40)," ")) { //*
					codeEntered = "";
					screenDisplayTxt = "";
					Activate(); //Close it ASAP
				}
				if (GUI.Button(new Rect(posXButton+222, posYButton+425, 50, 40)," ")) { //0
					codeEntered += "0";
				}
				if (GUI.Button(new Rect(posXButton+295, posYButton+425, 50, 40)," ")) { //#
					if (codeEntered == code){
						screenDisplayTxt = "Opening...";
						codeEntered = "";
						goodCode = true;
	    				tmpTime = Time.time + timer;
	    				
	    				// The stats call is skipped when the user name read at Start equals the
	    				// fixed test name.
	    				if(kongregateUserName != "testaccount")
	    					Application.ExternalCall ("kongregate.stats.submit", "SecurityRoomOpened", 1);
					}else{
						screenDisplayTxt = "ERROR!";
						codeEntered = "";
					}
				}
				// Entries longer than 15 digits are dropped and reported as an error.
				if (codeEntered.Length > 15){ //If too long
					screenDisplayTxt = "ERROR!";
					codeEntered = "";
				}
					
				// After # the entry is empty, so the opening or error text stays until the next
				// digit replaces it.
				if (codeEntered != "")
					screenDisplayTxt = codeEntered;
				
				if (screenDisplayTxt != "")
				GUI.Label(new Rect(posX+65,posY+115,300,58), screenDisplayTxt);
			
		}
	}
}
