/*
 * Drives an in-game terminal that opens only when the shared ElectricalState component reports the
 * computers as powered, shows a full-screen 800x600 GUI and pauses the game through FrameListener.
 * OnGUI moves a step counter from 1 to 5. Steps 1 and 2 advance on invisible button clicks, and
 * steps 3 and 4 advance on their own after a short timed wait. Reaching step 5 fires a one-time
 * set of scene changes. Activate and OnGUI rely on the objects that Start looks up by name.
 */
using System;
using UnityEngine;

[Serializable]
public class ComputerElectrical : MonoBehaviour
{
	private GameObject generalScripts;

	private GameObject water;

	private GameObject waterCollider;

	private GameObject sparcks;

	private GameObject doorSas;

	private GameObject emiter1;

	private GameObject emiter2;

	private GameObject playerObject;

	private bool displayOrNotTxt;

	public string description;

	public Texture2D screenTexture1;

	public Texture2D screenTexture2;

	public Texture2D screenTexture3;

	public Texture2D screenTexture4;

	public Texture2D screenTexture5;

	public Texture2D onScreenTexture;

	private bool isDisplayed;

	/// <summary>
	/// Selects which screen texture is drawn; it only moves forward and stays at 5 once reached,
	/// since nothing resets it.
	/// </summary>
	public int step;

	/// <summary>
	/// Deadline in whole seconds; starting at -10 means any comparison with Time.time passes until
	/// a button sets a real value.
	/// </summary>
	private int timeBeforeChange;

	/// <summary>
	/// Guards the step-5 scene changes so they run once, even though OnGUI runs several times per
	/// frame.
	/// </summary>
	private bool compteStarted;

	public GUISkin gSkin;

	private Transform objectiveTransform;

	public GameObject redLight;

	public ComputerElectrical()
	{
		this.description = "Computer";
		this.step = 1;
		this.timeBeforeChange = -10;
	}

	public virtual void Start()
	{
		this.generalScripts = GameObject.Find("GeneralScripts");
		this.water = GameObject.Find("Water");
		this.waterCollider = GameObject.Find("WaterCollider");
		this.doorSas = GameObject.Find("DoorSasIntPar");
		this.sparcks = GameObject.Find("SparksTop");
		this.emiter1 = GameObject.Find("elecEmiter1");
		this.emiter2 = GameObject.Find("elecEmiter2");
		this.playerObject = GameObject.Find("Player");
		this.objectiveTransform = GameObject.Find("objectiveBlip").transform;
	}

	public virtual void Update()
	{
		this.displayOrNotTxt = false;
	}

	public virtual void Activate()
	{
		// The flag is read by name through runtime lookup, so it must exist on an ElectricalState
		// component on the GeneralScripts object.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.generalScripts.GetComponent("ElectricalState"), "computers"))) {
			this.isDisplayed = !this.isDisplayed;
			// Pause follows the display flag, so the game stops while the screen is shown and
			// resumes when it closes.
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
			// These are separate ifs rather than else-ifs, so a step changed by one block is drawn
			// by the next block in the same OnGUI call.
			if (this.step == 1) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture1);
				if (GUI.Button(new Rect(40f, 75f, 200f, 20f), " "))
					this.step = 2;
			}
			if (this.step == 2) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture2);
				if (GUI.Button(new Rect(40f, 89f, 200f, 20f), " ")) {
					this.step = 3;
					// Casting to int truncates, so the wait is between one and two seconds: at
					// Time.time 10.6 the deadline becomes 12, which passes after 1.4 seconds.
					this.timeBeforeChange = (int)(Time.time + 2f);
				}
			}
			if (this.step == 3) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture3);
				if (this.timeBeforeChange < Time.time) {
					this.step = 4;
					this.timeBeforeChange = (int)(Time.time + 2f);
				}
			}
			if (this.step == 4) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture4);
				if (this.timeBeforeChange < Time.time) {
					this.step = 5;
					this.timeBeforeChange = (int)(Time.time + 2f);
				}
			}
			if (this.step == 5) {
				GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.screenTexture5);
				if (!this.compteStarted) {
					// Entering step 5 starts the countdown, removes the water, its collider, the
					// sparks and both emitters, moves the objective marker, switches the music to
					// track 2 and turns on the red light.
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("CompteRebour"), "initRebour", new object[0], typeof(MonoBehaviour));
					UnityEngine.Object.Destroy(this.water);
					UnityEngine.Object.Destroy(this.waterCollider);
					UnityEngine.Object.Destroy(this.sparcks);
					UnityEngine.Object.Destroy(this.emiter1);
					UnityEngine.Object.Destroy(this.emiter2);
					this.compteStarted = true;
					this.objectiveTransform.position = new Vector3(387.2882f, 113.7284f, 240.7848f);
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.playerObject.GetComponent("BgMusic"), "changeMusic", new object[] { 2 }, typeof(MonoBehaviour));
					this.redLight.active = true;
				}
				// This button closes the screen by toggling through Activate, which also unpauses
				// the game.
				if (GUI.Button(new Rect(40f, 103f, 200f, 20f), " "))
					this.Activate();
			}
		}
		else if (this.displayOrNotTxt && this.description != string.Empty) {
			// The box is eight pixels wide per character on each side of screen center; "Computer"
			// gives width 64, so the box spans center minus 64 with a width of 128.
			int width = this.description.Length * 8;
			GUI.Box(new Rect(Screen.width / 2 - width, Screen.height / 2 + 65, width * 2, 30f), this.description);
		}
	}

	public virtual void Main()
	{
	}
}
