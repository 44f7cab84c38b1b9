// The scenes, as their scene files would hold them: one builder a scene, each a method of this
// class named after the scene, registered with the stand-in engine. A scene without a builder
// is empty but for its camera.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The camera comes first, so a scene with no builder still has one. Its orthographic size 384
    /// shows 768 units tall, which is 1024 wide on the 4:3 screen.
    /// </summary>
    public static void Build(string name)
    {
        GameObject camera = Obj("Main Camera", 0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = 384;
        // The lookup matches the scene name exactly against the private static methods of this
        // class, such as "Garden". If none matches, nothing more is built.
        MethodInfo m = typeof(Scenes).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic);
        if (m != null) m.Invoke(null, null);
    }

    /// <summary>
    /// The position is set after parenting, so for a child x, y and z are local to the parent; for
    /// a root object they are world values.
    /// </summary>
    static GameObject Obj(string name, float x, float y, float z = 0f, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Each call makes a new atlas whose elements follow the order of the arguments, even when
    /// another atlas holds the same names.
    /// </summary>
    static exAtlas Atlas(params string[] names)
    {
        exAtlas a = ScriptableObject.CreateInstance<exAtlas>();
        a.elements = new exAtlas.Element[names.Length];
        for (int i = 0; i < names.Length; i++) a.elements[i] = new exAtlas.Element { name = names[i] };
        return a;
    }

    /// <summary>
    /// With shown false the sprite is set up but its component stays disabled, so Host.Look does
    /// not list it.
    /// </summary>
    static exSprite Sprite(GameObject g, exAtlas atlas, string sprite, bool shown = true)
    {
        exSprite s = g.AddComponent<exSprite>();
        s.SetSprite(atlas, atlas.GetIndexByName(sprite));
        s.enabled = shown;
        return s;
    }

    /// <summary>
    /// The depth rarely matters for the pointer, since TouchBase.IsHolding moves the point's z to
    /// the box's centre before testing it.
    /// </summary>
    static BoxCollider Box(GameObject g, float w, float h, float d = 10f, bool trigger = false)
    {
        BoxCollider b = g.AddComponent<BoxCollider>();
        b.size = new Vector3(w, h, d);
        b.isTrigger = trigger;
        return b;
    }

    /// <summary>
    /// Without a clip name the source is added empty; with one, the clip comes from Resources.Load.
    /// </summary>
    static AudioSource Audio(GameObject g, string clip = null)
    {
        AudioSource a = g.AddComponent<AudioSource>();
        if (clip != null) a.clip = (AudioClip)Resources.Load(clip);
        return a;
    }

    /// What every scene but Logo holds: the wipe that GameSelectScript starts, and the back button.
    static void Common(int isGameLevel)
    {
        // The wipe built here is passed through Engine.Prefab and handed to GameSelectScript as
        // gotoLevel.
        GameObject wipe = Obj("ClearanceAnimation", 0, 0);
        wipe.tag = "levelanim";
        Sprite(wipe, Atlas("clearance"), "clearance");
        wipe.AddComponent<ClearanceAnimation>();
        GameObject select = Obj("GameSelectScript", 0, 0);
        select.AddComponent<GameSelectScript>().gotoLevel = Engine.Prefab(wipe);

        GameObject back = Obj("BackButton", 0, 0);
        Sprite(back, Atlas("back_img", "back_img_clk"), "back_img");
        Box(back, 80, 80);
        GUIBackButton b = back.AddComponent<GUIBackButton>();
        b.effect_img = "back_img_clk";
        // The callers pass 1 for the four games, 0 for Select and -1 for Loading.
        b.isGameLevel = isGameLevel;
    }

    /// The logo's animation clip: it calls each of these on the Logo at its time.
    class LogoClip : MonoBehaviour
    {
        /// <summary>
        /// events and times run in parallel, both nine long, with the times rising.
        /// </summary>
        static readonly string[] events = { "PlaySound2Appear", "PlaySound2Jump", "YDropDown", "ADropDown", "B1DropDown", "B2DropDown", "YinZhang", "PlaySound2Baby", "LoadHome" };
        static readonly float[] times = { 0.2f, 0.8f, 1.4f, 1.6f, 1.8f, 2.0f, 2.6f, 3.0f, 4.0f };
        float time;
        int next;

        void Update()
        {
            time += Time.deltaTime;
            // Each event fires once, because next never goes back. A long step can fire several
            // events in one Update. The 1e-4 margin lets sums of 1/30 s, which rounding can leave
            // just under a time such as 0.2, still fire on the sixth frame.
            for (; next < events.Length && times[next] <= time + 1e-4f; next++) gameObject.SendMessage(events[next]);
        }
    }

    static void Logo()
    {
        GameObject logo = Obj("Logo", 0, 0);
        Audio(logo);
        // Each of the six parts gets its own one-sprite atlas and its own AudioSource.
        foreach (string child in new[] { "2", "a", "b1", "b2", "y", "yz" })
        {
            GameObject c = Obj(child, 0, 0, 0, logo);
            Sprite(c, Atlas("logo_" + child), "logo_" + child);
            Audio(c);
        }
        logo.AddComponent<Logo>();
        logo.AddComponent<LogoClip>();
    }

    static void Loading()
    {
        Common(-1);
        GameObject loading = Obj("Loading", 0, 0);
        Loading l = loading.AddComponent<Loading>();
        l.TextObject = Obj("TextObject", 0, 150);
        Sprite(l.TextObject, Atlas("load_text"), "load_text");
        l.BtnObject = Obj("BtnObject", 0, -250);
        Sprite(l.BtnObject, Atlas("load_btn"), "load_btn");
        Box(l.BtnObject, 240, 120);
        l.BtnObject.AddComponent<LoadingButton>();

        exAtlas quitAtlas = Atlas("quit_panel", "quit_yes", "quit_no");
        // The open panel spans x and y -300..300 at z -3, so it lies over the button at y -250 and
        // in front of it.
        GameObject panel = Obj("HG_GameQuit", 0, 0, -3);
        Sprite(panel, quitAtlas, "quit_panel");
        Box(panel, 600, 600);
        HG_GameQuit q = panel.AddComponent<HG_GameQuit>();
        // Yes and No sit at local z -0.1, just in front of the panel. The panel's own OnTouchDown
        // checks their boxes, since they carry no TouchBase of their own.
        q.Yes = Obj("Yes", -120, -100, -0.1f, panel);
        Sprite(q.Yes, quitAtlas, "quit_yes");
        Box(q.Yes, 160, 100);
        q.No = Obj("No", 120, -100, -0.1f, panel);
        Sprite(q.No, quitAtlas, "quit_no");
        Box(q.No, 160, 100);
    }

    static void Select()
    {
        Common(0);
        exAtlas atlas = Atlas("sel_icon_0", "sel_icon_1", "sel_icon_2", "sel_icon_3", "sel_icon_clk_0", "sel_icon_clk_1", "sel_icon_clk_2", "sel_icon_clk_3");
        for (int i = 0; i < 4; i++)
        {
            // The icons stand at x -330, -110, 110 and 330. Their 200-wide boxes leave a gap of 20
            // between neighbours.
            GameObject icon = Obj("icon" + i, -330 + 220 * i, 0);
            Sprite(icon, atlas, "sel_icon_" + i);
            Box(icon, 200, 200);
            icon.AddComponent<SelectIcon>();
        }
    }
}
