using System.Linq;
using UnityEngine;
using Xunit;

/// The weed game, through the host's scene: the broom, the dustpan, the weeds.
public class WeedTests
{
    static Vector3 Broom { get { return TouchSingleBase<MoveBroom>.Single.transform.position; } }

    static void DragBroom(float x, float y) { Host.Drag(Broom.x, Broom.y, x, y); }

    static int Count(string line) { return Engine.log.Count(l => l == line); }

    /// Takes the broom up a swept column, over the leaves to the first one, and pushes it down
    /// into the dustpan, in steps slow enough that the leaf stays ahead of the broom.
    static void Sweep()
    {
        for (int n = 0; n < 60; n++)
        {
            if (Broom.y < 200) DragBroom(Broom.x, 210);
            Leafing[] leaves = Object.FindObjectsOfType<Leafing>();
            if (leaves.Length == 0) return;
            float x = leaves[0].transform.position.x;
            DragBroom(x, 210);
            DragBroom(x, 60);
            DragBroom(x, -90);
        }
    }

    [Fact]
    public void PlaysFromSelectThroughLeavesAndWeedsBackToSelect()
    {
        Host.Start("Select");
        Host.Run("wait 3.5");
        Host.Run("tap -330 0");
        Host.Run("wait 13");
        Assert.Equal("Weed", Application.loadedLevelName);
        Assert.Equal(16, Object.FindObjectsOfType<Leafing>().Length);
        Assert.Equal(1, Count("sound Sound/TY_cc_001"));
        Assert.Equal(1, Count("sound Sound/Common_003"));
        Assert.NotNull(TouchSingleBase<MoveBroom>.Single);

        Sweep();
        Assert.Empty(Object.FindObjectsOfType<Leafing>());
        Assert.Contains("sound Sound/TY_cc_002", Engine.log);
        Assert.Contains("stop Sound/TY_cc_002", Engine.log);
        Assert.Contains("sound Sound/TY_cc_003", Engine.log);
        Assert.Contains("Dustpan 0 -300 wd_dustpan_2", Host.Look());
        Host.Run("wait 3");
        Assert.Null(TouchSingleBase<MoveBroom>.Single);
        Assert.True(Singleton<RainRoot>.Single.ripple.raining);
        Host.Run("wait 9");
        Assert.False(Singleton<RainRoot>.Single.ripple.raining);
        Assert.Equal(1, Count("sound Sound/TY_cc_004"));
        Assert.Equal(10, Object.FindObjectsOfType<Weedings>().Length);

        // One pull each 0.4 s, as a child taps: a pull's new weed grows 0.3 s after it.
        int pulled = 0;
        for (; pulled < 40; pulled++)
        {
            Weedings[] weeds = Object.FindObjectsOfType<Weedings>();
            if (weeds.Length == 0) break;
            Host.Tap(weeds[0].transform.position.x, weeds[0].transform.position.y);
            Host.Run("wait 0.4");
        }
        Assert.Equal(31, pulled);
        Assert.Equal(31, Count("sound Sound/TY_cc_005"));
        Assert.Equal(31, Count("sound Sound/Common_004"));
        Assert.Equal(2, Count("sound Sound/Common_005"));
        Host.Run("wait 4");
        Assert.Equal("Select", Application.loadedLevelName);
    }

    /// The rightmost leaf, pushed left along its row, stops at the area's left edge (a leaf rests
    /// within 3 units of where it is pushed to).
    [Fact]
    public void BroomPushesALeafAwayButNotOutOfTheArea()
    {
        Host.Start("Weed");
        Host.Run("wait 12");
        Transform leaf = Object.FindObjectsOfType<Leafing>().OrderBy(l => l.transform.position.x).Last().transform;
        Vector3 start = leaf.position;
        DragBroom(300, 210);
        DragBroom(300, start.y);
        foreach (float x in new[] { 150f, 20f, -115f }) DragBroom(x, start.y);
        Host.Run("wait 1");
        Assert.InRange(leaf.position.x, -180f, -177f);
        Assert.Equal(start.y, leaf.position.y, 1);
    }

    /// Each leaf in the dustpan: frame 0 for 1-3 leaves, 1 for 4-11, 2 for 12-16.
    [Fact]
    public void DustpanStepsThroughItsFramesAsItFills()
    {
        Host.Start("Weed");
        Host.Run("wait 12");
        exSprite pan = GameObject.Find("Dustpan").GetComponent<exSprite>();
        string frames = "";
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameWeedManager>.Single.NotificationDestroyLeafing();
            frames += pan.spriteName.Substring(11);
        }
        Assert.Equal("0001111111122222", frames);
    }
}
