/*
 * Checks the escape menu, cursor locking, the map screen, the ending hatch, the end menu,
 * subtitles and background music. Input goes through Host.Tap and Press, and the tests read what
 * the GUI drew through Texts and Host.Draws. Pause is read from the FrameListener static flags,
 * which GameTest resets before each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void EscapePausesWithTheMenuAndItsButtonsResumeOrGoToTheStartMenu()
    {
        var esc = Make("escManager").AddComponent<escManager>();
        esc.pauseTexture = Tex("pauseTexture");
        Make("Player").AddComponent<LockCursor>();
        var zombie = Make("zombie").AddComponent<AIZombie>();
        Host.Step();
        Assert.True(Screen.lockCursor);
        Host.Tap("escape");
        // The pause menu draws its texture, then the two buttons, in this order.
        Assert.Equal(new[] { "pauseTexture", "CONTINUE", "MAIN MENU" }, Texts());
        Assert.True(FrameListener.GetPause());
        Assert.False(Screen.lockCursor);
        zombie.MoveTowards(new Vector3(0, 0, 10));
        // While paused, MoveTowards leaves the zombie where it stood.
        Assert.Equal(Vector3.zero, zombie.transform.position);
        Host.Tap("Fire1");
        // Fire1 does not lock the cursor again while the game is paused.
        Assert.False(Screen.lockCursor);
        Press("CONTINUE");
        Assert.False(FrameListener.GetPause());
        Assert.Empty(Texts());
        Host.Tap("escape");
        Press("MAIN MENU");
        Assert.False(FrameListener.GetPause());
        // MAIN MENU clears the pause before loading startmenu.
        Assert.Equal("startmenu", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeDoesNothingWhileTheMapHoldsThePauseAndFire1RelocksTheCursor()
    {
        Make("escManager").AddComponent<escManager>();
        Make("Player").AddComponent<LockCursor>();
        Host.Step();
        Screen.lockCursor = false;
        Host.Tap("Fire1");
        Assert.True(Screen.lockCursor);
        FrameListener.SetPause(true);
        Host.Tap("escape");
        // While the map holds the pause, escape sets no super pause, keeps the pause and draws
        // nothing.
        Assert.False(FrameListener.GetSupraPause());
        Assert.True(FrameListener.GetPause());
        Assert.Empty(Texts());
    }

    [Fact]
    public void ShowPdaShowsTheMapWithBothBlipsAndPauses()
    {
        var player = Make("Player", null, new Vector3(100, 130, 50));
        var pda = player.AddComponent<PdaLook>();
        pda.pdaTexture1 = Tex("pdaTexture1");
        pda.pdaTexture2 = Tex("pdaTexture2");
        pda.blipPlayer = Tex("blipPlayer");
        pda.blipObjective = Tex("blipObjective");
        pda.objectiveTransform = Make("objectiveBlip", null, new Vector3(200, 130, 100)).transform;
        Host.Tap("ShowPda");
        Assert.Equal(new[] { "pdaTexture1", "blipPlayer", "blipObjective" }, Texts());
        // Draws[1] is the player blip; at height 130 it sits at (140, 515).
        Assert.Equal(new Rect(140, 515, 20, 20), Host.Draws[1].rect);
        Assert.True(FrameListener.GetPause());
        Host.Tap("ShowPda");
        Assert.Empty(Texts());
        Assert.False(FrameListener.GetPause());

        player.transform.position = new Vector3(100, 20, 50);
        Host.Run(1f);
        Host.Tap("ShowPda");
        Assert.Equal("pdaTexture2", Host.Draws[0].text);
        // At height 20 the map switches to the second texture, and the player blip moves to y 365.
        Assert.Equal(365, Host.Draws[1].rect.y);
    }

    [Fact]
    public void TheHatchEndsTheGameOnlyWithTheDataAndTheEndMenuTellsWhichEnd()
    {
        var gs = GeneralScripts();
        var hatch = Make("hatch").AddComponent<EntryHatch>();
        Host.Step();
        hatch.Activate();
        Host.Step();
        // The hatch refuses while dataExtracted is false.
        Assert.Equal("I need to get the research data first.", Subtitle());
        gs.GetComponent<ElectricalState>().dataExtracted = true;
        hatch.Activate();
        Host.Step();
        Assert.Equal("end", Application.loadedLevelName);

        var end = Make("end").AddComponent<EndMenu>();
        end.backdrop1 = Tex("backdrop1");
        end.backdrop2 = Tex("backdrop2");
        Host.Step();
        // With the data extracted, the end menu submits the good end stat and draws backdrop1
        // first.
        Assert.Contains("external: kongregate.stats.submit(GoodEnd, 1)", Host.Printed);
        Assert.Equal("backdrop1", Texts()[0]);
        FrameListener.setAutoDest(false);
        Object.Destroy(end.gameObject);
        end = Make("end").AddComponent<EndMenu>();
        end.backdrop2 = Tex("backdrop2");
        Host.Step();
        // After setAutoDest(false), a new end menu submits the bad end stat and draws backdrop2.
        Assert.Contains("external: kongregate.stats.submit(BadEnd, 1)", Host.Printed);
        Assert.Equal("backdrop2", Texts()[0]);
        // Its button has empty text, and clicking it loads startmenu.
        Press("");
        Assert.Equal("startmenu", Application.loadedLevelName);
    }

    [Fact]
    public void SubtitlesShowUntilTheirWholeSecondAndMusicSwitchesClips()
    {
        var subs = GeneralScripts().GetComponent<subtitles>();
        subs.textSound = Sound("text");
        Host.Run(10.7f);
        subs.DisplayText("hello", 5);
        Host.Run(4.2f);
        // The subtitle starts at 10.7 s with a 5 s duration, yet it is gone by 15.1 s rather than
        // 15.7 s: it ends at the whole second.
        Assert.Equal("hello", Subtitle());
        Host.Run(0.2f);
        Assert.Null(Subtitle());
        subs.DisplayText("one", 5);
        Host.Step();
        subs.DisplayText("two", 5);
        Host.Step();
        Assert.Equal("two", Subtitle());
        // A second text replaces the first, and the text sound plays only once across both.
        Assert.Single(Host.Printed, l => l.StartsWith("sound: text"));

        var player = Make("music");
        var source = player.AddComponent<AudioSource>();
        var music = player.AddComponent<BgMusic>();
        music.musique1 = Sound("musique1", 60);
        music.musique2 = Sound("musique2", 60);
        music.changeMusic(2);
        Assert.Equal("musique2", source.clip.name);
        Assert.True(source.loop && source.isPlaying);
        music.changeMusic(1);
        Assert.Equal("musique1", source.clip.name);
        Host.Run(70f);
        // With loop set, the 60 s clip is still playing after 70 s.
        Assert.True(source.isPlaying);
    }
}
