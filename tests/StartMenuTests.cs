/*
 * Start menu tests. Menu registers the startmenu builder with Host, loads that level and runs one
 * frame, and each test then waits out the intro and presses labelled buttons. Without a save, NEW
 * GAME goes through two pages to level1. With savedGame set to 1, the menu adds CONTINUE and asks
 * for confirmation before NEW GAME. The branch tests cover the two logos, help, credits and the
 * links these open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartMenuTests : GameTest
{
    /// <summary>The start's own "startmenu" level, loaded as the start loads it.</summary>
    internal static void Menu()
    {
        Host.RegisterLevel("startmenu", StartMenuLevel.Build);
        Application.LoadLevel("startmenu");
        Host.Step();
    }

    [Fact]
    public void NewGameWithoutSaveGoesThroughTheIntroPagesAndLoadsLevel1()
    {
        Menu();
        // Ten seconds get past the logos, so the menu buttons are drawn.
        Host.Run(10);
        Assert.Equal(new[] { "NEW GAME", "HELP", "CREDITS" }, Texts("button"));
        Assert.Equal(new Rect(100, 20, 600, 100), Assert.Single(Host.Draws, d => d.kind == "label").rect);
        Press("NEW GAME");
        Assert.Equal(new[] { "backdropHelp", "NEXT" }, Texts());
        Press("NEXT");
        Assert.Equal(new[] { "mailTexture", "NEXT" }, Texts());
        Press("NEXT");
        Assert.Equal("level1", Application.loadedLevelName);
        // Level1 is loaded with savedGame 0. The savegames object comes along, and the StartMenu
        // object is gone.
        Assert.Equal(0, PlayerPrefs.GetInt("savedGame"));
        Assert.True(GameObject.Find("savegames"));
        Assert.False(GameObject.Find("StartMenu"));
    }

    [Fact]
    public void WithASaveTheMenuShowsContinueAndNewGameAsksToConfirm()
    {
        PlayerPrefs.SetInt("savedGame", 1);
        Menu();
        Host.Run(10);
        Assert.Equal(new[] { "CONTINUE", "NEW GAME", "HELP", "CREDITS" }, Texts("button"));
        Press("NEW GAME");
        Assert.Contains("You will lose all your saved data\nAre you sure?", Texts("box"));
        // CANCEL returns to the menu with CONTINUE still shown; OK goes on to the intro pages.
        Press("CANCEL");
        Assert.Contains("CONTINUE", Texts("button"));
        Press("NEW GAME");
        Press("OK");
        Assert.Equal(new[] { "backdropHelp", "NEXT" }, Texts());
    }

    [Fact]
    public void ContinueLoadsLevel1()
    {
        PlayerPrefs.SetInt("savedGame", 1);
        Menu();
        Host.Run(10);
        Press("CONTINUE");
        Assert.Equal("level1", Application.loadedLevelName);
    }
}

public class StartMenuBranchTests : GameTest
{
    [Fact]
    public void HelpCreditsAndTheirLinks()
    {
        StartMenuTests.Menu();
        Host.Run(1f);
        Assert.Equal(new[] { "LogoText" }, Texts("texture"));
        Host.Run(2f);
        Assert.Equal(new[] { "LogoText2" }, Texts("texture"));
        // A click during the second logo prints a url line, which is how the test sees the link
        // being opened.
        Host.Click(300, 300);
        Host.Step();
        Assert.Contains("url: http://sponsor.example/redirect.php", Host.Printed);
        Host.Run(7f);
        Press("HELP");
        Assert.Equal("BACK", Assert.Single(Texts("button")));
        Press("BACK");
        Press("CREDITS");
        // The two unlabelled credits buttons each print one url line, in button order.
        Press("", 0);
        Press("", 1);
        Assert.Equal(new[] { "url: http://www.composer-page.example/", "url: http://www.studio-site.example/" },
            Host.Printed.Where(l => l.StartsWith("url: http://www.")));
        Press("BACK");
        Assert.Contains("HELP", Texts("button"));
    }
}
