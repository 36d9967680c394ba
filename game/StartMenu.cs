/*
 * Draws the title sequence and start menu with immediate-mode GUI. Update counts logoTime down,
 * and OnGUI shows the first logo, then the second logo with a one-time sound, then the menu. The
 * menu is a state machine held in step: 1 is the main menu, 2 help, 3 credits, 4 the new-game
 * confirmation, and 5 and 6 are intro pages. After step 6, isLoading swaps every later draw for
 * the loading backdrop. Continuing or starting a game is handed to the SaveGames component on the
 * object named savegames.
 */
using UnityEngine;

[ExecuteInEditMode()]
[System.Serializable]
public class StartMenu : MonoBehaviour {

public GUISkin gSkin;
public GUISkin gSkin2;
public GUISkin gSkin3;
public Texture2D LogoText;
public Texture2D LogoText2;
public Texture2D backdrop;
public Texture2D backdropLoad;
public Texture2D backdropHelp;
public Texture2D backdropCredits;
public Texture2D mailTexture;

private bool isLoading = false;
private int step = 1;
/// <summary>
/// Seconds left in the intro; starting from 9, the first logo shows for 1.5 seconds and the second
/// for 7.5.
/// </summary>
private float logoTime = 9;
public AudioClip textSound;
public bool startedSound = true;

public virtual void OnGUI () {
    if(gSkin) GUI.skin = gSkin;
    else Debug.Log("StartMenuGUI: GUI Skin object missing!");

    if(logoTime <= 0){
        if(isLoading) GUI.DrawTexture(new Rect(0,0,800,600),backdropLoad);
        else{
            if(step == 1){
                GUI.Label(new Rect(Screen.width/2-300,20,600,100), "LOST COLONY");
                // A stored savedGame value of 1 is what shows CONTINUE here and the overwrite
                // warning in step 4.
                if(PlayerPrefs.GetInt("savedGame") == 1){
                    // Subtracting half the width centres the button: on an 800-pixel screen, 400 -
                    // 175 puts it at x 225.
                    if (GUI.Button (new Rect (Screen.width/2-350/2,320-8,350,63), "CONTINUE")){
                        GameObject.Find("savegames").GetComponent<SaveGames>().PreLoad();
                    }

                }
                if (GUI.Button (new Rect (Screen.width/2-410/2,375+9,410,63), "NEW GAME")) {
                    step = 4;
                }
                if (GUI.Button (new Rect (Screen.width/2-300/2,455,300,63), "HELP")) {
                    step = 2;

                }
                if (GUI.Button (new Rect (Screen.width/2-300/2,530-4,300,63), "CREDITS")) {
                    step = 3;
                }
            }

            // With no save, step becomes 5 at once, and because the step 5 block is tested after
            // this one, the help page draws in the same pass.
            if(step == 4){
                if(gSkin2) GUI.skin = gSkin2;
                else Debug.Log("StartMenuGUI: GUI Skin object missing!");
                if(PlayerPrefs.GetInt("savedGame") == 1){
                    GUI.Box(new Rect(Screen.width/2-400/2,300,400,120),"You will lose all your saved data\nAre you sure?");
                    if (GUI.Button(new Rect(Screen.width/2-100,370,100,30),"OK")) {
                        step=5;
                    }
                    if (GUI.Button(new Rect(Screen.width/2+5,370,100,30),"CANCEL")) {
                        step=1;
                    }
                }else{
                    step=5;
                }

            }
            if(step == 5){
                if(gSkin3) GUI.skin = gSkin3;
                else Debug.Log("StartMenuGUI: GUI Skin object missing!");
                GUI.DrawTexture(new Rect(0,0,800,600),backdropHelp);

                // Full-screen pages use fixed 800x600 coordinates, so this button sits at 669,516
                // whatever the screen size.
                if (GUI.Button (new Rect (800-60-71,600-30-54,60,25), "NEXT")) {
                step=6;
                }
            }
            
            if(step == 6){
                if(gSkin3) GUI.skin = gSkin3;
                else Debug.Log("StartMenuGUI: GUI Skin object missing!");
                GUI.DrawTexture(new Rect(0,0,800,600),mailTexture);
                if (GUI.Button (new Rect (800-60-71,600-30-54,60,25), "NEXT")) {
                    // Set before NewGame so every later pass draws the loading backdrop instead of
                    // the menu.
                    isLoading = true;
                    GameObject.Find("savegames").GetComponent<SaveGames>().NewGame();
                }
            }
            if(step == 2){
                if(gSkin3) GUI.skin = gSkin3;
                else Debug.Log("StartMenuGUI: GUI Skin object missing!");
                GUI.DrawTexture(new Rect(0,0,800,600),backdropHelp);


                if (GUI.Button (new Rect (800-60-71,600-30-54,60,25), "BACK")) {

                step=1;

                }
            }
            if(step == 3){

                GUI.DrawTexture(new Rect(0,0,800,600),backdropCredits);
                GUI.Label(new Rect(Screen.width/2-300,20,600,100), "LOST COLONY");
                
                // Unlabelled buttons act as click areas over links printed on the credits
                // backdrop.
                if (GUI.Button (new Rect (207,295,398,24), ""))
                    Application.OpenURL("http://www.composer-page.example/");
                if (GUI.Button (new Rect (193,372,422,24), ""))
                    Application.OpenURL("http://www.studio-site.example/");
                if (GUI.Button (new Rect (Screen.width/2-300/2,455,300,63), "BACK")) {

                step=1;

                }
            }
        }
    }
    else if(logoTime <= 7.5f){
        // startedSound is cleared after playing, so the clip plays once even though OnGUI runs
        // several times per frame.
        if (textSound && startedSound) {
            AudioSource.PlayClipAtPoint(textSound, transform.position);
            startedSound = false;
        }
        GUI.DrawTexture(new Rect(0,0,800,600),LogoText2);
        if (GUI.Button (new Rect (250,250,300,350), ""))
            Application.OpenURL("http://sponsor.example/redirect.php");
    }
    else GUI.DrawTexture(new Rect(0,0,800,600),LogoText);
}

public virtual void Update() {
    logoTime -= Time.deltaTime;
}
}
