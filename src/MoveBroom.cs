/*
 * Drives the cloned broom from touch input. Touch down starts the sweep animation and sound,
 * moving drags the broom, and lifting or dragging out stops both. The first touch also slides
 * WeedBroom's hand back offscreen. DestroyMyself sweeps the broom off to x=650 over 1 s and
 * destroys it after 1.5 s.
 */
using System;
using UnityEngine;

public class MoveBroom : TouchSingleBase<MoveBroom>
{
    exSpriteAnimation anim;
    void Start()
    {
        anim = GetComponent<exSpriteAnimation>();
        ClearDragOutState();
    }
    //Touch down over(Bad)
    public override bool OnTouchDown(Vector3 T)
    {
        HandleSomething();
        BeginCleaning();
        return true;
    }
    //Touch move
    public override bool OnTouchMove(Vector3 T)
    {
        T = FollowPosition(T);
        return true;
    }
    //Touch up end(should be idle)
    public override void OnTouchUp(Vector3 T)
    {
        StopCleaning();
    }
    //Touch drag up(if want to new over a touch) overrider.
    public override void OnDragOut()
    {
        StopCleaning();
    }

    void BeginCleaning()
    {
        anim.PlayDefault();
        HGSound.sound_weed_broom();
    }

    void StopCleaning()
    {
        anim.Stop();
        HGSound.sound_weed_broomStop();
    }

    /// <summary>
    /// Per instance, so the hand is sent back only on this broom's first touch.
    /// </summary>
    bool ishandle = true;
    void HandleSomething()
    {
        if (ishandle)
        {
            ishandle = false;
            WeedBroom.Single.MoveBackHand();
        }
    }

    public void DestroyMyself()
    {

        StopCleaning();

        Vector3 T = transform.position;
        T.x = 650f;
        // The 1 s tween finishes before the 1.5 s destroy, so the exit is seen in full.
        iTween.MoveTo(gameObject, T,1f);
        Destroy(this.gameObject, 1.5f);
    }
}
