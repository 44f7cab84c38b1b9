/*
 * Drives the Garden game through the Host's typed tap, drag and wait commands and through direct
 * calls on Filling and GameGardenLevel, then checks scene objects and the lines collected in
 * Engine.log. Heard counts the exact "sound Sound/<clip>" lines, so each assertion on it is a
 * count of plays in the log, and Run feeds its commands to the Host in order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// The garden game, through the host's Garden scene: holes at x -200, 0, 200, y -200; the hand
/// offers each item at (410, 150).
public class GardenTests
{
    static int Heard(string clip) { return Engine.log.Count(l => l == "sound Sound/" + clip); }

    static void Run(params string[] commands)
    {
        foreach (string c in commands) Host.Run(c);
    }

    static Vector3 Hole(int i) { return new Vector3(-200 + 200 * i, -200); }

    [Fact]
    public void PlaysFromSelectThroughTheGardenBackToSelect()
    {
        Host.Start("Select");
        // The tap at (110, 0) on the select screen leads to the Garden load seen in the final log
        // check; then three seeds are dragged from the hand into the holes, drags run along y -170
        // across all three holes, and a chain of drags runs at y -140 from right of the holes to
        // the left one. The plant check below keeps the seed sprite name from its sixth character
        // on, so a seed whose name ends in 2 must grow plant_2.
        Run("wait 3.5", "tap 110 0", "wait 5",
            "drag 410 150 -200 -200", "wait 1.5", "drag 410 150 0 -200", "wait 1.5", "drag 410 150 200 -200", "wait 2.5",
            "drag 410 150 -200 -170", "drag -200 -170 0 -170", "drag 0 -170 200 -170", "wait 1.5",
            "drag 410 150 260 -140", "drag 260 -140 260 -140", "drag 260 -140 60 -140", "drag 60 -140 60 -140",
            "drag 60 -140 -140 -140", "drag -140 -140 -140 -140", "wait 1");
        // Each plant is the one of the seed its hole took.
        foreach (Filling f in Object.FindObjectsOfType<Filling>())
            Assert.Equal("plant_" + f.kengObject.GetComponentsInChildren<exSprite>()[0].spriteName.Substring(5), f.plant.spriteName);
        // After taps just above each hole and a six-second wait, each of the five clips must have
        // three plays, matching the three holes.
        Run("tap -200 -160", "tap 0 -160", "tap 200 -160", "wait 6");
        Assert.Equal(new[] { 3, 3, 3, 3, 3 }, new[] { "TY_yy_001", "TY_yy_003", "TY_yy_005", "TY_yy_006", "TY_yy_007" }.Select(Heard).ToArray());
        // Only scene loads are kept from the log, in order: the start, the entry into the garden
        // and the return.
        Assert.Equal(new[] { "load Select", "load Garden", "load Select" }, Engine.log.Where(l => l.StartsWith("load ")).ToArray());
    }

    [Fact]
    public void ASeedDroppedOffAHoleOrOnAFullOneStaysOutUntilDroppedOnAnEmptyHole()
    {
        Host.Start("Garden");
        // The second seed is dropped on hole 0, which the first seed already filled.
        Run("wait 3", "drag 410 150 -200 -200", "wait 1.5", "drag 410 150 -200 -200", "wait 1.5");
        // Single fails unless exactly one seed object with a MoveObjectScript is left without a
        // parent.
        GameObject seed = GameObject.FindGameObjectsWithTag("seek").Single(s => s.GetComponent<MoveObjectScript>() != null && s.transform.parent == null);
        // The full hole took nothing and did not ask the hand for the next seed.
        Assert.Equal(1, Heard("TY_yy_001"));
        // The hand is expected to stay at x 900 rather than come back to 410.
        Assert.Equal(900f, GameObject.Find("Hand").transform.position.x);
        // A drop at (100, 100), off every hole, leaves the seed loose and plays nothing.
        Run("drag -200 -200 100 100", "wait 1.5");
        Assert.Null(seed.transform.parent);
        Assert.Equal(1, Heard("TY_yy_001"));
        // Hole 1 at (0, -200) is empty, so it takes the seed as a child of keng and plays the seed
        // sound a second time.
        Run("drag 100 100 0 -200");
        Assert.Equal("keng", seed.transform.parent.name);
        Assert.Equal(2, Heard("TY_yy_001"));
    }

    [Fact]
    public void FertilizerNeedsASeedAndOnlyDropsAfterItGrowTheSeedsPlant()
    {
        Host.Start("Garden");
        Filling hole = GameObject.Find("hole0").GetComponent<Filling>();
        // Before any seed is set, a fertilizer drop on hole 0 gives -1, the value for no hole.
        Assert.Equal(-1, Filling.JudgeIsMuckBounds(Hole(0)));
        // Puts seed kind 2 into hole 0 without a drag; kind 2 is why the plant later shows
        // plant_2.
        hole.ActiveFillingState(2);
        // These thirty hits each report hole 0, yet the checks below show they do not count toward
        // growth, since they come before the fertilizer.
        for (int i = 0; i < 30; i++) Assert.Equal(0, Filling.JudgeIHitBounds(Hole(0)));
        // A point 100 above the hole is outside it for both checks.
        Assert.Equal(-1, Filling.JudgeIHitBounds(new Vector3(-200, -100)));
        Assert.Equal(-1, Filling.JudgeIsMuckBounds(new Vector3(-200, -100)));
        // The first fertilizer on the seeded hole is taken (index 0) and the second refused, so a
        // hole takes fertilizer once.
        Assert.Equal(0, Filling.JudgeIsMuckBounds(Hole(0)));
        Assert.Equal(-1, Filling.JudgeIsMuckBounds(Hole(0)));
        Assert.Equal(1, Heard("TY_yy_003"));
        // Growth needs thirty hits after the fertilizer: after 29 the plant is still hidden, and
        // the 30th shows it and plays TY_yy_005 once.
        for (int i = 0; i < 29; i++) Filling.JudgeIHitBounds(Hole(0));
        Assert.False(hole.plant.enabled);
        Filling.JudgeIHitBounds(Hole(0));
        Assert.True(hole.plant.enabled);
        Assert.Equal("plant_2", hole.plant.spriteName);
        Assert.Equal(1, Heard("TY_yy_005"));
    }

    [Fact]
    public void AKillSpraysTheInsectAndOnlyTheLastEndsTheGame()
    {
        Host.Start("Garden");
        // Grows a plant in each hole with seed kinds 0, 1 and 2; killing must still be off before
        // each hole grows, the third included.
        for (int i = 0; i < 3; i++)
        {
            Assert.False(GameGardenLevel.IsCanKillMonster());
            GameObject.Find("hole" + i).GetComponent<Filling>().ActiveFillingState(i);
            Filling.JudgeIsMuckBounds(Hole(i));
            for (int d = 0; d < 30; d++) Filling.JudgeIHitBounds(Hole(i));
        }
        // After a one-second wait, a tap on the middle hole's insect plays the spray sound once
        // and moves the kill effect to the tap point at z -1.1.
        Run("wait 1", "tap 0 -160");
        Assert.Equal(1, Heard("TY_yy_007"));
        Vector3 kill = GameObject.Find("kill").transform.position;
        Assert.Equal(new[] { 0f, -160f, -1.1f }, new[] { kill.x, kill.y, kill.z }.Select(v => (float)System.Math.Round(v, 2)).ToArray());
        // The insects of the other two holes remain, found left then right.
        Assert.Equal(new[] { -200f, 200f }, Object.FindObjectsOfType<KillMonster>().Select(k => k.transform.position.x).ToArray());
        Assert.True(GameGardenLevel.IsCanKillMonster());
        // A second tap on the same spot plays no more spray, and even four seconds later the pass
        // object has not appeared.
        Run("tap 0 -160", "wait 4");
        Assert.Equal(1, Heard("TY_yy_007"));
        Assert.Null(GameObject.Find("pass"));
        // Killing the last two makes pass appear within 1.2 seconds and turns killing off again.
        Run("tap -200 -160", "tap 200 -160", "wait 1.2");
        Assert.NotNull(GameObject.Find("pass"));
        Assert.False(GameGardenLevel.IsCanKillMonster());
    }
}
