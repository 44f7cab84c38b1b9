// The weed game (level 2): wind, falling leaves swept into the dustpan, rain, weeds to pull.
using UnityEngine;

public static partial class Scenes
{
    static void Weed()
    {
        Common(1);
        // Common(1) has just made the object named BackButton. Find fetches it to add LevelButton
        // beside its GUIBackButton.
        GameObject.Find("BackButton").AddComponent<LevelButton>();
        // Unlike the Sport builder's Clip, this one makes each frame here at 0.1 s, so the
        // three-frame dustpan clip lasts 0.3 s.
        exSpriteAnimClip Clip(string name, exAtlas atlas, WrapMode wrap, params string[] frames)
        {
            exSpriteAnimClip c = ScriptableObject.CreateInstance<exSpriteAnimClip>();
            c.name = name;
            c.wrapMode = wrap;
            foreach (string f in frames) c.frameInfos.Add(new exSpriteAnimClip.FrameInfo { atlas = atlas, index = atlas.GetIndexByName(f), length = 0.1f });
            return c;
        }

        // At z 10 the wind and its two backgrounds lie behind everything else; only Background01
        // starts shown.
        GameObject wind = Obj("Winding", 0, 0, 10);
        Winding w = wind.AddComponent<Winding>();
        exAtlas bg = Atlas("wd_bg_0", "wd_bg_1");
        w.background01 = Sprite(Obj("Background01", 0, 0, 0, wind), bg, "wd_bg_0");
        w.background02 = Sprite(Obj("Background02", 0, 0, 0, wind), bg, "wd_bg_1", false);

        // Leaves land in x -140..139, y -130..129 and stay in the area x -180..180, y -230..130;
        // the dustpan's mouth (y -280..-180) lies under the whole width, below the landed leaves.
        GameWeedManager m = Obj("GameWeedManager", 0, 0).AddComponent<GameWeedManager>();
        m.LeafActiveArea = new Configuration.AreaBound { bound = new Bounds(new Vector3(0, -50), new Vector3(360, 360)) };
        GameObject leaf = Obj("Leaf", 0, 0, 1);
        Sprite(leaf, Atlas("wd_leaf_0", "wd_leaf_1", "wd_leaf_2", "wd_leaf_3"), "wd_leaf_0");
        leaf.AddComponent<Leafing>();
        // The leaf's 40x40 box, 10 deep, is a trigger.
        Box(leaf, 40, 40, 10, true);
        m.gLeafing = Engine.Prefab(leaf);
        exAtlas pan = Atlas("wd_dustpan_0", "wd_dustpan_1", "wd_dustpan_2");
        m.gdustpan = Obj("Dustpan", 0, -300, 2);
        Sprite(m.gdustpan, pan, "wd_dustpan_0");
        m.gdustpan.AddComponent<exSpriteAnimation>().AddAnimation(Clip("dustpan", pan, WrapMode.Once, "wd_dustpan_0", "wd_dustpan_1", "wd_dustpan_2"));
        // At local (0, 70, -1) under the dustpan at (0, -300, 2), the mouth sits at world (0,
        // -230, 1). Its 400-wide box spans x -200..200, which covers the leaves' x -180..180.
        m.gdustpanChild = Obj("DustpanMouth", 0, 70, -1, m.gdustpan);
        m.gdustpanChild.tag = Configuration.TAG_Dustpan;
        Box(m.gdustpanChild, 400, 100);
        GameObject star = Obj("Star", 0, 0, -1);
        Sprite(star, Atlas("wd_star"), "wd_star");
        // This same prefab is handed to WeedingOrigin below as its stareffect.
        m.BreamCompleteEffect = Engine.Prefab(star);

        // The hand slides in with the broom at y 210, above the leaves; the broom's clone is dragged.
        GameObject hand = Obj("WeedBroom", 650, 210);
        Sprite(hand, Atlas("wd_hand"), "wd_hand");
        WeedBroom wb = hand.AddComponent<WeedBroom>();
        GameObject broom = Obj("Broom", 0, 0, 0, hand);
        broom.tag = Configuration.TAG_Broom;
        exAtlas ba = Atlas("wd_broom_0", "wd_broom_1");
        wb.broom = Sprite(broom, ba, "wd_broom_0");
        Box(broom, 100, 100);
        // The broom's clip is set as the default and not added through AddAnimation, while the
        // dustpan's is added and not set as default.
        broom.AddComponent<exSpriteAnimation>().defaultAnimation = Clip("broom", ba, WrapMode.Loop, "wd_broom_0", "wd_broom_1");

        GameObject rain = Obj("RainRoot", 0, 0);
        RainRoot r = rain.AddComponent<RainRoot>();
        r.rainCamera = Obj("RainCamera", 0, 0, -10, rain).AddComponent<Camera>();
        // The rain camera at world z -10 starts disabled, so Camera.main stays the scene's "Main
        // Camera".
        r.rainCamera.enabled = false;
        r.rainParticle = Obj("Rain", 0, 400, 0, rain).AddComponent<ParticleSystem>();
        r.ripple = Obj("Ripple", 0, 0, 0, rain).AddComponent<rippleFX>();

        // Twelve spots, the origin one of them, kept 1000 to the right: weeds grow at x -270..270.
        GameObject origin = Obj("WeedingOrigin", 730, -180);
        // Integer division makes a 4 × 3 grid whose cell (0, 0) is the origin. For example, i 5
        // gives (180, 120) and i 11 gives (540, 240), so the spots reach world x 730..1270 and y
        // -180..60.
        for (int i = 1; i < 12; i++) Obj("Spot" + i, 180 * (i % 4), 120 * (i / 4), 0, origin);
        WeedingOrigin o = origin.AddComponent<WeedingOrigin>();
        o.Objects = new GameObject[2];
        exAtlas wa = Atlas("wd_weed_0", "wd_weed_1");
        for (int i = 0; i < 2; i++)
        {
            GameObject weed = Obj("Weed", 0, 0);
            Sprite(weed, wa, "wd_weed_" + i);
            Box(weed, 80, 80);
            // Both weed prefabs start at a tenth of their size in x and y, with z left at 1.
            weed.transform.localScale = new Vector3(0.1f, 0.1f, 1);
            o.Objects[i] = Engine.Prefab(weed);
        }
        o.stareffect = m.BreamCompleteEffect;
    }
}
