/*
 * Shows the description below screen center for 0.2 seconds after each DisplayText call, so it
 * stays up only while something keeps calling it.
 */
using UnityEngine;

[System.Serializable]
public class usableItemsDesc : MonoBehaviour
{
	public GUISkin gSkin;
	public string description = string.Empty;
	private float time2display = -10;

	private GameObject generalScripts;

	public void Start()
	{
		generalScripts = GameObject.Find("GeneralScripts");
	}

	public void OnGUI()
	{
		if (gSkin)
		{
			GUI.skin = gSkin;
		}
		else
		{
			Debug.Log("StartMenuGUI: GUI Skin object missing! " + transform.name);
		}
		if (FrameListener.GetPause() == false && time2display >= Time.time && description != string.Empty)
		{
			// Eight pixels per character on each side: a 4-character text gives a 64-wide box
			// centered on screen.
			int calcLength = description.Length * 8;
			GUI.Box(new Rect(Screen.width/2 - calcLength,Screen.height/2 + 65,calcLength*2,30),description);
		}
	}

	public void DisplayText()
	{
		time2display = Time.time + 0.2f;
	}
}
