/*
 * Runs the server terminal, which opens only when ElectricalState reports the computers as
 * powered, pauses the game while shown and draws an 800x600 screen chosen by step. Step 1 is a
 * menu of invisible buttons. One button starts the countdown and sets the auto-destruct flag, one
 * stops the countdown and clears that flag, one marks the data as extracted, and one closes the
 * screen. Each result screen returns to the menu after a short wait. The data screen also closes
 * the terminal, moves the objective marker and activates every spawn point.
 */
using System;
using UnityEngine;

[Serializable]
public class ComputerServer : MonoBehaviour
{
	private GameObject generalScripts;

	private GameObject doorSas;

	private GameObject playerObject;

	private bool displayOrNotTxt;

	public string description;

	public Texture2D screenTexture1;

	public Texture2D screenTexture2;

	public Texture2D screenTexture3;

	public Texture2D screenTexture4;

	public Texture2D screenTexture5;

	public Texture2D screenTexture6;

	public Texture2D onScreenTexture;

	private bool isDisplayed;

	private int step;

	private int timeBeforeChange;

	private bool compteStarted;

	public GUISkin gSkin;

	public GameObject[] spawnPointsList;

	private Transform objectiveTransform;

	public GameObject alarmLight;

	public ComputerServer()
	{
		this.description = "Computer";
		this.step = 1;
		this.timeBeforeChange = -10;
	}

	public virtual void Start()
	{
		this.generalScripts = GameObject.Find("GeneralScripts");
		this.doorSas = GameObject.Find("DoorSasIntPar");
		this.playerObject = GameObject.Find("Player");
		this.objectiveTransform = GameObject.Find("objectiveBlip").transform;
	}

	public virtual void Update()
	{
		this.displayOrNotTxt = false;
	}

	public virtual void Activate()
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.generalScripts.GetComponent("ElectricalState"), "computers"))) {
			this.isDisplayed = !this.isDisplayed;
			FrameListener.SetPause(this.isDisplayed);
		}
		else
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("subtitles"), "DisplayText", (new object[] { "This computer is shutted down, I need to restart the network at the electrical panel.", 5 }), typeof(MonoBehaviour));
	}

	public virtual void OnGUI()
	{
		if (this.gSkin)
			GUI.skin = this.gSkin;
		else
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		if (this.isDisplayed) {
			if (this.step == 1) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture1);
				if (GUI.Button(new Rect(35f, 45f, 300f, 20f), " ")) {
					this.step = 2;
					// Starts the countdown and records auto-destruct as true in FrameListener;
					// EndMenu later reads that flag to pick its backdrop and the stat it reports.
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("CompteRebour"), "initRebour", new object[0], typeof(MonoBehaviour));
					this.alarmLight.active = false;
					FrameListener.setAutoDest(true);
					this.timeBeforeChange = (int)(Time.time + 2f);
				}
				if (GUI.Button(new Rect(35f, 90f, 300f, 20f), " ")) {
					this.step = 3;
					// Stops the countdown by writing its started property by name, and clears the
					// auto-destruct flag so EndMenu shows the other ending; the music switches to
					// track 1.
					Boo.Lang.Runtime.RuntimeServices.SetProperty(this.generalScripts.GetComponent("CompteRebour"), "started", false);
					this.alarmLight.active = false;
					FrameListener.setAutoDest(false);
					this.timeBeforeChange = (int)(Time.time + 2f);
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.playerObject.GetComponent("BgMusic"), "changeMusic", new object[] { 1 }, typeof(MonoBehaviour));
				}
				if (GUI.Button(new Rect(35f, 175f, 300f, 20f), " ")) {
					this.step = 6;
					// EntryHatch checks dataExtracted before it loads the end scene.
					Boo.Lang.Runtime.RuntimeServices.SetProperty(this.generalScripts.GetComponent("ElectricalState"), "dataExtracted", true);
					this.timeBeforeChange = (int)(Time.time + 2f);
				}
				if (GUI.Button(new Rect(35f, 204f, 300f, 20f), " "))
					this.Activate();
			}
			if (this.step == 2) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture2);
				// The deadline uses truncated seconds, so returning to the menu takes between one
				// and two seconds.
				if (this.timeBeforeChange < Time.time)
					this.step = 1;
			}
			if (this.step == 3) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture3);
				if (this.timeBeforeChange < Time.time)
					this.step = 1;
			}
			if (this.step == 4) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture4);
				if (this.timeBeforeChange < Time.time)
					this.step = 1;
			}
			if (this.step == 5) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture5);
				if (this.timeBeforeChange < Time.time)
					this.step = 1;
			}
			if (this.step == 6) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture6);
				if (this.timeBeforeChange < Time.time) {
					this.step = 1;
					// Step is reset to 1 first so the next opening shows the menu; with the
					// computers still powered, Activate then toggles the open screen shut and
					// unpauses the game.
					this.Activate();
					this.objectiveTransform.position = new Vector3(383.7639f, 137.6856f, 242.5107f);
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("subtitles"), "DisplayText", (new object[] { "The data is corrupted, all this mess for nothing! \nNevermind, at least I can get out of this hell.", 5 }), typeof(MonoBehaviour));
					// Every listed spawn point receives activateFromTerminal; under SendMessage's
					// default options, an object with no receiver logs an error.
					for (int i = 0; i < UnityScript.Lang.Extensions.get_length(this.spawnPointsList); i++)
						this.spawnPointsList[i].SendMessage("activateFromTerminal");
				}
			}
		}
		else if (this.displayOrNotTxt && this.description != string.Empty) {
			int width = this.description.Length * 8;
			GUI.Box(new Rect(Screen.width / 2 - width, Screen.height / 2 + 65, width * 2, 30f), this.description);
		}
	}

	public virtual void Main()
	{
	}
}
