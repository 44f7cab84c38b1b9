/*
 * Checks the shared helpers one at a time: HGSound cues through the lines they add to Engine.log,
 * language picking and the language popup, the Proxy store and SingletonProvider, screen-width
 * scaling, the fade helper, clip building in Extern and the click effect of TestScript. Tests that
 * change Application.systemLanguage or Screen.width set them back at the end, so later tests start
 * from the default values.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// The shared parts: sounds, language, helpers and effects.
public class SharedTests
{
    [Fact]
    public void EveryCuePlaysItsClipAndChannelsLoopUntilTheirStop()
    {
        Host.Start("Empty");
        // Finds each public static HGSound method whose name starts with sound_, does not end in
        // Stop and takes no arguments, and requires each call to add exactly one log line for a
        // clip under Sound/.
        foreach (MethodInfo m in typeof(HGSound).GetMethods(BindingFlags.Public | BindingFlags.Static))
        {
            if (!m.Name.StartsWith("sound_") || m.Name.EndsWith("Stop") || m.GetParameters().Length > 0) continue;
            int n = Engine.log.Count;
            m.Invoke(null, null);
            Assert.Equal(n + 1, Engine.log.Count);
            Assert.StartsWith("sound Sound/", Engine.log.Last());
        }
        Engine.log.Clear();
        HGSound.sound_weed_broom();
        HGSound.sound_sp_windmill();
        HGSound.sound_weed_broomStop();
        Engine.LoadLevel("Empty");
        HGSound.sound_sp_seesaw(0);
        HGSound.sound_sp_seesawStop();
        HGSound.sound_sp_windmillStop();
        // Broom and windmill both start and only broom is stopped; the scene load adds no stop
        // line, and the windmill's stop is still logged after it, so the channel outlives the
        // load. The list also ties broom to TY_cc_002, windmill to TY_yd_003 and seesaw to
        // TY_yd_001.
        Assert.Equal(new[] { "sound Sound/TY_cc_002", "sound Sound/TY_yd_003", "stop Sound/TY_cc_002", "load Empty",
            "sound Sound/TY_yd_001", "stop Sound/TY_yd_001", "stop Sound/TY_yd_003" }, Engine.log);

        // Given an object with its own AudioSource, the seed sound plays on that source, whose
        // clip is named by its path Sound/TY_yy_001.
        AudioSource own = new GameObject("seed").AddComponent<AudioSource>();
        HGSound.sound_gr_seekinto(own.gameObject);
        Assert.True(own.isPlaying);
        Assert.Equal("Sound/TY_yy_001", own.clip.name);
    }

    [Fact]
    public void GetLanguageGivesTheTwoLetterCodeAndEnglishForAnyOther()
    {
        // Each system language gives its two-letter code; Unknown has none, so the answer is
        // English.
        Application.systemLanguage = SystemLanguage.Finnish;
        Assert.Equal("fi", UtilInfo.GetLanguage());
        Application.systemLanguage = SystemLanguage.Chinese;
        Assert.Equal("zh", UtilInfo.GetLanguage());
        Application.systemLanguage = SystemLanguage.Unknown;
        Assert.Equal("en", UtilInfo.GetLanguage());
        Application.systemLanguage = SystemLanguage.English;
    }

    /// <summary>
    /// The popup starts with one own item; Engine.Step runs a frame so LanguageSelection can fill
    /// the list before it is returned.
    /// </summary>
    static UIPopupList LanguagePopup()
    {
        GameObject g = new GameObject("language");
        UIPopupList list = g.AddComponent<UIPopupList>();
        list.items.Add("Own");
        g.AddComponent<LanguageSelection>();
        Engine.Step();
        return list;
    }

    [Fact]
    public void LanguageSelectionListsTheKnownLanguagesOrKeepsItsOwnAndSetsTheChosenOne()
    {
        Host.Start("Empty");
        // With known languages, the popup's own items are replaced by them and the current
        // language is selected; setting the popup's value sets Localization.language.
        Localization.knownLanguages = new[] { "English", "Deutsch" };
        Localization.language = "Deutsch";
        UIPopupList list = LanguagePopup();
        Assert.Equal(new[] { "English", "Deutsch" }, list.items);
        Assert.Equal("Deutsch", list.value);
        list.value = "English";
        Assert.Equal("English", Localization.language);

        // With no known languages, the popup keeps its own item, and choosing it still becomes the
        // language.
        Localization.knownLanguages = null;
        list = LanguagePopup();
        Assert.Equal(new[] { "Own" }, list.items);
        list.value = "Own";
        Assert.Equal("Own", Localization.language);
    }

    [Fact]
    public void ProxyStoresReplacesGivesRemovesAndClears()
    {
        // A second add under the same key replaces the first; a removed key gives null, and
        // clearProxy removes b as well.
        Proxy.addProxy("a", "one");
        Proxy.addProxy("a", "two");
        Proxy.addProxy("b", "three");
        Assert.Equal("two", Proxy.getProxy<string>("a"));
        Proxy.removeProxy("a");
        Assert.Null(Proxy.getProxy<string>("a"));
        Proxy.clearProxy();
        Assert.Null(Proxy.getProxy<string>("b"));
    }

    class Made
    {
        /// <summary>
        /// Counts constructor calls, so the test can see how many instances the provider made.
        /// </summary>
        public static int count;
        public Made() { count++; }
    }

    [Fact]
    public void SingletonProviderMakesOneOnFirstUse()
    {
        // Only this test uses the private Made type, so the count starts at zero; two reads of
        // Instance give one object and one constructor call.
        Assert.Equal(0, Made.count);
        Assert.Same(SingletonProvider<Made>.Instance, SingletonProvider<Made>.Instance);
        Assert.Equal(1, Made.count);
    }

    [Fact]
    public void AdapterUIScaleScalesItsObjectsForAWiderScreen()
    {
        Host.Start("Empty");
        // Against a 1024-wide base, a 1366-wide screen scales x by 1366 / 1024 ≈ 1.334, checked to
        // three decimals, while z stays 1; the width is set back after.
        Screen.width = 1366;
        GameObject panel = new GameObject("panel");
        new GameObject("adapter").AddComponent<AdapterUIScale>().list = new[] { panel };
        Engine.Step();
        Assert.Equal(1366f / 1024, panel.transform.localScale.x, 3);
        Assert.Equal(1f, panel.transform.localScale.z);
        Screen.width = 1024;
    }

    static exSprite Sprite(string name, params string[] atlas)
    {
        // The fresh atlas gets one element per given name, so element indexes follow the argument
        // order.
        exSprite s = new GameObject(name).AddComponent<exSprite>();
        s.atlas = ScriptableObject.CreateInstance<exAtlas>();
        s.atlas.elements = atlas.Select(n => new exAtlas.Element { name = n }).ToArray();
        return s;
    }

    [Fact]
    public void GameFadeToFadesInAndKeepsOrFadesOutAndDestroys()
    {
        Host.Start("Empty");
        exSprite fadeIn = Sprite("in"), fadeOut = Sprite("out");
        // Fades fadeIn from alpha 0 to 1 over one second and keeps its object; the alpha is 0 at
        // once.
        GameFadeTo.NewObject(fadeIn.gameObject, 0f, 1f, 1f, false);
        Assert.Equal(0f, fadeIn.color.a);
        // After 0.3 s the fading-out sprite is partway; after 1.3 s in all, fadeIn is opaque and
        // alive while fadeOut's object is destroyed, which Unity's bool conversion shows as false.
        GameFadeTo.Devitrification(fadeOut.gameObject, true);
        Host.Wait(0.3f);
        Assert.InRange(fadeOut.color.a, 0.01f, 0.99f);
        Host.Wait(1f);
        Assert.Equal(1f, fadeIn.color.a);
        Assert.True(fadeIn.gameObject);
        Assert.False(fadeOut.gameObject);
    }

    [Fact]
    public void ExternBuildsASixthSecondClipThatPlaysByDefault()
    {
        Host.Start("Empty");
        // Atlas element 0 is x, so pig_4 and pig_5 are elements 1 and 2.
        exSprite s = Sprite("role", "x", "pig_4", "pig_5");
        exSpriteAnimClip clip = Extern.getSportRoleAnimClip(s.atlas, new[] { "pig_4", "pig_5" });
        Assert.Equal(new[] { 1, 2 }, clip.frameInfos.Select(f => f.index));
        // Each frame lasts 1/6 s, so two frames make 2/6 ≈ 0.3333 s.
        Assert.Equal(2f / 6, clip.length, 4);
        // Adding the clip also starts it: at 0.1 s frame 0 (0 to 0.1667 s) shows pig_4, and at 0.2
        // s frame 1 shows pig_5.
        Extern.AddexSpriteAnimClip(s.gameObject.AddComponent<exSpriteAnimation>(), clip);
        Engine.Step(0.1f);
        Assert.Equal("pig_4", s.spriteName);
        Engine.Step(0.1f);
        Assert.Equal("pig_5", s.spriteName);
    }

    [Fact]
    public void TestScriptMakesItsEffectOnEachClick()
    {
        Host.Start("Empty");
        GameObject effect = Engine.Prefab(new GameObject("stars"));
        new GameObject("test").AddComponent<TestScript>().ParticleStarSystem = effect;
        // Each pass presses and then releases the pointer at the origin, with a frame after each;
        // the two clicks must leave two objects named stars.
        for (int i = 0; i < 2; i++)
        {
            Engine.Pointer(Vector3.zero, true);
            Engine.Step();
            Engine.Pointer(Vector3.zero, false);
            Engine.Step();
        }
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "stars"));
    }
}
