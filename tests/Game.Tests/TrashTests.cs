/*
 * Plays the litter scene through Host commands and direct pointer calls, finding pieces "trash<i>"
 * and bins "TrashBox<k>" by name and dragging one onto the other. Counts of exact log lines stand
 * in for sound counters. The right bin for a piece is read from its sprite name, so the first test
 * holds whichever sprite each piece is given.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// The litter game, through the host's Trash scene and typed commands.
public class TrashTests
{
    static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

    /// <summary>
    /// Counts exact matches, unlike the Contains checks elsewhere.
    /// </summary>
    static int Count(string line) { return Engine.log.Count(l => l == line); }

    /// Drags piece i onto bin k (or, for k -1, a place that is no bin).
    static void Sort(int i, int k)
    {
        // For k below 0 the drop point is the world origin, which the tests treat as outside every
        // bin.
        Vector3 p = At("trash" + i), b = k < 0 ? new Vector3(0, 0) : At("TrashBox" + k);
        Host.Run($"drag {p.x} {p.y} {b.x} {b.y}");
    }

    /// <summary>
    /// Subtraction binds tighter than the shift, so the digit at index 8 is halved: digits 0-1 give
    /// bin 0, 2-3 bin 1, 4-5 bin 2; for '5', 5 &gt;&gt; 1 = 2.
    /// </summary>
    static int Bin(int i) { return GameObject.Find("trash" + i).GetComponent<exSprite>().spriteName[8] - '0' >> 1; }

    [Fact]
    public void TenPiecesSortedFromSelectLeadBackToSelect()
    {
        Host.Start("Select");
        Host.Run("wait 4");
        Host.Run("tap -110 0");
        Host.Run("wait 2");
        Assert.Equal("Trash", Application.loadedLevelName);
        Host.Run("wait 5");
        // The intro sound has played once by the time pieces can be sorted.
        Assert.Equal(1, Count("sound Sound/TY_lj_001"));
        Sort(0, Bin(0));
        Host.Run("wait 0.1");
        Assert.Null(GameObject.Find("trash0"));
        // After a right drop the piece is gone, TEMP_OBJECT sits at TrashBox0's x, and five
        // StarRunning objects are above y 100.
        Assert.Equal(At("TrashBox0").x, At("TEMP_OBJECT").x);
        Assert.Equal(5, Object.FindObjectsOfType<StarRunning>().Count(s => s.transform.position.y > 100));
        for (int i = 1; i < 9; i++) Sort(i, Bin(i));
        // Nine right drops give nine of each sound and none of Common_007, the wrong-drop sound.
        Assert.Equal(9, Count("sound Sound/Common_006"));
        Assert.Equal(9, Count("sound Sound/Common_004"));
        Assert.Equal(0, Count("sound Sound/Common_007"));
        // Three seconds later the effects are cleared, and Common_005 has not played: it comes
        // only with the tenth piece.
        Host.Run("wait 3");
        Assert.Empty(Object.FindObjectsOfType<StarRunning>());
        Assert.Null(GameObject.Find("TEMP_OBJECT"));
        Assert.Null(GameObject.Find("GloalEffect"));
        Assert.Equal(0, Count("sound Sound/Common_005"));

        Sort(9, Bin(9));
        Host.Run("wait 1");
        Assert.NotNull(GameObject.Find("GloalEffect"));
        Assert.Equal(1, Count("sound Sound/Common_005"));
        Host.Run("wait 4");
        Assert.Equal("Select", Application.loadedLevelName);
    }

    [Fact]
    public void OnlyItsOwnBinTakesAPieceAnywhereElseItFliesBack()
    {
        Host.Start("Trash");
        Host.Run("wait 4.5");
        // At 4.5 s the piece cannot yet be picked up, so this drag logs no Common_006.
        Sort(3, 1);
        Assert.Equal(0, Count("sound Sound/Common_006"));
        Host.Run("wait 1");
        Vector3 rest = At("trash3");
        foreach (int k in new[] { 0, 2, -1 })
        {
            // A wrong bin or no bin sends the piece back within 0.001 of its rest point in 0.6 s,
            // logging Common_007 each time.
            Sort(3, k);
            Host.Run("wait 0.6");
            Assert.Equal(0, Vector3.Distance(rest, At("trash3")), 3);
        }
        Assert.Equal(3, Count("sound Sound/Common_007"));
        Assert.Equal(0, Count("sound Sound/Common_004"));
        // These bins are the pieces' own, so three drops add three Common_004 and no more
        // Common_007.
        Sort(3, 1);
        Sort(2, 1);
        Sort(1, 0);
        Host.Run("wait 0.1");
        Assert.True(new[] { "trash1", "trash2", "trash3" }.All(n => GameObject.Find(n) == null));
        Assert.Equal(3, Count("sound Sound/Common_004"));
        Assert.Equal(3, Count("sound Sound/Common_007"));
    }

    [Fact]
    public void APieceCannotBeTakenWhileAnotherIsHeld()
    {
        Host.Start("Trash");
        Host.Run("wait 5.5");
        Vector3 p = At("trash0");
        // Holding trash0 lifts it to z -0.01.
        Engine.Pointer(Camera.main.WorldToScreenPoint(p), true);
        Engine.Step();
        Assert.Equal(-0.01f, At("trash0").z);
        // While trash0 is held, trash1 refuses the press, stays at z 0 and plays no second pickup
        // sound.
        Assert.False(GameObject.Find("trash1").GetComponent<TrashScript>().OnTouchDown(At("trash1")));
        Assert.Equal(0f, At("trash1").z);
        Assert.Equal(1, Count("sound Sound/Common_006"));
        // Once trash0 is released, trash1 can be taken and sorted.
        Engine.Pointer(Camera.main.WorldToScreenPoint(p), false);
        Engine.Step();
        Sort(1, 0);
        Host.Run("wait 0.1");
        Assert.Null(GameObject.Find("trash1"));
    }
}
