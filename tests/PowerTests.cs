/*
 * Tests for restoring power. The switch buttons and the fuse update the ElectricalState on
 * GeneralScripts, move the objective blip and set subtitles. The two computer terminals then page
 * through texture screens that pause the game. Other tests cover electrified water, the fallback
 * to the start menu, and the countdown's display and explosions. Terminal is the shared setup: it
 * gives the player background music and fills every Texture2D field of a terminal with a texture
 * named after that field. This lets the drawn screens be checked by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerTests : GameTest
{
    /// <summary>
    /// Read fresh on each use, so a test can move the blip and then check whether a button moved it
    /// back.
    /// </summary>
    static Vector3 Objective => GameObject.Find("objectiveBlip").transform.position;

    [Fact]
    public void TheSwitchesAndTheFuseRestoreThePowerStepByStep()
    {
        var state = GeneralScripts().GetComponent<ElectricalState>();
        var sas = Make("DoorSasIntPar").AddComponent<OpenDoor>();
        sas.heightToMove = 0;
        var doors = Make("doors").AddComponent<buttonDoors>();
        var computers = Make("computers").AddComponent<buttonComputers>();
        var lights = Make("lights").AddComponent<buttonLights>();
        var fuse = Make("FuseTake").AddComponent<fuse>();
        Host.Step();
        // Doors are set off here so that the press turns them on. The press also electrifies the
        // water and raises the airlock's move height from 0 to 10.
        state.doors = false;
        doors.Activate();
        Host.Step();
        Assert.True(state.doors && state.electrifiedWater);
        Assert.Equal(10, sas.heightToMove);
        Assert.Equal(new Vector3(340.0438f, 138.0683f, 322.3243f), Objective);
        Assert.Equal("Okay, the doors should open, now I must restart the computer network.", Subtitle());
        // With the blip moved away, a second press of the doors button must leave it where it is.
        GameObject.Find("objectiveBlip").transform.position = Vector3.zero;
        doors.Activate();
        Assert.Equal(Vector3.zero, Objective);

        // Without the fuse, the computers button only reports the burned fuse and points the blip
        // at another spot.
        computers.Activate();
        Host.Step();
        Assert.StartsWith("Damn! The fuse of this circuit is burned", Subtitle());
        Assert.Equal(new Vector3(142.5708f, 113.7284f, 118.7663f), Objective);
        // Before the fuse, the lights button gives its own complaint and leaves the computers off.
        lights.Activate();
        Host.Step();
        Assert.StartsWith("Someone had teared of the cable", Subtitle());
        Assert.False(state.computers);

        // Picking up the fuse sets getFuse, destroys the pickup and points the blip back to the
        // first spot.
        fuse.Activate();
        Host.Step();
        Assert.True(state.getFuse);
        Assert.False(GameObject.Find("FuseTake"));
        Assert.Equal("Cool! A fuse.\nI can now restart the network.", Subtitle());
        Assert.Equal(new Vector3(340.0438f, 138.0683f, 322.3243f), Objective);
        // After the fuse, the lights button lights the scene but still does not start the
        // computers; only the computers button does that.
        lights.Activate();
        Host.Step();
        Assert.Equal("Ah! Fiat Lux!", Subtitle());
        Assert.False(state.computers);
        computers.Activate();
        Host.Step();
        Assert.True(state.computers);
        Assert.StartsWith("The computers are working now.", Subtitle());
    }

    [Fact]
    public void ElectrifiedWaterHurtsWhoStaysInItOncePerSecond()
    {
        GeneralScripts();
        // A 4×4 trigger box at the origin. The player stands in it for 3 s and goes from 100 to
        // 85, which is 5 per hit. The zombie, tagged Ennemy, then loses 50 within half a second.
        Box("water", Vector3.zero, new Vector3(4, 1, 4), trigger: true).AddComponent<ElectrifiedWater>();
        var player = Controller("Player", Vector3.zero);
        player.tag = "Player";
        var hurt = Damage(player);
        var zombie = Controller("zombie", new Vector3(50, 0, 0));
        zombie.tag = "Ennemy";
        var zombieHurt = Damage(zombie);
        Host.Run(3f);
        Assert.Equal(85, hurt.hitPoints);
        player.transform.position = new Vector3(-50, 0, 0);
        zombie.transform.position = Vector3.zero;
        Host.Run(0.5f);
        Assert.Equal(50, zombieHurt.hitPoints);
    }

    [Fact]
    public void WithoutTheSaveObjectTheLevelGoesBackToTheStartMenu()
    {
        // A GeneralScripts holding only ElectricalState sends the game to the start menu on its
        // first frame.
        Make("GeneralScripts").AddComponent<ElectricalState>();
        Host.Step();
        Assert.Equal("startmenu", Application.loadedLevelName);
    }

    static GameObject Terminal<T>(out T terminal) where T : MonoBehaviour
    {
        var gs = GeneralScripts();
        var player = GameObject.Find("Player");
        player.AddComponent<AudioSource>();
        var music = player.AddComponent<BgMusic>();
        music.musique1 = Sound("musique1", 60);
        music.musique2 = Sound("musique2", 60);
        terminal = Make("terminal").AddComponent<T>();
        // Each public Texture2D field gets a texture carrying the field's name, so Texts can
        // report names such as screenTexture3.
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
            f.SetValue(terminal, Tex(f.Name));
        Host.Step();
        return gs;
    }

    [Fact]
    public void ThePowerTerminalRunsItsScreensThenStartsTheCountdown()
    {
        foreach (var name in new[] { "Water", "WaterCollider", "SparksTop", "elecEmiter1", "elecEmiter2" }) Make(name);
        var red = Make("redLight");
        // The red light starts inactive so that its activation at the last screen can be seen.
        red.active = false;
        var gs = Terminal(out ComputerElectrical terminal);
        terminal.redLight = red;
        terminal.Activate();
        Host.Step();
        // While the computers are off, the terminal only shows a subtitle and does not pause the
        // game.
        Assert.StartsWith("This computer is shutted down", Subtitle());
        Assert.False(FrameListener.GetPause());

        gs.GetComponent<ElectricalState>().computers = true;
        terminal.Activate();
        Host.Step();
        Assert.Equal("screenTexture1", Texts("texture")[0]);
        Assert.True(FrameListener.GetPause());
        // Space moves from screen 1 to 2 and from 2 to 3. After that, screens 4 and 5 follow on
        // their own every 2.5 s.
        Press(" ");
        Assert.Equal("screenTexture2", Texts("texture")[0]);
        Press(" ");
        Assert.Equal("screenTexture3", Texts("texture")[0]);
        Host.Run(2.5f);
        Assert.Equal("screenTexture4", Texts("texture")[0]);
        Assert.True(GameObject.Find("Water"));
        Host.Run(2.5f);
        Assert.Equal("screenTexture5", Texts("texture")[0]);
        // Screen 5 starts the countdown and removes the water and spark objects. It also moves the
        // blip, switches the player's music to musique2 and activates the red light.
        Assert.True(gs.GetComponent<CompteRebour>().started);
        Assert.False(GameObject.Find("Water") || GameObject.Find("WaterCollider") || GameObject.Find("SparksTop") || GameObject.Find("elecEmiter1") || GameObject.Find("elecEmiter2"));
        Assert.Equal(new Vector3(387.2882f, 113.7284f, 240.7848f), Objective);
        Assert.Equal("musique2", GameObject.Find("Player").audio.clip.name);
        Assert.True(red.active);
        // A last space unpauses the game and stops drawing the screen.
        Press(" ");
        Assert.False(FrameListener.GetPause());
        Assert.DoesNotContain("screenTexture5", Texts("texture"));
    }

    [Fact]
    public void TheServerTerminalSelfDestructsAbortsAndExtractsTheData()
    {
        var gs = Terminal(out ComputerServer terminal);
        gs.GetComponent<ElectricalState>().computers = true;
        var alarm = Make("alarm");
        terminal.alarmLight = alarm;
        var spawn = Make("spawn").AddComponent<spawnZombies>();
        spawn.zombieList = new[] { Host.Prefab(Make("zombie")) };
        spawn.spawnPos = spawn.transform;
        terminal.spawnPointsList = new[] { spawn.gameObject };
        // Auto-destruct starts off so that the first choice visibly turns it on.
        FrameListener.setAutoDest(false);
        terminal.Activate();
        Host.Step();
        // The first choice starts the countdown, turns auto-destruct on and makes the alarm object
        // inactive.
        Press(" ", 0);
        Assert.Equal("screenTexture2", Texts("texture")[0]);
        Assert.True(gs.GetComponent<CompteRebour>().started);
        Assert.False(alarm.active);
        Assert.True(FrameListener.GetAutoDest());
        Host.Run(2.5f);
        // The second choice aborts: the countdown stops, auto-destruct goes off and the music
        // returns to musique1.
        Press(" ", 1);
        Assert.Equal("screenTexture3", Texts("texture")[0]);
        Assert.False(gs.GetComponent<CompteRebour>().started);
        Assert.False(FrameListener.GetAutoDest());
        Assert.Equal("musique1", GameObject.Find("Player").audio.clip.name);
        Host.Run(2.5f);
        // The third choice marks the data extracted. After 2.5 s the game is unpaused and the
        // subtitle, blip and zombie spawn follow.
        Press(" ", 2);
        Assert.True(gs.GetComponent<ElectricalState>().dataExtracted);
        Assert.Equal("screenTexture6", Texts("texture")[0]);
        Host.Run(2.5f);
        Assert.False(FrameListener.GetPause());
        Assert.StartsWith("The data is corrupted", Subtitle());
        Assert.Equal(new Vector3(383.7639f, 137.6856f, 242.5107f), Objective);
        Assert.True(spawn.alreayTriggered);
        Assert.True(GameObject.Find("zombie(Clone)"));
        // Using the terminal again after extraction does not leave the game paused.
        terminal.Activate();
        Host.Step();
        Press(" ", 3);
        Assert.False(FrameListener.GetPause());
    }

    [Fact]
    public void TheCountdownShowsMinutesAndSecondsAndExplodesAtZero()
    {
        var compte = GeneralScripts().GetComponent<CompteRebour>();
        var player = GameObject.Find("Player");
        player.transform.position = new Vector3(100, 50, 100);
        var hp = Damage(player);
        hp.hitPoints = 1000;
        compte.maxExplosions = 3;
        compte.explosion = Host.Prefab(Make("explosion"));
        compte.explosionLight = Host.Prefab(Make("explosionLight"));
        compte.initRebour();
        Host.Step();
        // The first frame after initRebour shows 0:29, so the countdown runs for about 30 seconds.
        Assert.Contains("0:29", Texts("box"));
        FrameListener.SetPause(true);
        // The 10 paused seconds do not count. After 20.5 unpaused seconds the display reads 0:09.
        Host.Run(10f);
        FrameListener.SetPause(false);
        Host.Run(20.5f);
        Assert.Contains("0:09", Texts("box"));
        // Another 9.6 s reaches zero. The game pauses and the player loses 450 of 1000 hit points.
        Host.Run(9.6f);
        Assert.True(FrameListener.GetPause());
        Assert.Equal(550, hp.hitPoints);
        var blasts = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.name.StartsWith("explosion")).ToList();
        Assert.Equal(6, blasts.Count);
        // Every transform named from explosion lies within 20 units of the player's (100, 50, 100)
        // in x and z, at a height of 4 below.
        Assert.All(blasts, t => Assert.True(System.Math.Abs(t.position.x - 100) <= 20 && t.position.y == 46 && System.Math.Abs(t.position.z - 100) <= 20));
    }
}
