/*
 * Checks usable items, door motion and the scripts that decide whether a door opens. Subtitle
 * returns the text of the last box drawn, so each message check reads the most recent message.
 * Door<T> puts an OpenDoor and the deciding component on one object, and the assertions read that
 * OpenDoor's opening flag. ElectricalState on the GeneralScripts object holds the power and data
 * flags that the door scripts read.
 */
using UnityEngine;
using Xunit;

public class DoorTests : GameTest
{
    [Fact]
    public void AimingAtAUsableItemShowsTheCrosshairAndItsDescriptionAndEActivatesIt()
    {
        var items = Make("Main Camera").AddComponent<usableItems>();
        items.crosshairTexture = Tex("crosshair");
        // Layer 10 is what the aiming check below responds to; moving the item to layer 0 hides
        // it.
        var item = Box("switch", new Vector3(0, 0, 5), Vector3.one, layer: 10);
        item.AddComponent<usableItemsDesc>().description = "Switch";
        item.AddComponent<testbuttonactivation>();
        Host.Step();
        // Aiming at the item draws the crosshair box and then the description box, in that order.
        Assert.Equal(new[] { "crosshair", "Switch" }, Texts("box"));
        Host.Tap("e");
        Assert.Contains("log: Activated!", Host.Printed);

        // On layer 0 the item draws nothing, and e does not activate it.
        item.layer = 0;
        Host.Run(0.3f);
        Host.Tap("e");
        Assert.Empty(Texts("box"));
        item.layer = 10;
        // At z 11 the item is past reach, even back on layer 10.
        item.transform.position = new Vector3(0, 0, 11);
        Host.Tap("e");
        Assert.Empty(Texts("box"));
        // Only the first tap activated the item.
        Assert.Single(Host.Printed, l => l == "log: Activated!");
    }

    [Fact]
    public void ADoorRisesInASecondReversesMidWayAndSlidingDoorsMoveAlongZ()
    {
        var door = Make("door").AddComponent<OpenDoor>();
        var raised = Make("raised").AddComponent<OpenDoor>();
        // An already opened door starts at y 10 after the first step.
        raised.alreadyOpened = true;
        var slide = Make("slide").AddComponent<OpenDoorSlideLeft>();
        var right = Make("right").AddComponent<OpenDoorSlideRight>();
        Host.Step();
        Assert.Equal(10, raised.transform.position.y);
        Assert.True(raised.isOpened());
        door.Open();
        slide.Open();
        right.Open();
        Host.Run(0.5f);
        // The door rises 10 units in 1 s, so it is at y 5 after 0.5 s. isOpened stays false until
        // the rise is complete.
        Assert.Equal(5, door.transform.position.y, 1);
        Assert.False(door.isOpened());
        door.Open();
        Host.Run(0.3f);
        // Open mid-way reverses the door at the same speed: 5 minus 0.3 s times 10 is 2.
        Assert.Equal(2, door.transform.position.y, 1);
        door.Open();
        Host.Run(1f);
        Assert.Equal(10, door.transform.position.y);
        Assert.True(door.isOpened());
        Assert.True(slide.isOpened() && right.isOpened());
        Assert.InRange(slide.transform.position.z, 10, 10.3f);
        door.Open();
        Host.Run(0.5f);
        // Closing from the top, isOpened is still true half-way down and turns false once the door
        // is back at y 0.
        Assert.True(door.isOpened());
        Host.Run(0.6f);
        Assert.False(door.isOpened());
        Assert.Equal(0, door.transform.position.y);
    }

    /// <summary>
    /// Puts the OpenDoor next to the deciding component, on the same object that the assertions
    /// inspect.
    /// </summary>
    static T Door<T>(string name) where T : Component
    {
        var go = Make(name);
        go.AddComponent<OpenDoor>();
        return go.AddComponent<T>();
    }

    [Fact]
    public void EachDoorOpensOnlyOnItsOwnCondition()
    {
        var state = GeneralScripts().GetComponent<ElectricalState>();
        var corridor = Door<DoorFirstCorridor>("corridor");
        var elevator = Door<DoorElevator>("elevator");
        var security = Door<DoorSecurity>("security");
        var server = Door<DoorServer>("server");
        var player = Controller("Player", Vector3.zero);
        player.tag = "Player";
        var outside = Make("outside").AddComponent<externalDoorActivation>();
        Host.Step();

        corridor.Activate();
        elevator.Activate();
        security.Activate();
        Host.Step();
        // Three activations leave the security message as the last box drawn. The corridor and
        // elevator doors open, and the security door does not.
        Assert.Equal("This door is opened by the code-pad on the left.", Subtitle());
        Assert.True(corridor.GetComponent<OpenDoor>().opening);
        Assert.True(elevator.GetComponent<OpenDoor>().opening);
        Assert.False(security.GetComponent<OpenDoor>().opening);
        // With the power off the corridor shows the no-power message. Its opening flag is still
        // true from the earlier activation.
        state.doors = false;
        corridor.Activate();
        Host.Step();
        Assert.Equal("There is no electricity, I need to restore the power to open the doors.", Subtitle());
        Assert.True(corridor.GetComponent<OpenDoor>().opening);

        server.Activate();
        Host.Step();
        // The server door refuses to open until the player has passed its unlock trigger.
        Assert.Equal("The door is closed on this side\n I need to find another way to the server room.", Subtitle());
        Assert.False(server.GetComponent<OpenDoor>().opening);
        // The Player already stands in the trigger on its first frame, as at a level's start.
        var unlock = Box("unlock", Vector3.zero, new Vector3(2, 2, 2), trigger: true).AddComponent<ColliderDoorServer>();
        unlock.serverDoor = server.gameObject;
        Host.Step();
        server.Activate();
        Assert.True(server.GetComponent<OpenDoor>().opening);
        // Unlocking the server door also moves the objective blip to a fixed point.
        Assert.Equal(new Vector3(387.2882f, 113.7284f, 240.7848f), GameObject.Find("objectiveBlip").transform.position);

        outside.Activate();
        Host.Step();
        // Activating the external door loads level1.
        Assert.Equal("level1", Application.loadedLevelName);
    }

    [Fact]
    public void OpeningTheSecurityDoorCutsThePowerWithAFlicker()
    {
        var state = GeneralScripts().GetComponent<ElectricalState>();
        var sas = Door<DoorSasInt>("DoorSasIntPar");
        Host.Step();
        sas.Activate();
        int flips = 0;
        var last = RenderSettings.ambientLight;
        bool shown = false;
        // Counts the frames whose ambient colour differs from the previous frame's, and notes
        // whether the power-out message appears at any point.
        for (int i = 0; i < 700; i++)
        {
            Host.Step();
            if (!RenderSettings.ambientLight.Equals(last)) flips++;
            last = RenderSettings.ambientLight;
            shown |= Subtitle()?.StartsWith("Ho great... Just what I need, the power is out.") == true;
        }
        Assert.False(state.doors);
        Assert.True(shown);
        // The flicker is exactly eight colour changes, and the light ends black with the message
        // already gone.
        Assert.Equal(8, flips);
        Assert.Equal(Color.black, RenderSettings.ambientLight);
        Assert.Null(Subtitle());
        sas.Activate();
        Host.Step();
        Assert.Equal("There is no electricity, I need to restore the power.", Subtitle());
        // Once locked is set, the locked message shows instead of the no-power one, although the
        // power is still out.
        sas.locked = true;
        sas.Activate();
        Host.Step();
        Assert.Equal("This door is locked. I need to find the central server to unlock it.", Subtitle());
    }

    [Fact]
    public void TheAirlockShutsTheFirstDoorThenOpensTheSecondOnce()
    {
        GeneralScripts();
        var door1 = Make("door1").AddComponent<OpenDoor>();
        door1.alreadyOpened = true;
        var door2 = Make("door2").AddComponent<OpenDoor>();
        var button = Make("button").AddComponent<buttonSasActivation>();
        button.thingToActivate1 = door1.gameObject;
        button.thingToActivate2 = door2.gameObject;
        Host.Step();
        button.Activate();
        // The second press, 0.5 s in, changes nothing: door1 is still closing and still counts as
        // opened.
        Host.Run(0.5f);
        button.Activate();
        Assert.True(door1.opening == false && door1.isOpened());
        Host.Run(1f);
        Assert.False(door1.isOpened());
        // Only after door1 has fully closed does door2 start opening.
        Assert.True(door2.opening);
        Host.Run(1.2f);
        Assert.True(door2.isOpened());
        button.Activate();
        Host.Step();
        // A press after the sequence has finished shows this message and leaves door2 as it was.
        Assert.Equal("This switch didn't work anymore", Subtitle());
        Assert.True(door2.opening);
    }
}
