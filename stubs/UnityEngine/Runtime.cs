// Stand-in for the rest of the Unity engine that the scripts touch: time, input, screen,
// application, log, resources, camera, physics components, sound (written to the log), plain
// holders (particles, animator, renderer, textures), the attributes and the enums.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime;
        public static int frameCount;
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool held, wasHeld;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>
        /// The button number is ignored in all three calls, so every button reports the one held
        /// flag set by Engine.Pointer.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return held && !wasHeld; }
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonUp(int button) { return !held && wasHeld; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class Application
    {
        /// <summary>
        /// This is fixed at Android whatever machine runs it, while Unity reports the real
        /// platform.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static string loadedLevelName = "";

        /// The scene loads at the end of the frame.
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        public static void Quit()
        {
            Engine.quit = true;
            Engine.Log("quit");
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild = true;

        public static void Log(object message) { Engine.Log(message.ToString()); }
        public static void LogError(object message) { Engine.Log("error " + message); }
    }

    /// <summary>
    /// Load never gives null here, unlike Unity, which gives null when nothing is found at the
    /// path.
    /// </summary>
    public static class Resources
    {
        /// Art and sound are blank: a path gives a clip named after it.
        public static Object Load(string path) { return new AudioClip { name = path }; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 384f;

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// The enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger, enabled = true;

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class Collision
    {
        public Collider collider;
    }

    /// Moves by its velocity each frame; the first collision stops it for good.
    public class Rigidbody : Component
    {
        /// <summary>
        /// No gravity, drag or mass acts on it here, unlike a Unity Rigidbody, which falls by
        /// default.
        /// </summary>
        public Vector3 velocity;
        public float sleepVelocity, sleepAngularVelocity;
        internal bool stopped;

        public void AddForce(Vector3 force)
        {
            if (!stopped) velocity += force * Time.deltaTime;
        }
    }

    public class AudioClip : Object { }

    /// Playing writes "sound <clip>" to the log; stopping a playing source writes "stop <clip>".
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, isPlaying;

        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying) Engine.Log("sound " + clip.name);
        }

        public void PlayOneShot(AudioClip c) { Engine.Log("sound " + c.name); }

        /// <summary>
        /// Pause is the same as Stop here, so nothing can resume, while Unity's Pause keeps the
        /// playback position for UnPause.
        /// </summary>
        public void Pause() { Stop(); }

        public void Stop()
        {
            if (isPlaying) Engine.Log("stop " + clip.name);
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { ints[name] = value; }

        public int GetInteger(string name)
        {
            int v;
            ints.TryGetValue(name, out v);
            return v;
        }
    }

    public class Texture : Object { }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// Draws nothing.
    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    /// There is no immediate-mode GUI: no button is ever pressed.
    public static class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
    }

    public class HideInInspector : Attribute { }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so adding a component never adds the required one, unlike Unity.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public enum KeyCode { Backspace, Escape }

    public enum RuntimePlatform { WindowsEditor, Android }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public enum WrapMode { Once, Loop }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Icelandic, Indonesian, Italian, Japanese,
        Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak,
        Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Hungarian, Unknown
    }
}
