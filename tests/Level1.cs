/*
 * Builds the level1 scene for the save and load tests. SaveGames makes the savegames object with
 * its three templates and registers Build as the loader for level1. Build runs only when level1 is
 * loaded, and lays out the player, GeneralScripts, the object lists, doors, weapons and save
 * triggers.
 */
using UnityEngine;
using static GameTest;

/// <summary>The objects of level1 that saving and loading find by name, as the scene holds them.</summary>
public static class Level1
{
    public static SaveGames SaveGames()
    {
        var saves = new GameObject("savegames").AddComponent<SaveGames>();
        // The templates keep the order Zombie, Medkit, AmmoBox, the same names as the children of
        // the three lists in Build.
        saves.totalList = new[] { Host.Prefab(new GameObject("Zombie")), Host.Prefab(new GameObject("Medkit")), Host.Prefab(new GameObject("AmmoBox")) };
        Host.RegisterLevel("level1", Build);
        return saves;
    }

    static void Build()
    {
        // The Player is made before GeneralScripts, so GeneralScripts finds this object by name
        // and does not make a second one.
        var player = Make("Player");
        player.tag = "Player";
        player.AddComponent<PlayerDamage>();
        player.AddComponent<CharacterController>();
        GeneralScripts();
        // Each list holds a single child at its own position, (1,0,2), (3,0,4) and (5,0,6), which
        // tells the three apart.
        Make("Zombie", Make("ZombiesList"), new Vector3(1, 0, 2));
        Make("Medkit", Make("MedikitsList"), new Vector3(3, 0, 4));
        Make("AmmoBox", Make("AmmoboxesList"), new Vector3(5, 0, 6));
        var doors = Make("DoorsList");
        foreach (var name in new[] { "Door1", "montant", "DoorElevDown", "DoorElevUp" })
            Make(name, doors).AddComponent<OpenDoor>();
        Make("Main Camera", player);
        var cam = Make("Weapon Camera", player);
        var weapons = cam.AddComponent<playerweapons>();
        // The two weapons sit under Weapon Camera, and PickWeapon refers to the Shotgun at index
        // 1.
        weapons.weapons = new[] { Make("MP5", cam), Make("Shotgun", cam) };
        foreach (var w in weapons.weapons) { w.AddComponent<gunscript>(); w.AddComponent<weaponlocking>(); }
        var pick = Make("ShotGunToPick").AddComponent<PickWeapon>();
        pick.weaponToPick = weapons.weapons[1];
        var sas = Make("DoorSasIntPar");
        sas.AddComponent<OpenDoor>();
        sas.AddComponent<DoorSasInt>();
        Make("ComputerElectrical").AddComponent<ComputerElectrical>();
        Make("spawn", Make("spawnPosBottom")).AddComponent<spawnZombies>();
        var saves = Make("SaveColliders");
        // The three save triggers are 4-unit boxes at x 50, 100 and 150, far enough apart that the
        // player stands in one at most. SaveSecondFloor reuses saveCorridor and has no textSound.
        Box("SaveElec1", new Vector3(100, 0, 0), new Vector3(4, 4, 4), trigger: true, parent: saves).AddComponent<saveElec>().textSound = new AudioClip { name = "checkpoint" };
        Box("SaveCorridor", new Vector3(50, 0, 0), new Vector3(4, 4, 4), trigger: true, parent: saves).AddComponent<saveCorridor>().textSound = new AudioClip { name = "checkpoint" };
        Box("SaveSecondFloor", new Vector3(150, 0, 0), new Vector3(4, 4, 4), trigger: true, parent: saves).AddComponent<saveCorridor>();
        Make("FuseTake").AddComponent<fuse>();
    }
}
