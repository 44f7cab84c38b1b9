// Stand-in for the NGUI parts the language popup uses, written from its caller: a popup list
// whose value raises onChange, event delegates, and the known languages.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    /// The list whose onChange is running.
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string selected;

    public string value
    {
        get { return selected; }
        set
        {
            if (selected == value) return;
            selected = value;
            current = this;
            foreach (EventDelegate d in onChange.ToArray()) d.callback();
            current = null;
        }
    }
}

public class EventDelegate
{
    public delegate void Callback();

    public Callback callback;

    public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate { callback = callback }); }
}

public static class Localization
{
    public static string[] knownLanguages;
    public static string language;
}
