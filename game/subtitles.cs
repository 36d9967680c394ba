/*
 * Shows one centered subtitle box. DisplayText stores the text and an expiry time, Update clears
 * both once Time.time reaches that time, and OnGUI draws the box while it is set, playing the text
 * sound once.
 */
using UnityEngine;

[System.Serializable]
public class subtitles : MonoBehaviour
{
	private string varText = string.Empty;
	/// <summary>
	/// Starts in the past, so Update keeps the text cleared until DisplayText is called.
	/// </summary>
	private int varTime = -10;
	private bool displayText = false;
	public Texture2D bgTexture;
	public Texture2D buttonsTexture;
	private int posX;
	private int posY;
	public GUISkin gSkin;
	public Transform playerObject;

	public AudioClip textSound;
	public bool startedSound = true;

	public void OnGUI()
	{
		if (gSkin)
		{
			GUI.skin = gSkin;
		}
		else
		{
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}

		posX = Screen.width/2 - 300/2;
		posY = 300;


		if (displayText)
		{
			GUILayout.BeginArea(new Rect(Screen.width/2 - 250,Screen.height/2 - 250, 500,500));
		
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
		
			GUILayout.Box(varText);
		
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		
			GUILayout.EndArea();	
		
			if (textSound && startedSound)
			{
				AudioSource.PlayClipAtPoint(textSound,playerObject.position);
				// Cleared here, so later frames do not replay the clip.
				startedSound = false;
			}
		}
	}

	public void Start() 
	{
	}


	public void Update () 
	{
		if (Time.time >= varTime)
		{
			displayText = false;
			varText = string.Empty;
		}


	}

	public void DisplayText(string text2Disp, int time2Disp)
	{
		varText = text2Disp;
		// The cast to int truncates: at Time.time 12.7 with 5 seconds, the expiry is 17, so the
		// text shows for about 4.3 seconds.
		varTime = (int)(Time.time + time2Disp);
		displayText = true;
	}
}
