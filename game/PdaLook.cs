/*
 * Toggles an on-screen map with the ShowPda button and pauses the game through FrameListener while
 * it is shown. OnGUI draws a 750 by 550 map in the middle of the screen. It picks the second
 * texture when the player is below y 128. Player and objective blips are placed by using world x
 * and z directly as pixel offsets.
 */
using System;
using UnityEngine;

[Serializable]
public class PdaLook : MonoBehaviour
{
	private bool isDisplayed;
	public Texture2D pdaTexture1;
	public Texture2D pdaTexture2;
	public Texture2D blipPlayer;
	public Texture2D blipObjective;
	public Transform objectiveTransform;
	private int compteBlip;

	public PdaLook()
	{
		compteBlip = -10;
	}

	public virtual void Update()
	{
		if (Input.GetButtonDown("ShowPda"))
		{
			setVisible(!isDisplayed);
		}
	}

	public virtual void setVisible(bool display)
	{
		isDisplayed = display;
		FrameListener.SetPause(display);
	}

	public virtual void OnGUI()
	{
		if (!isDisplayed)
		{
			return;
		}
		Texture2D texture = pdaTexture1;
		int playerOffset = 0;
		int objectiveOffset = 0;
		// Below y 128 the map and the player blip both switch, with the blip raised 150 pixels.
		if (transform.position.y < 128)
		{
			texture = pdaTexture2;
			playerOffset = -150;
		}
		GUI.DrawTexture(new Rect(Screen.width / 2 - 375, Screen.height / 2 - 275, 750f, 550f), texture);
		// Map left edge plus a 25 pixel margin plus world x, less 10 to centre the 20 pixel blip.
		float playerX = Screen.width / 2 - 375 + 25 + transform.position.x - 10;
		// Starts from the map's bottom edge and subtracts z, so a larger z draws higher on screen.
		float playerY = Screen.height / 2 + 275 - transform.position.z - 10 + playerOffset;
		if (objectiveTransform.position.y < 128)
		{
			objectiveOffset = -150;
		}
		float objectiveX = Screen.width / 2 - 375 + 25 + objectiveTransform.position.x - 50;
		// The 100 pixel objective blip is shifted 50 left and 100 up, so its bottom centre marks
		// the point.
		float objectiveY = Screen.height / 2 + 275 - objectiveTransform.position.z - 100 + objectiveOffset;
		if (Time.time > compteBlip)
		{
			Matrix4x4 matrix = GUI.matrix;
			Vector2 pivotPoint = new Vector2(playerX + 10, playerY + 10);
			// Turns the player blip by the player's yaw around its own centre. The saved matrix is
			// restored so the objective blip is not rotated.
			GUIUtility.RotateAroundPivot(transform.eulerAngles.y, pivotPoint);
			GUI.DrawTexture(new Rect(playerX, playerY, 20f, 20f), blipPlayer);
			GUI.matrix = matrix;
			GUI.DrawTexture(new Rect(objectiveX, objectiveY, 100f, 100f), blipObjective);
			// The cast truncates: at Time.time 3.7 this becomes 4, so blips are skipped until time
			// passes 4.0.
			compteBlip = (int)(Time.time + 0.5f);
		}
	}
}
