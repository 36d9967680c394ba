/*
 * The Escape key and on-screen buttons toggle the FrameListener pause flag. While that flag is
 * set, OnGUI draws a pause texture with a continue button and a main-menu button.
 */
using UnityEngine;

[System.Serializable]
public class escManager : MonoBehaviour
{
	public Texture2D pauseTexture;
	public GUISkin gSkin;

	public void Update () 
	{
		if (Input.GetKeyDown("escape"))
		{
			// Toggles by writing the negation of GetPause into the supra pause flag.
			FrameListener.SetSupraPause(!FrameListener.GetPause());
		}
	}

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

		if (FrameListener.GetSupraPause() == true)
		{
		// The texture is drawn in a fixed 800 by 600 rectangle, whatever the screen size.
		GUI.DrawTexture(new Rect(0, 0, 800, 600),pauseTexture);
			//Center: continue
			if (GUI.Button(new Rect(Screen.width/2 - 350/2,Screen.height - 120,350,30), "CONTINUE"))
			{
				FrameListener.SetSupraPause(!FrameListener.GetPause());
			}

			if (GUI.Button(new Rect(Screen.width/2 - 350/2,Screen.height - 90,350,30), "MAIN MENU"))
			{
				FrameListener.SetSupraPause(!FrameListener.GetPause());
				// Pause is toggled before the start menu scene is loaded.
				Application.LoadLevel("startmenu");
			}
		}
	}
}
