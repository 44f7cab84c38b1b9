/*
 * Drives the opening scenes through Host.Start and typed Host.Run commands ("wait s", "tap x y",
 * "key Escape"), then checks the loaded scene, objects found by name or tag, and the lines written
 * to Engine.log. Every test restarts a scene and moves simulated time forward with waits, so each
 * assertion is tied to a moment: a tap before an element opens is expected to do nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// The start's jobs, through the host's scenes and typed commands.
public class StartTests
{
    /// <summary>
    /// True if the clip played at any point in the log; it says nothing about how often or when.
    /// </summary>
    static bool Heard(string clip) { return Engine.log.Contains("sound Sound/" + clip); }

    [Fact]
    public void LogoPlaysItsSoundsAndLoadsTheTitle()
    {
        Host.Start("Logo");
        Host.Run("wait 3.5");
        // At 3.5 s the AudioSources on "y" and "yz" hold these clips; one second later the Loading
        // scene is up.
        Assert.Equal("Sound/Logo/DropDown", GameObject.Find("y").GetComponent<AudioSource>().clip.name);
        Assert.Equal("Sound/Logo/YinZhang", GameObject.Find("yz").GetComponent<AudioSource>().clip.name);
        Host.Run("wait 1");
        Assert.Equal("Loading", Application.loadedLevelName);
        // Substring(17) strips the 17-character prefix "sound Sound/Logo/" ("sound " 6 + "Sound/"
        // 6 + "Logo/" 5), leaving the clip names in play order, DropDown four times.
        Assert.Equal(new[] { "appear", "2Jump", "DropDown", "DropDown", "DropDown", "DropDown", "YinZhang", "2baby" },
            Engine.log.Where(l => l.StartsWith("sound Sound/Logo/")).Select(l => l.Substring(17)).ToArray());
    }

    [Fact]
    public void TitleButtonOpensAt4_1sAndGoesToSelectThroughTheWipe()
    {
        Host.Start("Loading");
        GameObject button = GameObject.Find("BtnObject");
        Host.Run("wait 4");
        // At 4 s the button is not yet open, so this tap plays no sound and leaves the scale at
        // one; TextObject's y is compared to one decimal place.
        Host.Run("tap 0 -250");
        Assert.False(Heard("TY_title_003"));
        Assert.Equal(150f, GameObject.Find("TextObject").transform.position.y, 1);
        Assert.Equal(Vector3.one, button.transform.localScale);
        // At 4.2 s the same tap counts: within a second the title sound plays and the button
        // shrinks to x scale 0.
        Host.Run("wait 0.2");
        Host.Run("tap 0 -250");
        Host.Run("wait 1");
        Assert.True(Heard("TY_title_003"));
        Assert.Equal(0f, button.transform.localScale.x);
        // The "levelanim" tagged wipe outlives the scene change into Select and is gone three
        // seconds later.
        Host.Run("wait 2");
        Assert.Equal("Select", Application.loadedLevelName);
        Assert.NotNull(GameObject.FindGameObjectWithTag("levelanim"));
        Host.Run("wait 3");
        Assert.Null(GameObject.FindGameObjectWithTag("levelanim"));
    }

    [Fact]
    public void LoadingHandsItsLevelCallToTheWipe()
    {
        Host.Start("Loading");
        Host.Run("wait 0.1");
        // Level 1 is Select in Configuration's numbering, so a direct call ends in the same scene
        // as a button tap.
        global::Loading.Single.GotoSceneLevel(1);
        Host.Run("wait 2");
        Assert.Equal("Select", Application.loadedLevelName);
    }

    [Fact]
    public void SelectIconsOpenAfter3sAndOneTapStartsOneWipe()
    {
        Host.Start("Select");
        // Before 3 s this tap starts no wipe; after it, a second tap on the other icon at 110 is
        // ignored, and the first icon's target, Trash, loads.
        Host.Run("tap -110 0");
        Host.Run("wait 3");
        Assert.Null(GameObject.FindGameObjectWithTag("levelanim"));
        Host.Run("tap -110 0");
        Host.Run("tap 110 0");
        Assert.Single(GameObject.FindGameObjectsWithTag("levelanim"));
        Host.Run("wait 2");
        Assert.Equal("Trash", Application.loadedLevelName);
    }

    [Fact]
    public void BackOnTheTitleShowsTheQuitPanelNoClosesItYesQuits()
    {
        Host.Start("Loading");
        Host.Run("wait 4.5");
        // (-452, 324) is where every test taps for back; on the title it opens the quit panel.
        Host.Run("tap -452 324");
        Assert.True(HG_GameQuit.IsGameQuit());
        // With the panel open, the title button plays nothing even after its 4.1 s opening time.
        Host.Run("tap 0 -250");
        Host.Run("wait 1.5");
        Assert.False(Heard("TY_title_003"));
        // (120, -100) closes the panel and (-120, -100) quits by setting Engine.quit.
        Host.Run("tap 120 -100");
        Assert.False(HG_GameQuit.IsGameQuit());
        Host.Run("tap -452 324");
        Host.Run("tap -120 -100");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BackFromAGameGoesToSelectAndTheWeedGameRemovesItsRain()
    {
        Host.Start("Weed");
        Host.Run("wait 2.9");
        // A back tap at 2.9 s leaves the rain in place; the one at 3.1 s removes it at once,
        // before the wipe to Select.
        Host.Run("tap -452 324");
        Assert.NotNull(RainRoot.Single);
        Host.Run("wait 0.2");
        Host.Run("tap -452 324");
        Assert.Null(RainRoot.Single);
        Host.Run("wait 2");
        Assert.Equal("Select", Application.loadedLevelName);

        Host.Start("Sport");
        // The Escape key does the same as the back button inside a game.
        Host.Run("key Escape");
        Host.Run("wait 2");
        Assert.Equal("Select", Application.loadedLevelName);
    }

    [Fact]
    public void BackKeyGoesFromSelectToTheTitleAndQuitsThere()
    {
        Host.Start("Select");
        // Escape on Select returns to the title without quitting; a second Escape there quits at
        // once, with no panel in between.
        Host.Run("key Escape");
        Host.Run("wait 2");
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.False(Engine.quit);
        Host.Run("key Escape");
        Assert.True(Engine.quit);
    }
}
