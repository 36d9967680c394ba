/*
 * Checks the rocket launcher, the bomb and the two zombie AIs against simulated time. Each test
 * builds its objects with the GameTest helpers and advances the engine with Host.Step or Host.Run.
 * It then asserts on object counts, positions, velocities, hit points, playing clips and printed
 * log lines. Player gives a tagged controller a known 1000 hit points, so damage reads as a plain
 * difference. Zombie builds either AI type on the same body, model and clip set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
    /// <summary>
    /// Counts the live objects of type T, so a destroyed rocket drops out of the count.
    /// </summary>
    static int Count<T>() => Object.FindObjectsOfType(typeof(T)).Length;

    static PlayerDamage Player(Vector3 position)
    {
        var player = Controller("Player", position);
        player.tag = "Player";
        var hp = Damage(player);
        // Both values are set, so each test starts at full health from a fixed 1000; for example,
        // a 50 point hit reads as 950.
        hp.hitPoints = hp.maxHitPoints = 1000;
        return hp;
    }

    [Fact]
    public void TheLauncherFiresRocketsThatExplodeOnWallsOrTimeOut()
    {
        var player = Player(Vector3.zero);
        var weapons = Make("weapons", player.gameObject).AddComponent<PlayerWeapons>();
        var launcher = Make("launcher", weapons.gameObject).AddComponent<RocketLauncher>();
        // Two rounds let each of the two presses below fire once, and leave ammoCount at 0 after
        // the second.
        launcher.ammoCount = 2;
        var rocket = Host.Prefab(Make("rocket"));
        // The small box collider is what lets the rocket hit the wall; the blast template is what
        // the explosion check below finds as "blast(Clone)".
        rocket.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        rocket.AddComponent<Rocket>().explosion = Host.Prefab(Make("blast"));
        launcher.projectile = rocket.rigidbody;
        // The wall is centred at z 10 and is 1 deep, so its near face is at z 9.5, where the blast
        // is expected.
        Box("wall", new Vector3(0, 0, 10), new Vector3(4, 4, 1));
        Host.Step();

        Host.Press("Fire1");
        Host.Run(0.3f);
        Host.Release("Fire1");
        Assert.Equal(1, Count<Rocket>());
        // At 20 units per second the rocket covers the 9.5 units to the wall in about 0.48 s,
        // which falls inside the 0.7 s run by the next check.
        Assert.Equal(new Vector3(0, 0, 20), Object.FindObjectsOfType(typeof(Rocket)).Cast<Rocket>().Single().rigidbody.velocity);
        Host.Run(0.4f);
        Assert.Equal(0, Count<Rocket>());
        var blast = GameObject.Find("blast(Clone)").transform;
        Assert.Equal(9.5f, blast.position.z, 3);
        // The blast's up axis points along -z, back from the wall face towards the shooter.
        Assert.Equal(-1, (blast.rotation * Vector3.up).z, 3);

        // Turned away from the wall, the second rocket hits nothing and must time out: it is still
        // present after 1 s and gone 2.1 s later.
        player.transform.Rotate(0, 180, 0);
        Host.Press("Fire1");
        Host.Run(1f);
        Host.Release("Fire1");
        Assert.Equal(1, Count<Rocket>());
        Assert.Equal(0, launcher.ammoCount);
        Host.Run(2.1f);
        Assert.Equal(0, Count<Rocket>());
    }

    [Fact]
    public void TheBombPushesAndDamagesBodiesInItsRadiusThenGoes()
    {
        // With the bomb at the origin, the body 3 units away must lose 50 points and move along
        // +x, while the one 10 units away stays untouched.
        var near = Player(new Vector3(3, 0, 0));
        near.gameObject.AddComponent<Rigidbody>();
        var far = Player(new Vector3(10, 0, 0));
        far.gameObject.AddComponent<Rigidbody>();
        var bomb = Make("bomb").AddComponent<Bomb>();
        Host.Step();
        Assert.Equal(950, near.hitPoints);
        Assert.True(near.rigidbody.velocity.x > 0);
        Assert.Equal(1000, far.hitPoints);
        Assert.Equal(Vector3.zero, far.rigidbody.velocity);
        Host.Run(0.9f);
        // The bomb still exists about 0.9 s after exploding and is gone by about 1.1 s.
        Assert.True(bomb);
        Host.Run(0.2f);
        Assert.False(bomb);
    }

    /// <summary>
    /// Builds one zombie for either AI type. T is filled in at run time, so its childModel and
    /// foundSound fields are set by name through reflection. If T has no public field of that name,
    /// GetField returns null and SetValue throws.
    /// </summary>
    static GameObject Zombie<T>(Vector3 position, params string[] clips) where T : MonoBehaviour
    {
        var zombie = Make("zombie", null, position);
        zombie.layer = 18;
        var ai = zombie.AddComponent<T>();
        var model = Make("model", zombie);
        // Every clip lasts 1 s except attack1, which lasts 1.2 s; the damage check below counts
        // attacks by that length.
        Clips(model, clips.Select(c => (c, c == "attack1" ? 1.2f : 1f)).ToArray());
        var anim = zombie.AddComponent<AIAnimationZombie>();
        anim.childModel = model;
        typeof(T).GetField("childModel").SetValue(ai, model);
        typeof(T).GetField("foundSound").SetValue(ai, Sound("found"));
        zombie.AddComponent<ZombieHit>();
        return zombie;
    }

    static readonly string[] ZombieClips = { "idle1", "idle2", "idle3", "run1", "run2", "attack1" };

    [Fact]
    public void AZombieRunsAtThePlayerItSeesAndAttacksOncePerClip()
    {
        var player = Player(new Vector3(0, 0, 20));
        var zombie = Zombie<AIZombie>(Vector3.zero, ZombieClips);
        var model = zombie.transform.GetChild(0).GetComponent<Animation>();
        Host.Run(2f);
        Assert.True(model.IsPlaying("run1"));
        // Starting 20 units from the player, the zombie is expected to be running and 5 to 7 units
        // along after 2 s.
        Assert.InRange(zombie.transform.position.z, 5, 7);
        Host.Run(4f);
        // It stops near z 15, short of the player at z 20.
        Assert.InRange(zombie.transform.position.z, 14.9f, 15.1f);
        float before = player.hitPoints;
        Host.Run(12f);
        // 12 s holds ten 1.2 s attack clips, so a loss of 45 to 50 points matches one hit per
        // clip.
        Assert.InRange(before - player.hitPoints, 45, 50);
        // The found sound plays once, even though the zombie sees the player on many frames.
        Assert.Single(Host.Printed, l => l.StartsWith("sound: found"));

        FrameListener.SetPause(true);
        before = player.hitPoints;
        Host.Run(3f);
        Assert.Equal(before, player.hitPoints);
        FrameListener.SetPause(false);

        player.transform.position = new Vector3(0, 0, 40);
        // The wall spans z 29.5 to 30.5 and lies between the zombie and the player's new place.
        Box("wall", new Vector3(0, 0, 30), new Vector3(10, 10, 1));
        Host.Run(4f);
        Assert.True(model.IsPlaying("run1"));
        Host.Run(1.5f);
        Assert.True(model.IsPlaying("idle1"));
        // After losing sight of the player, the zombie is expected to run on for a while and then
        // idle between z 19 and 20.
        Assert.InRange(zombie.transform.position.z, 19, 20);
    }

    [Fact]
    public void APatrolZombieWalksItsWayPointsAttacksAndSearches()
    {
        // The farthest way point is built first, so only the closest one found can start the patrol at A.
        var c = Make("C", null, new Vector3(10, 0, 20)).AddComponent<AutoWayPoint>();
        var b = Make("B", null, new Vector3(0, 0, 20)).AddComponent<AutoWayPoint>();
        var a = Make("A", null, new Vector3(0, 0, 10)).AddComponent<AutoWayPoint>();
        a.connected = new[] { b };
        b.connected = new[] { a, c };
        c.connected = new[] { b };
        var player = Player(new Vector3(200, 0, 200));
        var zombie = Zombie<AIZombieOld28022011>(Vector3.zero, ZombieClips);
        // The zombie gets a second Animation of its own, with idle, walk, run and shoot clips,
        // apart from the model's clips; the assertions read this one.
        zombie.AddComponent<AIAnimation>();
        var body = Clips(zombie, ("idle", 1f), ("walk", 1f), ("run", 1f), ("shoot", 1f));
        var visits = "";
        // Over 600 steps, visits gains a way point's name each time the zombie comes within 2
        // units of it, skipping repeats in a row, so the string records the patrol order.
        for (int i = 0; i < 600; i++)
        {
            Host.Step();
            foreach (var w in new[] { a, b, c })
                if (Vector3.Distance(w.transform.position, zombie.transform.position) < 2 && !visits.EndsWith(w.name)) visits += w.name;
        }
        Assert.StartsWith("ABC", visits);
        Assert.True(body.IsPlaying("run"));

        // The player is placed 4 units ahead, close enough to be attacked, and no error or
        // exception line may be printed.
        player.transform.position = zombie.transform.position + new Vector3(0, 0, 4);
        Host.Run(3f);
        Assert.DoesNotContain(Host.Printed, l => l.StartsWith("error") || l.StartsWith("exception"));
        Assert.True(player.hitPoints < 1000);
        var seen = player.transform.position;
        player.transform.position = new Vector3(200, 0, 200);
        Host.Run(3f);
        Assert.True(body.IsPlaying("idle"));
        // The zombie must end within 0.6 units, on the ground plane, of where it last saw the
        // player, and idle there before running again later.
        Assert.True(Vector3.Distance(zombie.transform.position, new Vector3(seen.x, 0, seen.z)) < 0.6f);
        Host.Run(18f);
        Assert.True(body.IsPlaying("run"));
    }
}
