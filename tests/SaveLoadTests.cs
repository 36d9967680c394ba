/*
 * Save and load tests on the built level1. F4 writes the game state into PlayerPrefs keys, F5
 * reloads level1 and restores from them, and a new game clears the saved flag. Corridor and
 * electrical checkpoint colliders also save on their own. Get finds a component by object path,
 * and NewLevel1 starts each test from a fresh new game. The expected strings show the formats:
 * item lists are slash-led entries with star-separated fields, the player position is x/y/z
 * followed by the rotation's four values, and gun ammo is clips/rounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveLoadTests : GameTest
{
    /// <summary>
    /// GameObject.Find returns null when no object matches, and the GetComponent call then throws.
    /// </summary>
    static T Get<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();

    /// <summary>A new game into level1, then one frame so its scripts start.</summary>
    static SaveGames NewLevel1()
    {
        var saves = Level1.SaveGames();
        saves.NewGame();
        Host.Step();
        Host.Step();
        return saves;
    }

    [Fact]
    public void F4WritesEveryKeyOfTheSave()
    {
        NewLevel1();
        // A ZombiesList child whose name matches no prefab is logged as an error and left out of
        // the saved list.
        Make("Boss", GameObject.Find("ZombiesList"));
        // Three doors are opened, yet only Door1 appears in listDoorsString.
        Get<OpenDoor>("DoorsList/Door1").Open();
        Get<OpenDoor>("DoorsList/montant").Open();
        Get<OpenDoor>("DoorsList/DoorElevDown").Open();
        Get<spawnZombies>("spawn").alreayTriggered = true;
        Object.Destroy(GameObject.Find("ShotGunToPick"));
        Get<PlayerDamage>("Player").hitPoints = 80;
        GameObject.Find("Player").transform.position = new Vector3(10, 2, 30);
        var mp5 = Get<gunscript>("MP5");
        mp5.clips = 2;
        mp5.ammoLeft = 7;
        Host.Run(1.2f);
        Host.Tap("f4");

        Assert.Equal(1, PlayerPrefs.GetInt("savedGame"));
        // One entry each for the level's zombie, medkit and ammo box. Each entry is a name
        // followed by eight star-separated numbers.
        Assert.Equal("/ennemy*0*1*0*2*0*0*0*1/medkit*1*3*0*4*0*0*0*1/ammoBoxes*2*5*0*6*0*0*0*1", PlayerPrefs.GetString("ennemyList"));
        Assert.Contains("log: Error, prefab not found! Boss", Host.Printed);
        Assert.Equal("/Door1", PlayerPrefs.GetString("listDoorsString"));
        Assert.Equal("true", PlayerPrefs.GetString("destroySpawn"));
        Assert.Equal(1, PlayerPrefs.GetInt("ShotGunToPick"));
        Assert.Equal("False", PlayerPrefs.GetString("DoorSasInt"));
        Assert.Equal("True", PlayerPrefs.GetString("doorsStatus"));
        Assert.Equal("False", PlayerPrefs.GetString("getFuseStatus"));
        Assert.Equal("False", PlayerPrefs.GetString("computersStatus"));
        Assert.Equal(1, PlayerPrefs.GetInt("computersElecStep"));
        Assert.Equal(80, PlayerPrefs.GetInt("playerHP"));
        // Position 10, 2, 30 followed by the identity rotation 0, 0, 0, 1.
        Assert.Equal("10/2/30/0/0/0/1", PlayerPrefs.GetString("playerPos"));
        Assert.Equal("2/7", PlayerPrefs.GetString("mp5Ammo"));
        // The shotgun keeps its starting 3 clips and 30 rounds.
        Assert.Equal("3/30", PlayerPrefs.GetString("shotgunAmmo"));
        // None of the three checkpoints has fired, so both flags of each read False.
        foreach (var key in new[] { "saveColliderElecAlready", "saveCorridorAlready", "saveCorridorBottomAlready" })
            Assert.Equal("FalseFalse", PlayerPrefs.GetString(key + "1") + PlayerPrefs.GetString(key + "2"));
    }

    [Fact]
    public void F5ReloadsLevel1AndRestoresTheSavedState()
    {
        NewLevel1();
        // The zombie's new position and 90° yaw must come back after F5.
        GameObject.Find("ZombiesList/Zombie").transform.position = new Vector3(7, 0, 8);
        GameObject.Find("ZombiesList/Zombie").transform.rotation = Quaternion.Euler(0, 90, 0);
        Get<OpenDoor>("DoorsList/Door1").Open();
        Get<ElectricalState>("GeneralScripts").getFuse = true;
        Get<ElectricalState>("GeneralScripts").doors = false;
        Get<DoorSasInt>("DoorSasIntPar").elec = true;
        Get<ComputerElectrical>("ComputerElectrical").step = 3;
        Get<saveCorridor>("SaveColliders/SaveCorridor").alreadySaved1 = true;
        Object.Destroy(GameObject.Find("ShotGunToPick"));
        Get<PlayerDamage>("Player").hitPoints = 60;
        GameObject.Find("Player").transform.position = new Vector3(10, 2, 30);
        Get<gunscript>("Shotgun").clips = 5;
        Get<spawnZombies>("spawn").alreayTriggered = true;
        Host.Run(1.2f);
        Host.Tap("f4");

        // F5 reloads level1 from the keys written by F4 just before.
        Host.Tap("f5");
        Host.Run(1.2f);
        var zombies = GameObject.Find("ZombiesList").transform.Cast<Transform>().ToList();
        // The restored list holds the one Zombie at its saved x and yaw, and the one Medkit.
        Assert.Equal("Zombie", Assert.Single(zombies).name);
        Assert.Equal(7, zombies[0].position.x, 3);
        Assert.Equal(90, zombies[0].eulerAngles.y, 1);
        Assert.Equal("Medkit", Assert.Single(GameObject.Find("MedikitsList").transform.Cast<Transform>()).name);
        Assert.True(Get<OpenDoor>("DoorsList/Door1").isOpened());
        // Only Door1 was saved, so montant stays closed.
        Assert.False(Get<OpenDoor>("DoorsList/montant").isOpened());
        Assert.Equal(Color.black, RenderSettings.ambientLight);
        Assert.False(Get<ElectricalState>("GeneralScripts").doors);
        // With getFuse saved as true, the fuse pickup is absent after the reload.
        Assert.False(GameObject.Find("FuseTake"));
        Assert.False(GameObject.Find("ShotGunToPick"));
        Assert.Equal(3, Get<ComputerElectrical>("ComputerElectrical").step);
        Assert.Equal(60, Get<PlayerDamage>("Player").hitPoints);
        Assert.Equal(new Vector3(10, 2, 30), GameObject.Find("Player").transform.position);
        Assert.Equal(5, Get<gunscript>("Shotgun").clips);
        Assert.True(Get<saveCorridor>("SaveColliders/SaveCorridor").alreadySaved1);
        Assert.True(Get<spawnZombies>("spawn").alreayTriggered);
    }

    [Fact]
    public void F5RestoresASaveWithNoItemsOrWithAnUnknownOne()
    {
        NewLevel1();
        // Empties all three item lists and removes the shotgun pickup before saving.
        foreach (var item in new[] { "ZombiesList/Zombie", "MedikitsList/Medkit", "AmmoboxesList/AmmoBox", "ShotGunToPick" })
            Object.Destroy(GameObject.Find(item));
        Host.Step();
        Host.Tap("f4");
        Host.Tap("f5");
        Host.Run(0.1f);
        // With no items saved, the reload still keeps the shotgun pickup gone.
        Assert.False(GameObject.Find("ShotGunToPick"));

        // A MedikitsList child of unknown kind does not stop the restore: the 60 hit points still
        // come back.
        Make("Bandage", GameObject.Find("MedikitsList"));
        Get<PlayerDamage>("Player").hitPoints = 60;
        Host.Tap("f4");
        Host.Tap("f5");
        Host.Run(0.1f);
        Assert.Equal(60, Get<PlayerDamage>("Player").hitPoints);
    }

    [Fact]
    public void ANewGameLoadsLevel1WithoutRestoring()
    {
        var saves = NewLevel1();
        Get<PlayerDamage>("Player").hitPoints = 60;
        Host.Tap("f4");
        saves.NewGame();
        Host.Run(0.1f);
        // The new game resets savedGame to 0, full health and the fuse pickup, even though a save
        // was just written.
        Assert.Equal(0, PlayerPrefs.GetInt("savedGame"));
        Assert.Equal(100, Get<PlayerDamage>("Player").hitPoints);
        Assert.True(GameObject.Find("FuseTake"));
        // The load above came during the MP5's take-out; the new level's guns still answer.
        Host.Run(0.6f);
        Host.Tap("2");
        Host.Run(0.6f);
        Host.Tap("Fire1");
        // One tap spends one shotgun round, 30 to 29.
        Assert.Equal(29, Get<gunscript>("Shotgun").ammoLeft);
    }

    [Fact]
    public void ACheckpointSavesOnceThenOnceMoreAfterTheFuse()
    {
        NewLevel1();
        var player = GameObject.Find("Player").transform;
        // x = 50 enters the corridor checkpoint. It saves at once, then shows CHECKPOINT with one,
        // two and three dots over three seconds before clearing.
        player.position = new Vector3(50, 0, 0);
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("savedGame"));
        Assert.Contains("CHECKPOINT.", Texts("box"));
        Host.Run(1f);
        Assert.Contains("CHECKPOINT..", Texts("box"));
        Host.Run(1f);
        Assert.Contains("CHECKPOINT...", Texts("box"));
        Host.Run(1f);
        Assert.DoesNotContain(Texts("box"), t => t.StartsWith("CHECKPOINT"));
        Assert.Single(Host.Printed, l => l.StartsWith("sound: checkpoint"));

        // savedGame is reset so a further save can be noticed. Leaving and re-entering does not
        // save again.
        PlayerPrefs.SetInt("savedGame", 0);
        player.position = Vector3.zero;
        Host.Step();
        player.position = new Vector3(50, 0, 0);
        Host.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("savedGame"));

        // Once the fuse is taken, the same checkpoint saves once more, and the checkpoint sound is
        // still printed only once.
        Get<ElectricalState>("GeneralScripts").getFuse = true;
        player.position = Vector3.zero;
        Host.Step();
        player.position = new Vector3(50, 0, 0);
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("savedGame"));
        Assert.Single(Host.Printed, l => l.StartsWith("sound: checkpoint"));
    }

    [Fact]
    public void TheElectricalCheckpointSavesTheSameWay()
    {
        NewLevel1();
        Get<ElectricalState>("GeneralScripts").getFuse = true;
        // x = 100 with the fuse taken reaches the electrical checkpoint, which sets both of its
        // flags.
        GameObject.Find("Player").transform.position = new Vector3(100, 0, 0);
        Host.Step();
        Assert.Equal("TrueTrue", PlayerPrefs.GetString("saveColliderElecAlready1") + PlayerPrefs.GetString("saveColliderElecAlready2"));
        Assert.Contains("CHECKPOINT.", Texts("box"));
    }
}
