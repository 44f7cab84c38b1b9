/*
 * Drives the Sport scene with typed drag, tap and wait commands and checks which sprite each named
 * object shows, where objects stand and the sound lines in Engine.log. Slots sit at y 320, and a
 * drag out of a slot releases its animal: the hippo from x -220 (icon1), the penguin from -110
 * (icon2), the pig from 0, the rabbit from 110 and the tiger from 220. XY drops z through Unity's
 * Vector3 to Vector2 conversion, so positions compare in the plane.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// The playground's jobs, through the host's Sport scene and typed commands.
public class SportTests
{
    static void Play(params string[] commands) { foreach (string c in commands) Host.Run(c); }
    static exSprite Shown(string name) { return GameObject.Find(name).GetComponent<exSprite>(); }
    static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
    static Vector2 XY(string name) { return At(name); }
    static int Heard(string line) { return Engine.log.Count(l => l == line); }

    [Fact]
    public void SlotsGiveOutAnimalsThatFallAndFlyHome()
    {
        Host.Start("Sport");
        // Releases the hippo at (0, 150): its slot icon hides and the animal keeps the drop x.
        Play("wait 0.2", "drag -220 320 0 150");
        Assert.False(Shown("icon1").enabled);
        Assert.Equal(0, At("hippo_0").x);
        // After two seconds the hippo has fallen to y 25 or below.
        Play("wait 2");
        Assert.True(At("hippo_0").y <= 25);
        Play("wait 1.9");
        Assert.False(Shown("shan1").enabled);
        Assert.Equal("shan_1", Shown("shan2").spriteName);
        // Dragging the hippo back onto its slot destroys it, shows the slot's hippo_13 icon and,
        // after 0.5 s, leaves the icon at (-220, 320) with z -1.
        Play("drag 0 20 -220 320", "wait 0.1");
        Assert.Null(GameObject.Find("hippo_0"));
        Assert.Equal("hippo_13", Shown("icon1").spriteName);
        Play("wait 0.5");
        Assert.Equal(new Vector3(-220, 320, -1), At("icon1"));
        // Substring(12) drops the 12 characters of "sound Sound/", leaving two Common_006 lines
        // and then one Common_007.
        Assert.Equal(new[] { "Common_006", "Common_006", "Common_007" },
            Engine.log.Where(l => l.StartsWith("sound Sound/Common_00")).Select(l => l.Substring(12)).ToArray());
    }

    [Fact]
    public void AnimalsSlideSwimRideAndBounce()
    {
        Host.Start("Sport");
        // On the slide the hippo is hidden while the slide's sprite shows hippo_7; 1.1 s later the
        // hippo shows again at (-260, 10.01).
        Play("wait 0.2", "drag -220 320 -300 150");
        Assert.False(Shown("hippo_0").enabled);
        Assert.Equal("hippo_7", Shown("slidesMan").spriteName);
        Play("wait 1.1");
        Assert.True(Shown("hippo_0").enabled);
        Assert.Equal(new Vector2(-260, 10.01f), XY("hippo_0"));
        // The pig dropped at (-100, -100) is at y -120 after 0.4 s and shows pig_5.
        Play("drag 0 320 -100 -100", "wait 0.4");
        Assert.Equal(-120, At("pig_0").y);
        Assert.Equal("pig_5", Shown("pig_0").spriteName);
        // Rabbit and tiger dropped on the seesaw take the left and right seats in drop order, and
        // its Animator's run parameter becomes 3.
        Play("drag 110 320 300 40", "drag 220 320 300 40");
        Assert.Equal(3, GameObject.Find("QiaoQiaoBan").GetComponent<Animator>().GetInteger("run"));
        Assert.Equal("rabbit_2", Shown("LeftRole").spriteName);
        Assert.Equal("tiger_2", Shown("RightRole").spriteName);
        // The hippo, picked up where the slide left it, goes on the trampoline, whose sprite shows
        // hippo_9.
        Play("drag -260 10 200 140", "wait 0.2");
        Assert.Equal("hippo_9", Shown("roleSprite").spriteName);
        Assert.Equal("tantanchuang_0", Shown("TanTanChuang").spriteName);
        // The clips' events bounce the animal on the trampoline and rock the seesaw's seats.
        Vector3[] ys = Enumerable.Range(0, 6).Select(i => { Play("wait 0.3"); return new Vector3(At("LeftRole").y, At("RightRole").y, At("roleSprite").y); }).ToArray();
        // Each of the three heights must take at least two values over the six samples.
        Assert.True(ys.Select(v => v.x).Distinct().Count() > 1 && ys.Select(v => v.y).Distinct().Count() > 1 && ys.Select(v => v.z).Distinct().Count() > 1);
        Assert.Contains("sound Sound/TY_yd_004", Engine.log);
        Vector3 rabbit = At("rabbit_0");
        // Taking the rabbit off to (0, -300) empties the left seat and sets run to 2.
        Play($"drag {rabbit.x} {rabbit.y} 0 -300", "wait 0.5");
        Assert.False(Shown("LeftRole").enabled);
        Assert.Equal(2, GameObject.Find("QiaoQiaoBan").GetComponent<Animator>().GetInteger("run"));
        // The one animal left keeps its seat down.
        Assert.Equal(15, At("RightRole").y);
        // Each of these is logged exactly once, including the stop of the seesaw's TY_yd_001.
        foreach (string l in new[] { "sound Sound/TY_yd_002", "sound Sound/TY_yd_006", "stop Sound/TY_yd_001" })
            Assert.Equal(1, Heard(l));
    }

    [Fact]
    public void AnAnimalTakenOffTheSlideEarlyIsLetGo()
    {
        Host.Start("Sport");
        // The hippo goes on the slide and is at once dragged to (-170, -100); the penguin is
        // dropped at (-190, 200) and then at (-200, 290), by the slots.
        Play("wait 0.2", "drag -220 320 -190 30", "drag -190 30 -170 -100", "drag -110 320 -190 200", "drag -190 200 -200 290", "wait 1.2");
        // After 1.2 s the hippo is at (-150, -120) and the penguin object is gone.
        Assert.Equal(new Vector2(-150, -120), XY("hippo_0"));
        Assert.Null(GameObject.Find("penguin_0"));
        // The slide takes the pig, showing pig_7, so it is free again.
        Play("drag 0 320 -190 200");
        Assert.Equal("pig_7", Shown("slidesMan").spriteName);
    }

    [Fact]
    public void WindmillBoxAndDuckAnswerATap()
    {
        Host.Start("Sport");
        // A tap on the windmill swaps its still sprite for the moving one.
        Play("wait 0.2", "tap 420 200");
        Assert.True(Shown("dong").enabled && !Shown("static").enabled);
        // A second windmill tap stops its sound; a tap on the box plays TY_yd_005 and shows
        // hezi_1.
        Play("tap 420 200", "tap -400 -180");
        Assert.Equal(new[] { "sound Sound/TY_yd_003", "stop Sound/TY_yd_003", "sound Sound/TY_yd_005" }, Engine.log.Where(l => l.Contains("TY_yd")));
        Assert.Equal("hezi_1", Shown("HeZi").spriteName);
        // Three box taps in all, at 0 s, 1 s and 5.5 s, give only two plays, so one is refused.
        Play("wait 1", "tap -400 -180", "wait 4.5", "tap -400 -180");
        Assert.Equal(2, Heard("sound Sound/TY_yd_005"));
        // The duck tapped at (-260, -320) is at y -340 to the nearest unit after 1.5 s and at (60,
        // -320) after 3.1 s; tapped again it returns to (-260, -320) with scale.x -1.
        Play("tap -260 -320", "wait 1.5");
        Assert.Equal(-340, At("Yazi").y, 0);
        Play("wait 1.6");
        Assert.Equal(new Vector3(60, -320), At("Yazi"));
        Play("tap 60 -320", "wait 3.1");
        Assert.Equal(new Vector3(-260, -320), At("Yazi"));
        Assert.Equal(-1, Shown("Yazi").scale.x);
    }

    [Fact]
    public void BusyOrFullSportsRefuse()
    {
        Host.Start("Sport");
        // Hippo and then penguin go on the slide; the penguin, second, is refused and falls to y
        // 25 or below.
        Play("wait 0.2", "drag -220 320 -300 150", "drag -110 320 -380 150", "wait 1.5");
        Assert.True(Shown("penguin_0").enabled && At("penguin_0").y <= 25);
        // The penguin goes on the slide again, then pig, rabbit and tiger on the seesaw; the
        // penguin stands at (-220, 11.01) after 0.3 s and the tiger, third on the seesaw, is
        // refused and falls.
        Play("drag -380 20 -300 150", "drag 0 320 300 40", "drag 110 320 300 40", "drag 220 320 300 40", "wait 0.3");
        Assert.Equal(new Vector2(-220, 11.01f), XY("penguin_0"));
        Assert.True(Shown("tiger_0").enabled && At("tiger_0").y <= 25);
        // With the hippo on the trampoline, the tiger is refused there too, and the trampoline
        // keeps a hippo_ sprite.
        Play("drag -270 10 200 140", "drag 300 20 200 140", "wait 1.5");
        Assert.True(Shown("tiger_0").enabled && At("tiger_0").y <= 25);
        Assert.StartsWith("hippo_", Shown("roleSprite").spriteName);
        SportPooling pool = GameObject.Find("Pool").GetComponent<SportPooling>();
        SportBase gs;
        // IsHittingSport at the origin succeeds five times and fails on the sixth call.
        for (int i = 0; i < 5; i++) Assert.True(pool.IsHittingSport(Vector3.zero, out gs));
        Assert.False(pool.IsHittingSport(Vector3.zero, out gs));
    }

    [Fact]
    public void AnAnimalBackOnAFullSlotGoesToTheFirstEmptyOne()
    {
        Host.Start("Sport");
        // The hippo and the penguin are dropped on the ground; the penguin, dropped on icon5's
        // spot, held by the tiger, goes to the first empty slot, icon1, and the hippo, dropped on
        // the now full icon1, goes to icon2, giving the swapped order checked.
        Play("wait 0.2", "drag -220 320 -200 0", "drag -110 320 -100 0", "drag -100 0 220 320", "drag -200 0 -220 320");
        Assert.Equal(new[] { "penguin_13", "hippo_13", "pig_13", "rabbit_13", "tiger_13" },
            Enumerable.Range(1, 5).Select(i => Shown("icon" + i).spriteName).ToArray());
    }

    [Fact]
    public void LowerAnimalsStandInFront()
    {
        // No scene is loaded; SortRoleDepth gets a copy made by ToArray, so roles keeps this order
        // for the check.
        float[] heights = { 30, 50, -20, 10 };
        GameObject[] roles = heights.Select(y => new GameObject("role")).ToArray();
        for (int i = 0; i < roles.Length; i++) roles[i].transform.position = new Vector3(0, heights[i], 3);
        GameSportLevel.SortRoleDepth(roles.ToArray());
        // Each z becomes -10 plus 0.01 per rank by rising y, the starting z 3 being replaced: -20
        // gives -10, 10 gives -9.99, 30 gives -9.98 and 50 gives -9.97.
        Assert.Equal(new[] { -9.98, -9.97, -10, -9.99 }, roles.Select(g => System.Math.Round(g.transform.position.z, 2)));
    }
}
