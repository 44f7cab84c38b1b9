/*
 * Fills the required popup list with Localization's known languages and selects the current one.
 * Whatever the user picks is written back to Localization.language through the onChange callback.
 */
using UnityEngine;
using System.Resources;

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
    UIPopupList mList;

    void Start()
    {
        mList = GetComponent<UIPopupList>();

        // When no languages are known the list items are left as they are, but the change handler
        // is still registered.
        if (Localization.knownLanguages != null)
        {
            mList.items.Clear();
            for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
                mList.items.Add(Localization.knownLanguages[i]);
            mList.value = Localization.language;
        }
        EventDelegate.Add(mList.onChange, OnChange);
    }

    /// <summary>
    /// UIPopupList.current is the list raising the change event, so its value is the new choice.
    /// </summary>
    void OnChange() { Localization.language = UIPopupList.current.value; }
}
