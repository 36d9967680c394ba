/*
 * Checks the armory code pad and the elevator. Pad sets the user name, builds a pad with its
 * armory door, opens it and returns it. Keys turns digits into clicks on the pad's blank-labelled
 * buttons, and Screen reads the first label drawn, or an empty string if none was drawn. The
 * elevator tests check that the cab trigger parents the player and that the doors open and close
 * around each trip.
 */
using UnityEngine;
using Xunit;

public class PadElevatorTests : GameTest
{
    static codePadArmory Pad(string user)
    {
        Make("KongregateAPI").AddComponent<KongregateAPI>().username = user;
        var pad = Make("pad").AddComponent<codePadArmory>();
        pad.padTexture = Tex("padTexture");
        pad.thingToActivate1 = Make("armoryDoor").AddComponent<OpenDoor>().gameObject;
        Host.Step();
        pad.Activate();
        Host.Step();
        return pad;
    }

    static void Keys(string keys)
    {
        // Each character becomes the index of its button among the blank-labelled buttons, which
        // run 789, 456, 123, *0#. For example, '0' is index 10 and '#' is 11. A character outside
        // that set gives -1, and ElementAt throws.
        foreach (var k in keys) Press(" ", "789456123*0#".IndexOf(k));
    }

    static string Screen() => Texts("label") is { Length: > 0 } l ? l[0] : "";

    [Fact]
    public void TheRightCodeOpensTheArmoryAfterTheTimerAndSubmitsTheStat()
    {
        var pad = Pad("player1");
        Assert.True(FrameListener.GetPause());
        Assert.Equal("padTexture", Texts("texture")[0]);
        Keys("012");
        Assert.Equal("012", Screen());
        Keys("3#");
        // 0123 followed by # is the accepted code: it shows Opening... and submits the stat at
        // once, but the door opens only after the 2 s timer.
        Assert.Equal("Opening...", Screen());
        Assert.Contains("external: kongregate.stats.submit(SecurityRoomOpened, 1)", Host.Printed);
        Assert.False(pad.thingToActivate1.GetComponent<OpenDoor>().opening);
        Host.Run(2f);
        Assert.True(pad.thingToActivate1.GetComponent<OpenDoor>().opening);
        Assert.False(FrameListener.GetPause());
        Assert.Empty(Texts());
    }

    [Fact]
    public void AWrongOrTooLongCodeShowsAnErrorAndStarClearsAndCloses()
    {
        Pad("testaccount");
        Keys("99#");
        Assert.Equal("ERROR!", Screen());
        Keys("1234567890123456");
        // A sixteen-digit entry shows the same error as a wrong code.
        Assert.Equal("ERROR!", Screen());
        Keys("0123#");
        // With the user testaccount, even the right code submits no stat.
        Assert.DoesNotContain(Host.Printed, l => l.StartsWith("external:"));
        Host.Run(2f);
        var pad = Pad("p");
        Keys("12*");
        Assert.False(FrameListener.GetPause());
        Assert.Empty(Texts());
        pad.Activate();
        Host.Step();
        // Star closes the pad and unpauses, and on reopening the screen is empty, so the digits
        // typed earlier were cleared.
        Assert.Equal("", Screen());
    }

    [Fact]
    public void TheElevatorShutsADoorTravelsOpensTheOtherAndCarriesThePlayer()
    {
        var cab = Box("cab", Vector3.zero, new Vector3(4, 4, 4), trigger: true);
        var lift = cab.AddComponent<UpAndDown>();
        var down = Make("down").AddComponent<OpenDoor>();
        down.alreadyOpened = true;
        var up = Make("up", null, new Vector3(0, 10, 0)).AddComponent<OpenDoor>();
        lift.doorDown = down.gameObject;
        lift.doorUp = up.gameObject;
        var button = Make("button").AddComponent<buttonelevator>();
        button.targetElev = cab;
        var player = Controller("Player", Vector3.zero);
        Host.Step();
        // The player starts inside the cab trigger, so the first step parents it to the cab.
        Assert.Equal(cab.transform, player.transform.parent);
        button.Activate();
        Host.Run(0.9f);
        // At 0.9 s the cab is still at the bottom while the lower door shuts.
        Assert.InRange(cab.transform.position.y, -0.3f, 0);
        Host.Run(1.2f);
        Assert.InRange(cab.transform.position.y, 10, 10.3f);
        // By 2.1 s the cab and the parented player are at y 10, and the upper door is opening.
        Assert.InRange(player.transform.position.y, 10, 10.3f);
        Assert.True(up.opening);
        Host.Run(1.2f);
        button.Activate();
        Host.Run(0.5f);
        // 0.5 s after the second press the cab is still at the top; it is back at the bottom 2 s
        // later, with the lower door opening.
        Assert.InRange(cab.transform.position.y, 10, 10.3f);
        Host.Run(2f);
        Assert.InRange(cab.transform.position.y, -0.3f, 0);
        Assert.True(down.opening);
        player.transform.position = new Vector3(20, 0, 0);
        Host.Step();
        // Leaving the trigger removes the parent.
        Assert.Null(player.transform.parent);
    }

    [Fact]
    public void TheElevatorColliderParentsThePlayerOnce()
    {
        var floor = Box("floor", Vector3.zero, new Vector3(4, 4, 4), trigger: true);
        var collider = floor.AddComponent<ColliderElevator>();
        var player = Controller("Player", Vector3.zero);
        Host.Step();
        Assert.Equal(floor.transform, player.transform.parent);
        Assert.True(collider.playerOnit);
        player.transform.parent = null;
        // Entering again while playerOnit is still true does not re-parent the player, so the
        // player is parented only once.
        collider.OnTriggerEnter(player.GetComponent<Collider>());
        Assert.Null(player.transform.parent);
        player.transform.position = new Vector3(20, 0, 0);
        Host.Step();
        // Leaving the trigger clears playerOnit.
        Assert.False(collider.playerOnit);
    }
}
