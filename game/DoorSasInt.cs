/*
 * Controls the inner airlock door and stages the blackout that follows its first opening. Update
 * polls OpenDoor's isOpened. Once the door reports open while elec is still false, it turns off
 * ElectricalState.doors and flickers the ambient light until count runs out. It then leaves the
 * light black, sets elec and shows a subtitle. Activate refuses while the door is locked, opens
 * only while doors is powered, and otherwise explains the outage.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class DoorSasInt : MonoBehaviour
{
	private GameObject generalScripts;

	private bool displayOrNot;

	public string description;

	/// <summary>
	/// In Activate, the locked check takes priority over the power check.
	/// </summary>
	public bool locked;

	public bool elec;

	private float timeBetweenclips;

	/// <summary>
	/// Count starts at 8, so the light changes eight times: even values 8, 6, 4 and 2 give white,
	/// and odd values 7, 5, 3 and 1 give black, before count reaches 0.
	/// </summary>
	private int count;

	public DoorSasInt()
	{
		this.description = string.Empty;
		// Starting at -10 makes the first light toggle happen on the first frame the door reports
		// open.
		this.timeBetweenclips = -10;
		this.count = 8;
	}

	public virtual void Start()
	{
		this.generalScripts = GameObject.Find("GeneralScripts");
	}

	public virtual void Update()
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.Invoke(this.GetComponent("OpenDoor"), "isOpened", new object[0]))) {
			if (!this.elec) {
				// Writing false each frame until elec is set makes DoorFirstCorridor and this
				// door's Activate refuse to open from here on.
				Boo.Lang.Runtime.RuntimeServices.SetProperty(this.generalScripts.GetComponent("ElectricalState"), "doors", false);
				if (Time.time > this.timeBetweenclips) {
					if (this.count % 2 == 0)
						RenderSettings.ambientLight = Color.white;
					else
						RenderSettings.ambientLight = Color.black;
					// The next toggle waits 0.5 to 0.7 seconds.
					this.timeBetweenclips = Time.time + UnityEngine.Random.Range(0.5f, 0.7f);
					this.count = this.count - 1;
				}
				if (this.count == 0) {
					// Setting elec ends the whole sequence, so the subtitle shows once and doors
					// stays false unless other code restores it.
					this.elec = true;
					RenderSettings.ambientLight = Color.black;
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("subtitles"), "DisplayText", (new object[] { "Ho great... Just what I need, the power is out.\nThe doors won\'t open anymore. \nI should go to the power plant to restore the electricity.\nhit [Tab] to show the map.\nhit [c] to crouch.", 5 }), typeof(MonoBehaviour));
				}
			}
		}
	}

	public virtual void Activate()
	{
		if (this.locked)
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("subtitles"), "DisplayText", (new object[] { "This door is locked. I need to find the central server to unlock it.", 5 }), typeof(MonoBehaviour));
		else if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.generalScripts.GetComponent("ElectricalState"), "doors")))
			this.SendMessage("Open");
		else
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.generalScripts.GetComponent("subtitles"), "DisplayText", (new object[] { "There is no electricity, I need to restore the power.", 5 }), typeof(MonoBehaviour));
	}

	public virtual void OnGUI()
	{
		if (this.displayOrNot && this.description != string.Empty) {
			int width = this.description.Length * 8;
			GUI.Box(new Rect(Screen.width / 2 - width, Screen.height / 2 + 65, width * 2, 30f), this.description);
		}
	}

	public virtual void Main()
	{
	}
}
