/*
 * Shows the ending screen. Start reports a good or bad end stat through Application.ExternalCall,
 * chosen by FrameListener's auto-destruct flag. OnGUI frees the cursor, draws the matching
 * backdrop and returns to the start menu when the button is clicked.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class EndMenu : MonoBehaviour
{
	public GUISkin gSkin;

	public Texture2D backdrop1;

	public Texture2D backdrop2;

	public virtual void Start()
	{
		if (FrameListener.GetAutoDest())
			Application.ExternalCall("kongregate.stats.submit", (new object[] { "GoodEnd", 1 }));
		else
			Application.ExternalCall("kongregate.stats.submit", (new object[] { "BadEnd", 1 }));
	}

	public virtual void OnGUI()
	{
		// Unlocking on every GUI pass undoes the cursor lock that was set during play, so the
		// button can be clicked.
		Screen.lockCursor = false;
		if (this.gSkin)
			GUI.skin = this.gSkin;
		else
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		if (FrameListener.GetAutoDest())
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.backdrop1);
		else
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), this.backdrop2);
		if (GUI.Button(new Rect(294f, 428f, 209f, 30f), string.Empty))
			Application.LoadLevel("startmenu");
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
