// Stand-in for the Unity player loop, and the driver the host and tests use: it builds scenes
// through the host's builder, runs frames (Start, Update, timed calls, plain box physics,
// destruction, scene loads), takes the pointer and keys, and keeps the log (sounds, Debug, loads).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float time, repeat; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static bool building;
        internal static string pendingLevel;
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        /// Makes the named scene's objects; set by the host.
        public static Action<string> sceneBuilder;
        /// Receives each log line as it happens.
        public static Action<string> output;
        public static readonly List<string> log = new List<string>();
        public static bool quit;

        public static void Log(string line)
        {
            log.Add(line);
            if (output != null) output(line);
        }

        /// Destroys everything, seeds Random afresh and starts the clock again, so that a start
        /// plays the same whatever ran before it.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) g.dontDestroy = false;
            Unload();
            invokes.Clear();
            destroyQueue.Clear();
            log.Clear();
            pendingLevel = null;
            quit = false;
            Random.seed = 0;
            Time.time = 0f;
            Input.held = Input.wasHeld = false;
            Input.keys.Clear();
        }

        /// Loads a scene at once, as the first scene is loaded.
        public static void LoadLevel(string name)
        {
            Unload();
            Application.loadedLevelName = name;
            Log("load " + name);
            building = true;
            try { sceneBuilder(name); }
            finally { building = false; }
            foreach (GameObject g in objects.ToArray())
                if (!g.isPrefab) Wake(g);
        }

        static void Unload()
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.dontDestroy && g.transform.parent == null) DestroyNow(g);
        }

        /// Makes g and its children a prefab: a template outside the scene that never runs.
        public static GameObject Prefab(GameObject g)
        {
            g.isPrefab = true;
            objects.Remove(g);
            foreach (Transform t in g.transform.children) Prefab(t.gameObject);
            return g;
        }

        /// Sets the pointer, in screen pixels, and whether the button is held, for the next frames.
        public static void Pointer(Vector3 screen, bool held)
        {
            Input.mousePosition = screen;
            Input.held = held;
        }

        /// Presses a key for the next frame.
        public static void Key(KeyCode key) { Input.keys.Add(key); }

        /// Runs one frame of dt seconds.
        public static void Step(float dt = 1f / 30f)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            Time.frameCount++;
            Physics(dt);
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy) live.AddRange(g.GetComponents<MonoBehaviour>());
            foreach (MonoBehaviour b in live)
                if (!b.started && b.enabled && !b.destroyed) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in live)
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.time > Time.time + 1e-4f) continue;
                if (i.repeat > 0) i.time += i.repeat; else invokes.Remove(i);
                if (!i.target.destroyed) Call(i.target, i.method);
            }
            invokes.RemoveAll(i => i.target.destroyed);
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
            {
                if (d.Value > Time.time + 1e-4f) continue;
                destroyQueue.Remove(d);
                if (d.Key is GameObject) DestroyNow((GameObject)d.Key);
                else if (!d.Key.destroyed) DestroyNow((Component)d.Key);
            }
            Input.wasHeld = Input.held;
            Input.keys.Clear();
            if (pendingLevel != null)
            {
                string name = pendingLevel;
                pendingLevel = null;
                LoadLevel(name);
            }
        }

        internal static void Awake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            if (c is MonoBehaviour) Call(c, "Awake");
        }

        internal static void Wake(GameObject g)
        {
            // Awake runs here for inactive objects too; Unity waits until an object is first
            // active before calling its Awake.
            foreach (Component c in g.components.ToArray()) Awake(c);
            foreach (Transform t in g.transform.children.ToArray()) Wake(t.gameObject);
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
            foreach (Component c in g.components.ToArray()) DestroyNow(c);
            g.destroyed = true;
            objects.Remove(g);
        }

        static void DestroyNow(Component c)
        {
            if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        /// A copy of g with its children and components; references inside the copy point at the copy.
        internal static GameObject Clone(GameObject g, bool wake = true)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(g, null, map);
            foreach (Object o in map.Values)
                if (o is Component) Remap(o, map);
            if (wake) Wake(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(g.name) { tag = g.tag, active = g.active };
            map[g] = copy;
            copy.components.Clear();
            foreach (Component c in g.components)
            {
                Component k = c.Copy();
                k.gameObject = copy;
                k.awoken = k.started = false;
                if (k is Transform)
                {
                    copy.transform = (Transform)k;
                    copy.transform.children = new List<Transform>();
                }
                copy.components.Add(k);
                map[c] = k;
            }
            if (parent != null) parent.children.Add(copy.transform);
            else copy.transform.parent = null;
            foreach (Transform t in g.transform.children) CopyTree(t.gameObject, copy.transform, map);
            return copy;
        }

        static void Remap(Object o, Dictionary<Object, Object> map)
        {
            for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(o);
                    Object mapped;
                    if (v is Object && map.TryGetValue((Object)v, out mapped)) f.SetValue(o, mapped);
                    else if (v is Object[])
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                        {
                            Object e = (Object)a.GetValue(i);
                            if (!ReferenceEquals(e, null) && map.TryGetValue(e, out mapped)) a.SetValue(mapped, i);
                        }
                        f.SetValue(o, a);
                    }
                }
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// Calls the named method on the most derived class that declares it, private ones included.
        internal static bool Call(Component c, string name, object arg = null)
        {
            string key = c.GetType().FullName + "." + name + (arg == null ? "" : "+");
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (x.Name == name && x.GetParameters().Length <= 1 && (m == null || x.GetParameters().Length == (arg == null ? 0 : 1))) m = x;
                methods[key] = m;
            }
            if (m == null) return false;
            m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
            return true;
        }

        static void Physics(float dt)
        {
            List<Collider> cs = new List<Collider>();
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.activeInHierarchy) continue;
                cs.AddRange(g.GetComponents<Collider>());
                Rigidbody r = g.GetComponent<Rigidbody>();
                // Velocity is applied once per Step with that frame's dt, not on Unity's fixed
                // physics timestep, and no gravity or drag ever acts.
                if (r != null && !r.stopped) g.transform.position += r.velocity * dt;
            }
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    // Any two enabled colliders whose boxes overlap are tested here, even when
                    // neither has a Rigidbody; Unity sends trigger messages only when at least one
                    // of the pair has a Rigidbody.
                    if (a.destroyed || b.destroyed || !a.enabled || !b.enabled || !a.bounds.Intersects(b.bounds)) continue;
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(pair);
                    bool first = !touching.Contains(pair);
                    if (a.isTrigger || b.isTrigger)
                    {
                        string msg = first ? "OnTriggerEnter" : "OnTriggerStay";
                        a.gameObject.SendMessage(msg, b, SendMessageOptions.DontRequireReceiver);
                        b.gameObject.SendMessage(msg, a, SendMessageOptions.DontRequireReceiver);
                    }
                    else if (first && (a.rigidbody != null || b.rigidbody != null))
                    {
                        // Unity's solver would push the bodies apart and keep them moving. Here
                        // the first solid contact freezes each Rigidbody of the pair for good, and
                        // later overlaps of the same pair send nothing.
                        if (a.rigidbody != null) a.rigidbody.stopped = true;
                        if (b.rigidbody != null) b.rigidbody.stopped = true;
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
                    }
                }
            // No OnTriggerExit, OnCollisionStay or OnCollisionExit is ever sent: a pair that stops
            // overlapping just drops out of touching, while Unity sends exit messages.
            touching = now;
        }
    }
}
