// Stand-in for the ex2D sprite plug-in, written from its callers: atlases of named elements,
// sprites that show one element of an atlas, and sprite animations that step a sprite through
// the frames of a clip, sending the event a frame carries. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class exAtlas : ScriptableObject
{
    public class Element
    {
        public string name;
    }

    public Element[] elements = new Element[0];

    public int GetIndexByName(string name)
    {
        for (int i = 0; i < elements.Length; i++)
            if (elements[i].name == name) return i;
        return -1;
    }
}

public class exPlane : MonoBehaviour
{
    public enum Anchor { TopLeft, MidCenter }

    public Anchor anchor = Anchor.MidCenter;
}

public class exSprite : exPlane
{
    public exAtlas atlas;
    public int index = -1;
    public Color color = Color.white;
    public Vector2 scale = Vector2.one;
    public bool useTextureOffset = true;

    public void SetSprite(exAtlas atlas, int index, bool useTextureSize = true)
    {
        this.atlas = atlas;
        this.index = index;
    }

    /// The name of the element shown, or "" when none is.
    public string spriteName
    {
        get { return atlas != null && index >= 0 && index < atlas.elements.Length ? atlas.elements[index].name : ""; }
    }
}

public class exSpriteAnimClip : ScriptableObject
{
    public enum StopAction { STOP, KeepPose }

    public class FrameInfo
    {
        public exAtlas atlas;
        public int index;
        public float length;
        /// When set, the method sent to the animation's object, with eventInt, as the frame shows.
        public string eventName;
        public int eventInt;
    }

    public List<FrameInfo> frameInfos = new List<FrameInfo>();
    public float length = 1f;
    public float speed = 1f;
    public WrapMode wrapMode = WrapMode.Once;
    /// STOP shows the sprite from before the clip again when it ends; KeepPose keeps its last frame.
    public StopAction stopAction = StopAction.STOP;
}

public class exSpriteAnimation : MonoBehaviour
{
    public List<exSpriteAnimClip> animations = new List<exSpriteAnimClip>();
    public exSpriteAnimClip defaultAnimation;
    public bool playAutomatically;

    exSpriteAnimClip playing;
    int frame;
    float time;
    exAtlas srcAtlas;
    int srcIndex;

    void Start()
    {
        if (playAutomatically) PlayDefault();
    }

    public void AddAnimation(exSpriteAnimClip clip) { animations.Add(clip); }

    public void PlayDefault() { Play(defaultAnimation); }

    public void Play(string name) { Play(animations.Find(c => c.name == name)); }

    void Play(exSpriteAnimClip clip)
    {
        if (clip == null) return;
        exSprite s = GetComponent<exSprite>();
        srcAtlas = s.atlas;
        srcIndex = s.index;
        playing = clip;
        time = 0f;
        ShowFrame(0);
    }

    public void Stop() { playing = null; }

    /// Shows frame n of the named clip without playing it.
    public void SetFrame(string name, int n) { Show(animations.Find(c => c.name == name), n); }

    void Show(exSpriteAnimClip clip, int n)
    {
        exSpriteAnimClip.FrameInfo f = clip.frameInfos[n];
        GetComponent<exSprite>().SetSprite(f.atlas, f.index);
    }

    void Update()
    {
        if (playing == null || playing.frameInfos.Count == 0) return;
        time += Time.deltaTime * playing.speed;
        float total = 0f;
        foreach (exSpriteAnimClip.FrameInfo f in playing.frameInfos) total += f.length;
        if (time >= total)
        {
            if (playing.wrapMode != WrapMode.Loop)
            {
                if (playing.stopAction == exSpriteAnimClip.StopAction.STOP) GetComponent<exSprite>().SetSprite(srcAtlas, srcIndex);
                else Show(playing, playing.frameInfos.Count - 1);
                playing = null;
                return;
            }
            time %= total;
        }
        int i = 0;
        for (float t = playing.frameInfos[0].length; t <= time; t += playing.frameInfos[i].length) i++;
        if (i != frame) ShowFrame(i);
    }

    void ShowFrame(int n)
    {
        frame = n;
        Show(playing, n);
        exSpriteAnimClip.FrameInfo f = playing.frameInfos[n];
        if (f.eventName != null) gameObject.SendMessage(f.eventName, f.eventInt);
    }
}
