/*
 * Places probe objects with 100×100 box colliders in an empty scene, feeds screen positions
 * through Engine.Pointer and advances one frame per Engine.Step. Each probe records its callbacks
 * by name, so a test can compare the exact order of events TouchBase delivers. The last test
 * checks Configuration's mapping between level numbers and scene names both ways.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// TouchBase's rules, on objects that override it as the scripts do, and Configuration's levels.
public class TouchTests
{
    /// <summary>
    /// Its OnTouchDown return value decides whether it keeps the touch; OnTouchUp destroys its own
    /// object, which lets a test show that OnTouchOver still arrives afterwards.
    /// </summary>
    class Probe : TouchBase
    {
        public List<string> calls = new List<string>();
        public bool capture = true;
        public TouchBase handTo;

        public override bool OnTouchDown(Vector3 T)
        {
            calls.Add("down");
            if (handTo != null) handTo.PerformTouch();
            return capture;
        }

        public override bool OnTouchMove(Vector3 T) { calls.Add("move"); return true; }
        public override void OnTouchUp(Vector3 T) { calls.Add("up"); Destroy(gameObject); }
        public override void OnTouchOver(Vector3 T) { calls.Add("over"); }
        public override void OnDragOut() { calls.Add("out"); }
    }

    /// <summary>
    /// x sets the place along the row and z the depth; the collider spans 50 units each side of x.
    /// </summary>
    static Probe Make(float x, float z)
    {
        GameObject g = new GameObject("probe");
        g.transform.position = new Vector3(x, 0, z);
        g.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
        return g.AddComponent<Probe>();
    }

    /// <summary>
    /// Converts the world point (x, 0, 0) to the screen through the main camera and steps one
    /// frame; held false is a release.
    /// </summary>
    static void Press(float x, bool held)
    {
        Engine.Pointer(Camera.main.WorldToScreenPoint(new Vector3(x, 0, 0)), held);
        Engine.Step();
    }

    [Fact]
    public void FrontMostCapturesMovesThenGetsUpThenOverEvenWhenDestroyed()
    {
        Host.Start("Empty");
        // Both probes cover x 0 and differ only in z; the one at z -1 takes every call.
        Probe back = Make(0, 1), front = Make(0, -1);
        Engine.Step();
        Press(0, true);
        // A 10-unit move stays inside the 50-unit half-width, so it counts as a move, not a drag
        // out.
        Press(10, true);
        Press(10, false);
        Assert.Equal(new[] { "down", "move", "up", "over" }, front.calls);
        Assert.Empty(back.calls);
    }

    [Fact]
    public void LeavingTheColliderDropsTheTouchUnlessClearDragOutState()
    {
        Host.Start("Empty");
        Probe button = Make(0, 0), drag = Make(300, 0);
        drag.ClearDragOutState();
        Engine.Step();
        // Each probe is pressed, dragged 200 to the right, beyond its collider (200 is short of
        // the other probe's edge at 250), and released: the plain one gets "out" and nothing more,
        // while the cleared one keeps its move, up and over.
        foreach (float x in new float[] { 0, 300 }) { Press(x, true); Press(x + 200, true); Press(x + 200, false); }
        Assert.Equal(new[] { "down", "out" }, button.calls);
        Assert.Equal(new[] { "down", "move", "up", "over" }, drag.calls);
    }

    [Fact]
    public void AClosedOrUncapturingObjectGetsOnlyItsPress()
    {
        Host.Start("Empty");
        Probe closed = Make(0, 0), loose = Make(300, 0);
        closed.CloseTouchEvent();
        loose.capture = false;
        Engine.Step();
        // Press, hold in place, release: the closed probe gets nothing; the loose one, returning
        // false, gets only its down.
        foreach (float x in new float[] { 0, 300 }) { Press(x, true); Press(x, true); Press(x, false); }
        Assert.Empty(closed.calls);
        Assert.Equal(new[] { "down" }, loose.calls);
        // Reopening restores delivery on the next press.
        closed.OpenTouchEvent();
        Press(0, true);
        Assert.Equal(new[] { "down" }, closed.calls);
    }

    [Fact]
    public void PerformTouchHandsThePressOnToAnotherObject()
    {
        Host.Start("Empty");
        Probe slot = Make(0, 0), role = Make(300, 0);
        slot.capture = false;
        slot.handTo = role;
        Engine.Step();
        // The slot keeps nothing but hands the touch on, so the release at x 0 reaches the probe
        // at 300, which was never pressed.
        Press(0, true);
        Press(0, false);
        Assert.Equal(new[] { "down" }, slot.calls);
        Assert.Equal(new[] { "up", "over" }, role.calls);
    }

    [Fact]
    public void LevelNamesAndNumbersMatchTheScenes()
    {
        // The array order is the level numbering; a scene outside it, such as Logo, maps to -1.
        string[] scenes = { "Loading", "Select", "Weed", "Trash", "Garden", "Sport" };
        for (int i = 0; i < scenes.Length; i++)
        {
            Assert.Equal(scenes[i], Configuration.getLevelString(i));
            Assert.Equal(i, Configuration.getLevelNumber(scenes[i]));
        }
        Assert.Equal(-1, Configuration.getLevelNumber("Logo"));
    }
}
