/*
 * Tracks the player's hit points and draws the health bar. ApplyDamage plays a pain sound,
 * subtracts damage, broadcasts StartHeart at 25 or below and calls Die at zero or less. Heal adds
 * points up to maxHitPoints and broadcasts StopHeart at 25 or above. Die hands the view to a
 * spawned game-over object, and about four seconds later OnGUI pauses through FrameListener and
 * shows a restart screen. Start must run before Die, because Die uses the two cameras Start finds.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDamage : MonoBehaviour
{
    public float maxHitPoints;
    public float hitPoints;
    public AudioClip dieSound;
    public AudioClip[] painSound;
    public GameObject gameOverPrefab;
    private Transform playerCam;
    private Transform weaponCam;
    private bool dead;
    private int countBeforeButton;
    public Texture2D screenTexture1;
    public Texture2D healthBarContainer;
    private Texture2D healthBarTexture;
    public Texture2D healthBarTexture1;
    public Texture2D healthBarTexture2;
    public Texture2D blackBGTexture;
    public GUISkin gSkin;
    private bool textureChoice;
    private float heartTime;

    public PlayerDamage()
    {
        maxHitPoints = 100f;
        hitPoints = 100f;
        countBeforeButton = -10;
        heartTime = -10f;
    }

    public virtual void Start()
    {
        playerCam = transform.Find("Main Camera");
        weaponCam = transform.Find("Weapon Camera");
    }

    public virtual void ApplyDamage(float damage)
    {
        // The integer overload excludes the maximum, so only painSound[0] or painSound[1] is
        // picked, and the sound plays even after death.
        var i = Random.Range(0, 2);
        AudioSource.PlayClipAtPoint(painSound[i], transform.position);
        // Once hit points reach zero, later hits change nothing, so Die runs only once.
        if (hitPoints <= 0)
            return;

        hitPoints -= damage;
        if (hitPoints <= 25)
            BroadcastMessage("StartHeart");

        if (hitPoints <= 0)
            Die();
    }

    public virtual void Die()
    {
        // The clone is raised one unit, and the player camera is parented to it before the 25
        // degree tilt, so the camera tilts with it.
        var gameOverClone = (GameObject)Instantiate(gameOverPrefab, transform.position, transform.rotation);
        Vector3 vector = gameOverClone.transform.position;
        vector.y = gameOverClone.transform.position.y + 1;
        gameOverClone.transform.position = vector;
        playerCam.parent = gameOverClone.transform;
        Destroy(playerCam.GetComponent("MouseLook"));
        Destroy(playerCam.GetComponent("playerweapons"));
        Destroy(playerCam.GetComponent("SmartCrosshair"));
        Destroy(weaponCam.GetComponent("MouseLook"));
        Destroy(weaponCam.GetComponent("playerweapons"));
        Destroy(weaponCam.GetComponent("SmartCrosshair"));
        gameOverClone.transform.Rotate(25, 0, 0);
        weaponCam.parent = null;
        weaponCam.position = new Vector3(-10000, -10000, -10000);
        dead = true;
        // The cast truncates, so a death at 12.7 s gives 16 and the restart screen can show from
        // just after 16 s.
        countBeforeButton = (int)(Time.time + 4);
    }

    public virtual void Heal(int pointToGive)
    {
        hitPoints += pointToGive;
        if (hitPoints > maxHitPoints)
            hitPoints = maxHitPoints;

        if (hitPoints >= 25)
            BroadcastMessage("StopHeart");
    }

    public virtual void OnGUI()
    {
        if (gSkin)
            GUI.skin = gSkin;
        else
            Debug.Log("StartMenuGUI: GUI Skin object missing!");
        if (dead && countBeforeButton < Time.time)
        {
            FrameListener.SetPause(true);
            GUI.DrawTexture(new Rect(0, 0, 800, 600), screenTexture1);
            if (GUI.Button(new Rect(Screen.width / 2 - 175, 422, 350, 100), "RESTART"))
                Application.LoadLevel("startmenu");
        }

        if (!FrameListener.GetPause())
        {
            // Health as a percentage is used directly as the bar width in pixels, so 50 of 100 hit
            // points draws a 50 pixel bar.
            var HBlength = (hitPoints / maxHitPoints) * 100;
            if (hitPoints <= 25)
            {
                // Swaps between the two bar textures every 0.4 s while health is low; heartTime
                // starts at -10, so the first swap happens at once.
                if (Time.time > heartTime)
                {
                    if (textureChoice)
                        healthBarTexture = healthBarTexture1;
                    else
                        healthBarTexture = healthBarTexture2;
                    heartTime = Time.time + 0.4f;
                    textureChoice = !textureChoice;
                }
            }
            else
                healthBarTexture = healthBarTexture1;
            // Drawn in order: the black background, then the bar, then the container on top.
            GUI.DrawTexture(new Rect(28, Screen.height - 38, 166, 26), blackBGTexture);
            GUI.DrawTexture(new Rect(85, Screen.height - 37, HBlength, 22), healthBarTexture);
            GUI.DrawTexture(new Rect(25, Screen.height - 40, 170, 38), healthBarContainer);
        }
    }
}
