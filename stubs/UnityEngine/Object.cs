// Stand-in for the Unity engine's object model: Object (with Unity's fake null), GameObject,
// Component, Behaviour, MonoBehaviour and Transform. Plain C#, driven by Engine; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        /// <summary>
        /// Only a GameObject can be copied: any other Object throws InvalidCastException here,
        /// while Unity also clones components.
        /// </summary>
        public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject g = Engine.Clone((GameObject)original, false);
            g.transform.position = position;
            g.transform.eulerAngles = rotation.eulerAngles;
            Engine.Wake(g);
            return g;
        }

        public static void Destroy(Object obj, float t = 0f) { Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject g = obj as GameObject ?? ((Component)obj).gameObject;
            g.dontDestroy = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> r = new List<T>();
            foreach (GameObject g in Engine.objects.ToArray())
                if (g.activeInHierarchy) r.AddRange(g.GetComponents<T>());
            return r.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool dontDestroy, isPrefab;
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            // Unity runs Awake inside AddComponent on an active object. Here Awake waits while a
            // scene is being built, until LoadLevel wakes the whole scene, and it runs even on an
            // inactive object.
            if (!isPrefab && !Engine.building) Engine.Awake(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed) return (T)c;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> r = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed) r.Add((T)c);
            return r.ToArray();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> r = new List<T>(GetComponents<T>());
            foreach (Transform t in transform.children.ToArray())
                if (t.gameObject.active) r.AddRange(t.gameObject.GetComponentsInChildren<T>());
            return r.ToArray();
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) found |= Engine.Call(c, methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        // A name, or a path such as "Ad/UIRoot/PanelAd" read from the root down.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject g in Engine.objects)
            {
                if (!g.activeInHierarchy || g.name != path[path.Length - 1]) continue;
                Transform t = g.transform;
                int i = path.Length - 2;
                for (; i >= 0 && t.parent != null && t.parent.name == path[i]; i--) t = t.parent;
                if (i < 0) return g;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object carries gives an empty array, unlike Unity, which throws when
            // the tag is not defined in the project.
            return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, time = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
    }

    public class Transform : Component
    {
        Vector3 lp, le, ls = Vector3.one;
        Transform p;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return p; }
            set
            {
                // The world position and rotation stay where they are.
                Vector3 w = position, e = eulerAngles;
                if (p != null) p.children.Remove(this);
                p = value;
                if (p != null) p.children.Add(this);
                position = w;
                eulerAngles = e;
            }
        }

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Vector3 localEulerAngles { get { return le; } set { le = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Quaternion localRotation { get { return Quaternion.Euler(le.x, le.y, le.z); } set { le = value.eulerAngles; } }

        public Vector3 lossyScale { get { return p == null ? ls : Vector3.Scale(p.lossyScale, ls); } }

        public Vector3 eulerAngles
        {
            // Each axis is the plain sum of the parent's and local angles, not a composed
            // rotation, and it is not wrapped into 0..360 as Unity's is.
            get { return p == null ? le : p.eulerAngles + le; }
            set { le = p == null ? value : value - p.eulerAngles; }
        }

        public Vector3 position
        {
            get { return p == null ? lp : p.position + Turn(Vector3.Scale(p.lossyScale, lp), p.eulerAngles.z); }
            set
            {
                if (p == null) { lp = value; return; }
                Vector3 d = Turn(value - p.position, -p.eulerAngles.z), s = p.lossyScale;
                lp = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        // The game is flat: rotations turn about z only.
        static Vector3 Turn(Vector3 v, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, c = (float)System.Math.Cos(r), s = (float)System.Math.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        /// <summary>
        /// Only a direct child's exact name matches; unlike Unity's Find, a path such as "a/b" is
        /// not walked.
        /// </summary>
        public Transform FindChild(string name) { return children.Find(t => t.name == name); }
    }
}
