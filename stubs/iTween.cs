// Stand-in for the iTween plug-in, written from its callers: MoveTo (to a position or along a
// path), ScaleTo, RotateTo, RotateBy (in degrees) and ValueTo, each a component on the tweened
// object that eases linearly to its target over "time" after "delay", sending onupdate and
// oncomplete to the object or to their targets.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutElastic, easeInCirc, easeOutSine, easeInBack, easeOutCubic, easeOutBack }

    string type;
    Hashtable args;
    float begin, time;
    bool running;
    Vector3 from, to;
    Vector3[] path;
    float fromValue, toValue;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotateby", args); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

    /// Ends every tween on the object.
    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>()) t.End();
    }

    static void Launch(GameObject target, string type, Hashtable args)
    {
        // A new tween takes over from one of the same kind.
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.type == type) old.End();
        iTween t = target.AddComponent<iTween>();
        t.type = type;
        t.args = args;
        t.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        t.begin = Time.time + (args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f);
    }

    void End()
    {
        enabled = false;
        Destroy(this);
    }

    void Update()
    {
        if (Time.time < begin) return;
        if (!running) Begin();
        // Progress here is linear in time and any easetype in args is ignored, while the real
        // iTween eases by the given type, easeOutExpo when none is given.
        float p = time <= 0f ? 1f : Mathf.Clamp01((Time.time - begin) / time);
        object value = null;
        switch (type)
        {
            case "move":
                transform.position = path == null ? Vector3.Lerp(from, to, p) : OnPath(p);
                break;
            case "scale":
                transform.localScale = Vector3.Lerp(from, to, p);
                break;
            case "value":
                float v = fromValue + (toValue - fromValue) * p;
                value = args["from"] is int ? (object)(int)Math.Round(v) : v;
                break;
            default:
                transform.eulerAngles = Vector3.Lerp(from, to, p);
                break;
        }
        Send("onupdate", value);
        if (p >= 1f)
        {
            End();
            Send("oncomplete", null);
        }
    }

    void Begin()
    {
        running = true;
        switch (type)
        {
            case "move":
                from = transform.position;
                if (args.ContainsKey("path")) path = (Vector3[])args["path"];
                else to = (Vector3)args["position"];
                break;
            case "scale":
                from = transform.localScale;
                to = (Vector3)args["scale"];
                break;
            case "rotate":
                from = transform.eulerAngles;
                to = (Vector3)args["rotation"];
                break;
            case "rotateby":
                from = transform.eulerAngles;
                to = from + (Vector3)args["amount"];
                break;
            default:
                fromValue = Convert.ToSingle(args["from"]);
                toValue = Convert.ToSingle(args["to"]);
                break;
        }
    }

    /// The point at p of the way along the path, each leg taking an equal share of the time.
    Vector3 OnPath(float p)
    {
        if (path.Length == 1) return path[0];
        float f = p * (path.Length - 1);
        int i = Math.Min((int)f, path.Length - 2);
        // The stub moves along straight legs between the nodes, while the real iTween moves along
        // a curve through them.
        return Vector3.Lerp(path[i], path[i + 1], f - i);
    }

    void Send(string key, object value)
    {
        if (!args.ContainsKey(key)) return;
        GameObject target = args[key + "target"] as GameObject;
        if (ReferenceEquals(target, null)) target = gameObject;
        else if (!target) return;
        target.SendMessage((string)args[key], value, SendMessageOptions.DontRequireReceiver);
    }
}

/// A named path of nodes placed in a scene.
public class iTweenPath : MonoBehaviour
{
    public string pathName;
    public Vector3[] nodes = new Vector3[0];

    public static Vector3[] GetPath(string requestedName)
    {
        foreach (iTweenPath p in FindObjectsOfType<iTweenPath>())
            if (p.pathName == requestedName) return p.nodes;
        return null;
    }
}
