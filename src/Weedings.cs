/*
 * Forwards a touch on a weed to its parent's ClickToMe, passing the weed itself, and returns
 * false.
 */
using UnityEngine;

public class Weedings : TouchBase
{
    public override bool OnTouchDown(Vector3 T)
    {
        transform.parent.SendMessage("ClickToMe", gameObject, SendMessageOptions.DontRequireReceiver);
        return false;
    }
}
