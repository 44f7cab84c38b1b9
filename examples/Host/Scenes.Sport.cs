// The playground (level 5): five animals are dragged from the slots at the top onto the slide,
// the pool, the seesaw and the trampoline; the windmill, the box and the duck answer a tap.
// Free animals fall to the ground at y 0.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// The seesaw Animator's clips, one for each value of its "run": each frame n calls
    /// AnimationPlayFrame(n) and SetFrameSprite(n). 3 loops frames 0 to 7, 1 goes to frame 2 and
    /// stays, 2 does so with frame 6, 0 stays at frame 0.
    class SeesawClips : MonoBehaviour
    {
        /// <summary>
        /// Seconds summed over every Update, whatever "run" is, so the loop for run 3 keeps its
        /// phase from the component's start and not from when run became 3.
        /// </summary>
        float time;
        /// <summary>
        /// The last frame sent; n is never -1, so the first Update always sends a frame.
        /// </summary>
        int frame = -1;

        void Update()
        {
            int run = GetComponent<Animator>().GetInteger("run");
            time += Time.deltaTime;
            // Run 3 gives six frames a second over 8. At time 0.5 that is (int)3.0 % 8 = 3, and at
            // time 1.4 it is 8 % 8 = 0. Any run value other than 1, 2 or 3 gives 0.
            int n = run == 3 ? (int)(time * 6) % 8 : run == 1 ? 2 : run == 2 ? 6 : 0;
            // While the frame stays the same nothing is sent, so a run of 1 sends frame 2 once and
            // not on every Update.
            if (n == frame) return;
            frame = n;
            // Both messages go to the seesaw's own object, AnimationPlayFrame first and then
            // SetFrameSprite, with the same frame number.
            gameObject.SendMessage("AnimationPlayFrame", n);
            gameObject.SendMessage("SetFrameSprite", n);
        }
    }

    static void Sport()
    {
        Common(1);
        // Each prefix takes its frame number straight after it, as in "pig_" + 13 = "pig_13".
        string[] animals = { "hippo_", "penguin_", "pig_", "rabbit_", "tiger_" };
        List<string> frames = new List<string>();
        // The roles atlas holds 5 × 14 = 70 names, animal by animal with frames 0 to 13 in turn.
        foreach (string a in animals)
            for (int i = 0; i <= 13; i++) frames.Add(a + i);
        exAtlas roles = Atlas(frames.ToArray());
        exAtlas sport = Atlas("sport_32", "sport_33", "sport_34", "sport_35", "sport_36", "shan_0", "shan_1", "daxiang", "pool",
            "qiaoqiaoban_0", "qiaoqiaoban_1", "qiaoqiaoban_2", "qiaoqiaoban_3", "qiaoqiaoban_4", "qiaoqiaoban_5", "qiaoqiaoban_6",
            "qiaoqiaoban_7", "tantanchuang_0", "tantanchuang_1", "fengche", "fengche_dong", "hezi_0", "hezi_1", "yazi");
        // Extern.getSportRoleAnimClip builds this clip from the named frames of the atlas; only
        // the name and the wrap mode are set here.
        exSpriteAnimClip Clip(string name, exAtlas atlas, WrapMode wrap, params string[] names)
        {
            exSpriteAnimClip c = Extern.getSportRoleAnimClip(atlas, names);
            c.name = name;
            c.wrapMode = wrap;
            return c;
        }
        // Clips are added in the order given and the first becomes the default. An empty list
        // makes clips[0] throw, so every call passes at least one clip.
        exSpriteAnimation Anim(GameObject g, params exSpriteAnimClip[] clips)
        {
            exSpriteAnimation a = g.AddComponent<exSpriteAnimation>();
            foreach (exSpriteAnimClip c in clips) a.AddAnimation(c);
            a.defaultAnimation = clips[0];
            return a;
        }

        GameSportLevel level = Obj("GameSportLevel", 0, 0).AddComponent<GameSportLevel>();
        level.gloglSportAtlas = sport;
        level.gloglRolesAtlas = roles;
        // With the camera's orthographic size 384 on a 1024x768 screen, x runs -512..512 and y
        // -384..384. These points sit at the left and right edges, 64 below the top.
        level.UIPointLeft = Obj("UIPointLeft", -512, 320);
        level.UIPointRight = Obj("UIPointRight", 512, 320);
        level.IconButtonPoint = Obj("IconButtonPoint", -512, 320);
        level.UIStaticObject = Obj("UIStaticObject", 0, 320);
        for (int i = 0; i < 5; i++)
        {
            // Under UIStaticObject at (0, 320) the slots come at x -220, -110, 0, 110 and 220.
            // Slot i shows frame 13 of animal i.
            GameObject slot = Obj("avatar" + (i + 1), -220 + 110 * i, 0, 0, level.UIStaticObject);
            Box(slot, 100, 100);
            AvatarUI a = slot.AddComponent<AvatarUI>();
            a.showSprite = Sprite(slot, sport, "sport_32");
            // The icon (z -1) and the shan sprite (z -2) sit in front of the slot's own sprite,
            // since lower z is nearer.
            a.avatarSprite = Sprite(Obj("icon" + (i + 1), 0, 0, -1, slot), roles, animals[i] + "13");
            GameObject shan = Obj("shan" + (i + 1), 0, 0, -2, slot);
            a.shanSprite = Sprite(shan, sport, "shan_0", false);
            a.shanAnim = Anim(shan, Clip("shan", sport, WrapMode.Once, "shan_1", "shan_0", "shan_1"));
        }

        GameObject slide = Obj("DaXiang", -300, 120);
        Sprite(slide, sport, "daxiang");
        Box(slide, 240, 200);
        slide.AddComponent<Animator>();
        // The rider starts hidden at local (40, -110), that is world (-260, 10).
        slide.AddComponent<SportDaXiang>().slidesMan = Sprite(Obj("slidesMan", 40, -110, -1, slide), roles, "hippo_7", false);

        GameObject pool = Obj("Pool", -20, -170);
        Sprite(pool, sport, "pool");
        Box(pool, 320, 160);
        // The inner box is 260x100 inside the pool's 320x160, and both are centred on (-20, -170).
        pool.AddComponent<SportPooling>().boxRect = Box(Obj("boxRect", 0, 0, 0, pool), 260, 100);

        GameObject seesaw = Obj("QiaoQiaoBan", 330, -20);
        Sprite(seesaw, sport, "qiaoqiaoban_0");
        Box(seesaw, 300, 160);
        seesaw.AddComponent<Animator>();
        // SeesawClips reads "run" from the Animator added just above, so the Animator must be on
        // this same object.
        seesaw.AddComponent<SeesawClips>();
        Anim(seesaw, Clip("qiaoqiaoban", sport, WrapMode.Loop, "qiaoqiaoban_0", "qiaoqiaoban_1", "qiaoqiaoban_2", "qiaoqiaoban_3",
            "qiaoqiaoban_4", "qiaoqiaoban_5", "qiaoqiaoban_6", "qiaoqiaoban_7"));
        SportQiaoQiaoBan q = seesaw.AddComponent<SportQiaoQiaoBan>();
        q.LeftRole = Sprite(Obj("LeftRole", -100, 0, -1, seesaw), roles, "hippo_2");
        q.RightRole = Sprite(Obj("RightRole", 100, 0, -1, seesaw), roles, "hippo_2");

        GameObject bed = Obj("TanTanChuang", 200, 140);
        Sprite(bed, sport, "tantanchuang_0");
        Box(bed, 200, 100);
        // Each of its 11 frames calls BouncePosition with its own index.
        exSpriteAnimClip bounce = Clip("tantanchuang", sport, WrapMode.Loop, "tantanchuang_1", "tantanchuang_0", "tantanchuang_1",
            "tantanchuang_0", "tantanchuang_1", "tantanchuang_0", "tantanchuang_1", "tantanchuang_0", "tantanchuang_1", "tantanchuang_0", "tantanchuang_1");
        // The bound must match the 11 names above, because frameInfos[i] beyond the clip's length
        // would throw.
        for (int i = 0; i < 11; i++)
        {
            bounce.frameInfos[i].eventName = "BouncePosition";
            bounce.frameInfos[i].eventInt = i;
        }
        Anim(bed, bounce);
        SportTanTanChuang t = bed.AddComponent<SportTanTanChuang>();
        GameObject bouncer = Obj("roleSprite", 0, 0, -1, bed);
        t.roleSprite = Sprite(bouncer, roles, "hippo_8");
        exSpriteAnimClip[] bounces = new exSpriteAnimClip[5];
        // animals[i] + 8 joins as text, so i 2 gives the clip "TanchaungClipRoles3" with "pig_8"
        // and "pig_9". The hippo's clip, being first, is the default.
        for (int i = 0; i < 5; i++)
            bounces[i] = Clip("TanchaungClipRoles" + (i + 1), roles, WrapMode.Loop, animals[i] + 8, animals[i] + 9);
        t.roleAnimation = Anim(bouncer, bounces);

        GameObject mill = Obj("FengChe", 420, 200);
        Box(mill, 120, 160);
        // The windmill has no sprite of its own. Its two children share its position; "dong"
        // starts hidden and "static" starts shown.
        FengChe f = mill.AddComponent<FengChe>();
        f.dong = Sprite(Obj("dong", 0, 0, 0, mill), sport, "fengche_dong", false);
        f.static1 = Sprite(Obj("static", 0, 0, 0, mill), sport, "fengche");

        GameObject box = Obj("HeZi", -400, -180);
        Sprite(box, sport, "hezi_0");
        Box(box, 120, 120);
        Anim(box, Clip("hezi", sport, WrapMode.Once, "hezi_1", "hezi_0", "hezi_1"));
        box.AddComponent<HeZi>();

        GameObject duck = Obj("Yazi", -260, -320);
        Sprite(duck, sport, "yazi");
        Box(duck, 100, 80);
        // The point is a separate root object at the duck's starting position, not its child, so
        // it stays put when the duck moves.
        duck.AddComponent<Yazi>().tempPointObject = Obj("YaziPoint", -260, -320);
        // "yazi" uses this array itself and "yazi2" uses a new reversed copy. Both pass through
        // (-100, -340) between (-260, -320) and (60, -320).
        Vector3[] way = { new Vector3(-260, -320), new Vector3(-100, -340), new Vector3(60, -320) };
        foreach (string name in new[] { "yazi", "yazi2" })
        {
            iTweenPath p = Obj("path " + name, 0, 0).AddComponent<iTweenPath>();
            p.pathName = name;
            p.nodes = name == "yazi" ? way : new[] { way[2], way[1], way[0] };
        }
    }
}
