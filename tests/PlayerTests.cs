/*
 * Scenario tests for the player's health, weapons and pickups. Each test builds a small scene with
 * Make, drives it through Host.Step, Host.Run and key taps, then checks fields, drawn items and
 * printed log lines. The first test follows one health value through damage, the heartbeat, health
 * packs and death, ending at the restart button. The other two share Gun, which gives each weapon
 * a model child with Fire, Reload and TakeOut clips so Playing can tell which clip runs. Many
 * checks depend on elapsed time, so the order and length of the Run calls matter.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void DamageHealingTheHeartbeatAndDeath()
    {
        var player = Make("Player", null, new Vector3(1, 2, 3));
        var hp = Damage(player);
        hp.healthBarTexture1 = Tex("bar1");
        hp.healthBarTexture2 = Tex("bar2");
        hp.screenTexture1 = Tex("deathScreen");
        hp.gameOverPrefab = Host.Prefab(Make("gameOver"));
        var heart = Make("heart", player);
        heart.AddComponent<AudioSource>().clip = Sound("beat");
        heart.AddComponent<heartBeat>();
        var cam = Make("Main Camera", player);
        var weaponCam = Make("Weapon Camera", player);
        weaponCam.AddComponent<playerweapons>().weapons = new GameObject[0];
        var pack = Make("pack").AddComponent<HealthPack>();
        var pack2 = Make("pack2").AddComponent<HealthPack>();
        // One frame lets the components added above start before any damage arrives.
        Host.Step();

        hp.ApplyDamage(30);
        Host.Step();
        Assert.Contains(Host.Printed, l => l.StartsWith("sound: pain"));
        Assert.Equal(70, hp.hitPoints);
        // After 30 damage the bar1 item must be drawn 70 wide, matching the 70 hit points left.
        Assert.Equal(70, Host.Draws.Single(d => d.text == "bar1").rect.width, 3);
        // A further 50 leaves 20 hit points, and the heart's source is then expected to play on
        // loop.
        hp.ApplyDamage(50);
        Assert.True(heart.audio.isPlaying && heart.audio.loop);
        // Samples the second drawn item over 50 frames. Two or three changes between neighbouring
        // frames means it alternates slowly rather than every frame.
        var bars = Enumerable.Range(0, 50).Select(_ => { Host.Step(); return Host.Draws[1].text; }).ToList();
        Assert.InRange(bars.Zip(bars.Skip(1)).Count(p => p.First != p.Second), 2, 3);

        // Both activations come in the same frame. The pack object is gone only after the next
        // Step, as the Find below checks.
        pack.Activate();
        pack.Activate();
        Assert.Equal(70, hp.hitPoints);
        Assert.False(heart.audio.isPlaying);
        Host.Step();
        Assert.False(GameObject.Find("pack"));
        // From 90 the second pack must stop at 100.
        hp.hitPoints = 90;
        pack2.Activate();
        Assert.Equal(100, hp.hitPoints);

        // Lethal damage spawns the game-over prefab one unit above the player at (1, 2, 3). It
        // also parents the main camera to that prefab and sends the weapon camera far away.
        hp.ApplyDamage(150);
        var gameOver = GameObject.Find("gameOver(Clone)");
        Assert.Equal(new Vector3(1, 3, 3), gameOver.transform.position);
        Assert.Equal(gameOver.transform, cam.transform.parent);
        Assert.Equal(new Vector3(-10000, -10000, -10000), weaponCam.transform.position);
        Host.Step();
        // The weapon script is removed only on the following frame.
        Assert.False(weaponCam.GetComponent<playerweapons>());
        Assert.DoesNotContain("deathScreen", Texts());
        // The death screen is drawn only after about four seconds.
        Host.Run(4.1f);
        Assert.Equal("deathScreen", Texts()[0]);
        Press("RESTART");
        Assert.Equal("startmenu", Application.loadedLevelName);
    }

    /// <summary>
    /// The model's clip lengths are 0.2 s fire, 2 s reload and 1.2 s take-out. The waits in the
    /// weapon tests are built on these values.
    /// </summary>
    static GameObject Gun(GameObject cam, string name)
    {
        var gun = Make(name, cam);
        gun.AddComponent<gunscript>();
        gun.AddComponent<weaponlocking>();
        var model = Make(name + "Model", gun);
        Clips(model, ("Fire", 0.2f), ("Reload", 2f), ("TakeOut", 1.2f));
        model.AddComponent<gunchildanimation>();
        return gun;
    }

    /// <summary>
    /// Reads child 0, so it expects the model made by Gun to be the gun's first child.
    /// </summary>
    static bool Playing(GameObject gun, string clip) => gun.transform.GetChild(0).GetComponent<Animation>().IsPlaying(clip);

    [Fact]
    public void TheSelectedGunFiresReloadsAndSwitchesUnlessLockedOrTakingOut()
    {
        var cam = Make("Weapon Camera");
        var weapons = cam.AddComponent<playerweapons>();
        var mp5 = Gun(cam, "MP5").GetComponent<gunscript>();
        var shotgun = Gun(cam, "Shotgun").GetComponent<gunscript>();
        weapons.weapons = new[] { mp5.gameObject, shotgun.gameObject };
        Host.Step();
        Assert.True(Playing(mp5.gameObject, "TakeOut"));
        // TakeOut plays at speed 2, so its 1.2 s clip lasts 0.6 s.
        Assert.Equal(2, mp5.transform.GetChild(0).GetComponent<Animation>()["TakeOut"].speed);
        Host.Run(0.26f);
        // At 0.26 s the MP5 is still taking out, so pressing 2 starts nothing on the shotgun.
        Host.Tap("2");
        Assert.False(Playing(shotgun.gameObject, "TakeOut"));
        Host.Run(0.4f);
        // By 0.66 s the take-out is over, and pressing 1 starts the MP5's take-out again.
        Host.Tap("1");
        Assert.True(Playing(mp5.gameObject, "TakeOut"));
        Host.Run(0.6f);

        Host.Press("Fire1");
        Host.Run(0.5f);
        Host.Release("Fire1");
        Host.Step();
        // Half a second of holding in the default mode spends one round, taking 30 down to 29.
        Assert.Equal(29, mp5.ammoLeft);
        Assert.Equal(30, shotgun.ammoLeft);
        Host.Tap("Fire1");
        Assert.True(Playing(mp5.gameObject, "Fire"));
        weapons.FullAuto();
        Host.Press("Fire1");
        Host.Run(0.1f);
        Host.Release("Fire1");
        weapons.SemiAuto();
        // From 29, the tap plus a tenth of a second of full-auto fire leave 23.
        Assert.Equal(23, mp5.ammoLeft);

        Host.Tap("Reload");
        // Reloading takes one of 3 clips and refills to 30 rounds. The shotgun's clips stay
        // untouched.
        Assert.Equal((2, 30), (mp5.clips, mp5.ammoLeft));
        Assert.True(Playing(mp5.gameObject, "Reload"));
        Assert.Equal(3, shotgun.clips);

        // While the shotgun is locked, pressing 2 keeps the MP5 selected, so the MP5 fires.
        shotgun.GetComponent<weaponlocking>().isLocked = true;
        Host.Tap("2");
        Host.Tap("Fire1");
        Assert.Equal((29, 30), (mp5.ammoLeft, shotgun.ammoLeft));
        shotgun.GetComponent<weaponlocking>().isLocked = false;
        Host.Tap("2");
        Host.Run(0.6f);
        Host.Tap("Fire1");
        Assert.Equal((29, 29), (mp5.ammoLeft, shotgun.ammoLeft));
    }

    [Fact]
    public void PickupsAmmoBoxesAndTheWeaponLight()
    {
        var cam = Make("Weapon Camera");
        var weapons = cam.AddComponent<playerweapons>();
        var mp5 = Gun(cam, "MP5").GetComponent<gunscript>();
        weapons.weapons = new[] { mp5.gameObject, Gun(cam, "Pistol") };
        var rifle = Gun(cam, "Rifle").GetComponent<gunscript>();
        var pick = Make("pick").AddComponent<PickWeapon>();
        pick.weaponToPick = rifle.gameObject;
        var box = Make("box").AddComponent<AmmoBox>();
        box.weaponToReloadName = "MP5";
        box.clipNbr = 2;
        var lamp = Make("lamp");
        lamp.AddComponent<Light>();
        lamp.AddComponent<weaponLight>();
        // 0.7 s is past the MP5's 0.6 s take-out.
        Host.Run(0.7f);

        pick.Activate();
        // The rifle replaces the pistol in slot 1 and becomes the selected weapon, so the next
        // shot spends rifle ammo.
        Assert.Equal(rifle.gameObject, weapons.weapons[1]);
        Host.Run(0.1f);
        Assert.False(GameObject.Find("pick"));
        Host.Tap("Fire1");
        Assert.Equal((30, 29), (mp5.ammoLeft, rifle.ammoLeft));

        box.Activate();
        box.Activate();
        Host.Step();
        // Two activations in one frame give 5 clips from 3, so the box's 2 clips are added once.
        Assert.Equal(5, mp5.clips);
        Assert.False(GameObject.Find("box"));

        Host.Tap("1");
        // The light is off with weapon 1 and on after 3. It stays on after 1 then 2, which now
        // selects the rifle.
        Assert.False(lamp.light.enabled);
        Host.Tap("3");
        Assert.True(lamp.light.enabled);
        Host.Tap("1");
        Host.Tap("2");
        Assert.True(lamp.light.enabled);
    }
}
