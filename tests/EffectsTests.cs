/*
 * Checks zombie spawn points, dead body removal, several visual effect scripts, the decal limit,
 * the debug ray gizmo and the debug log scripts. Named finds transforms by exact name, so spawned
 * copies are counted by their "zombie(Clone)" name. The spawner tests move the player controller
 * in and out of a trigger and call activateFromTerminal to show that a spawner spawns only one
 * batch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
    static Transform[] Named(string name) =>
        Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.name == name).ToArray();

    [Fact]
    public void ASpawnPointSpawnsItsZombiesOnceAndBodiesDisappearAfter15Seconds()
    {
        var prefab = Host.Prefab(Make("zombie"));
        // Each spawner is a 2 by 2 by 2 trigger at the origin that spawns three copies near (10,
        // 0, 10).
        spawnZombies Spawner(string name)
        {
            var spawner = Box(name, Vector3.zero, new Vector3(2, 2, 2), trigger: true).AddComponent<spawnZombies>();
            spawner.zombieList = new[] { prefab };
            spawner.spawnPos = Make("pos", null, new Vector3(10, 0, 10)).transform;
            spawner.nbr2Spawn = 3;
            return spawner;
        }
        var byTrigger = Spawner("byTrigger");
        Box("floor", new Vector3(0, -1.4f, 0), new Vector3(100, 1, 100));
        // The player starts at x 50, outside the trigger, so the first step must spawn nothing.
        var player = Controller("Player", new Vector3(50, 0, 0));
        Host.Step();
        Assert.Empty(Named("zombie(Clone)"));
        player.transform.position = Vector3.zero;
        Host.Step();
        var spawned = Named("zombie(Clone)").Select(t => t.position).OrderBy(p => p.x).ToArray();
        Assert.Equal(3, spawned.Length);
        Assert.Equal(new Vector3(10, 0, 10), spawned[0]);
        for (int i = 1; i < 3; i++)
        {
            // The first copy lands exactly on spawnPos, and each following copy sits 2 to 4 units
            // further on both x and z.
            Assert.InRange(spawned[i].x - spawned[i - 1].x, 2, 4);
            Assert.InRange(spawned[i].z - spawned[i - 1].z, 2, 4);
        }
        // Neither a terminal call nor entering the trigger again spawns a second batch.
        byTrigger.activateFromTerminal();
        player.transform.position = new Vector3(50, 0, 0);
        Host.Step();
        player.transform.position = Vector3.zero;
        Host.Step();
        Assert.Equal(3, Named("zombie(Clone)").Length);

        Object.Destroy(byTrigger.gameObject);
        var byTerminal = Spawner("byTerminal");
        Host.Step();
        // The new spawner sits where the player stands and is also called from the terminal, yet
        // the total only rises by three, from 3 to 6.
        byTerminal.activateFromTerminal();
        Host.Run(0.5f);
        Assert.Equal(6, Named("zombie(Clone)").Length);

        var body = Make("body").AddComponent<deadBodies>();
        var kept = Make("kept").AddComponent<deadBodies>();
        kept.canDisapear = false;
        // The body is removed between 14.9 s and 15.1 s after it was made; with canDisapear false,
        // kept stays.
        Host.Run(14.9f);
        Assert.True(body);
        Host.Run(0.2f);
        Assert.False(body);
        Assert.True(kept);
    }

    [Fact]
    public void LightsShadowsShellsRaysAndDecals()
    {
        var lamp = Make("lamp");
        lamp.AddComponent<Light>();
        lamp.AddComponent<AmmoLight>();
        var target = Make("target", null, new Vector3(5, 5, 5));
        var shadow = Make("shadow").AddComponent<blobShadow>();
        shadow.objectToFollow = target.transform;
        shadow.offset = new Vector3(0, -1, 0);
        var shell = Make("shell").AddComponent<Shell>();
        shell.xVelocity = 2;
        var ray = Make("ray", null, new Vector3(1, 2, 3)).AddComponent<drawray>();
        var decals = Make("decals").AddComponent<DecalManager>();
        decals.localMax = 2;
        Host.Step();
        for (int i = 0; i < 4; i++) DecalManager.decalArray.Add(Make("decal" + i));
        Host.Run(0.48f);
        // The light is expected at intensity 0 at 0.48 s and at 2 by 0.98 s.
        Assert.Equal(0, lamp.light.intensity, 2);
        Host.Run(0.5f);
        Assert.Equal(2, lamp.light.intensity, 2);
        // The shadow is placed at the target plus its offset: (5, 5, 5) plus (0, -1, 0) is (5, 4,
        // 5).
        Assert.Equal(new Vector3(5, 4, 5), shadow.transform.position);
        Assert.Equal(2, shell.transform.position.z, 1);
        Assert.Equal(4.8f, shell.transform.position.x, 1);

        // With localMax 2, adding four decals leaves two; the two oldest, decal0 and decal1, are
        // destroyed.
        Assert.Equal(2, DecalManager.decalArray.length);
        Assert.False(GameObject.Find("decal0") || GameObject.Find("decal1"));
        decals.localMax = 1;
        // Lowering the limit to 1 and calling newMax trims the next oldest decal, decal2.
        decals.newMax();
        Host.Step();
        Assert.False(GameObject.Find("decal2"));

        Host.DrawGizmos(ray.gameObject);
        // Expects one red ray, 50000 long along z, from the object's position.
        Assert.Equal((new Vector3(1, 2, 3), new Vector3(0, 0, 50000), Color.red), Assert.Single(Host.Rays));
        ray.needsSelection = true;
        // With needsSelection set, only the call that passes the ray's own object draws the ray.
        Host.DrawGizmos(null);
        Assert.Empty(Host.Rays);
        Host.DrawGizmos(ray.gameObject);
        Assert.Single(Host.Rays);
    }

    [Fact]
    public void TheDebugScriptsLogTheirLines()
    {
        var zombie = Make("zombie");
        var compare = Make("compare").AddComponent<testCompareZomb>();
        compare.zombie1 = compare.zombie2 = zombie;
        var ids = Make("ids").AddComponent<testgetid>();
        ids.zombie1 = ids.zombie2 = ids.zombie3 = ids.zombie4 = zombie;
        Make("forward").AddComponent<testForward>();
        Make("empty").AddComponent<NewBehaviourScript>();
        Box("wall", new Vector3(0, 0, 5), Vector3.one).AddComponent<testcollision>();
        var ball = Box("ball", Vector3.zero, Vector3.one).AddComponent<Rigidbody>();
        // The ball's front face starts 4 units from the wall's near face, so at 10 units per
        // second it reaches the wall at about 0.4 s, within the run.
        ball.velocity = new Vector3(0, 0, 10);
        Host.Run(0.5f);
        Assert.Contains("log: C'est les m\uFFFDmes!", Host.Printed);
        Assert.Equal(4, Host.Printed.Count(l => l == "log: id : " + zombie.GetInstanceID()));
        Assert.Single(Host.Printed, "log: haha!");
        // One compare line, four id lines and one haha line make the six, so the other scripts
        // print nothing more.
        Assert.Equal(6, Host.Printed.Count(l => !l.StartsWith("log: StartMenuGUI")));
    }
}
