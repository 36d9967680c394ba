/*
 * Checkpoint trigger: when the Player enters, it saves once unconditionally, and saves a second
 * time once ElectricalState reports the fuse. Each save sets a three-second countdown. Update
 * decrements secCounter, and while it is positive OnGUI shows CHECKPOINT with dots and plays the
 * text sound on the first shown frame.
 */
using UnityEngine;

[System.Serializable]
public class saveElec : MonoBehaviour
{
	public GUISkin gSkin;
	public bool alreadySaved1;
	public bool alreadySaved2;
	private GameObject saveObject;
	/// <summary>
	/// The negative start keeps the message hidden until a save sets it to 3.
	/// </summary>
	private float secCounter = -10;
	public AudioClip textSound;
	private bool startedSound = true;
	private Transform playerObject;

	private GameObject generalScripts;

	public void Start()
	{	
		saveObject = GameObject.Find("savegames");
		
		playerObject = GameObject.Find("Player").transform;

		generalScripts = GameObject.Find("GeneralScripts");
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.transform.name == "Player")
		{
			if (alreadySaved1 == false)
			{
				alreadySaved1 = true;
				saveObject.GetComponent<SaveGames>().SaveGame();
				secCounter = 3;
			}
			// When the fuse is already held at the first entry, both saves happen in this one
			// call.
			if (alreadySaved2 == false)
			{
				if (generalScripts.GetComponent<ElectricalState>().getFuse)
				{
					alreadySaved2 = true;
					saveObject.GetComponent<SaveGames>().SaveGame();
					secCounter = 3;
				}
			}		
		}
	}

	public void Update()
	{
		if (secCounter > 0)
			secCounter -= Time.deltaTime;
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

		if (secCounter > 0)
		{
			if (startedSound)
			{
				AudioSource.PlayClipAtPoint(textSound,playerObject.position);
				startedSound = false;
			}
			string tmp;
			tmp = "CHECKPOINT";
			// The dots track the remaining time: 2.5 gives one dot, 1.5 gives two and 0.5 gives
			// three.
			if (secCounter > 2)
			{
				tmp += ".";	
			}
			else if (secCounter > 1)
			{
				tmp += "..";	
			}
			else if (secCounter > 0)
			{
				tmp += "...";	
			}
			GUILayout.BeginArea(new Rect(Screen.width/2 - 200,Screen.height/2 - 200, 500,500));
			GUILayout.Box(tmp);
			GUILayout.EndArea();
		}
	}
}
