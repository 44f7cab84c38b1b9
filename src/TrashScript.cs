/*
 * Controls one draggable trash item. It starts as a physics body pushed downward on each OnUpdate.
 * After 5 s its rigidbody is removed, the resting pose is saved and touch is enabled. Only one
 * item can be held at a time. Releasing it over the box for type/2 leaves a fading copy, plays a
 * star and destroys the item; otherwise, on touch-over or drag-out, it tweens back to its saved
 * pose.
 */
using UnityEngine;

public class TrashScript : TouchBase
{

    /// <summary>
    /// Static lock shared by all items, so only one can be picked up at a time.
    /// </summary>
    private static bool isUsed = false;

    bool isWhoUsed = false;

    private Vector3 srcPosition;

    private Vector3 srcRotation;

    int type = -1;

    exSprite mysprite;

    bool isdied = false;

    private void RemoveAllRigidbody()
    {
        if (rigidbody != null)
        {
            Destroy(rigidbody);
        }

        // Saved after the physics phase, so a released item returns to where it landed.
        this.srcPosition = this.transform.position;
        this.srcRotation = this.transform.localEulerAngles;
        OpenTouchEvent();
    }

    static float hittime = 0f;

    void Start()
    {

        // Every Start resets the shared hittime. The first collision sets it to 100, and this
        // class only ever sets it to 0 or 100.
        hittime = 0;
        // Touch stays off until RemoveAllRigidbody runs.
        CloseTouchEvent();
        ClearDragOutState();
        // Thresholds of 2 let bodies fall asleep sooner, so the pile settles.
        rigidbody.sleepVelocity = 2f;
        rigidbody.sleepAngularVelocity = 2f;
        exSprite m = GetComponent<exSprite>();
        string name = m.atlas.elements[m.index].name;
        // A digit character minus '0' gives its value, so a ninth character of '3' gives type 3.
        // The sprite name needs a digit at index 8.
        type = name[8] - '0';
        this.mysprite = m;
        Invoke("RemoveAllRigidbody", 5f);

    }
    void OnCollisionEnter(Collision collision)
    {
        if (hittime <= 0)
        {
            hittime = 100f;
            HGSound.sound_tr_hit();
        }
    }

    void OnDestroy()
    {
    }

    public override void OnUpdate()
    {

        if (rigidbody != null)
        {
            // Adds 110 units of downward force per update while the rigidbody still exists.
            rigidbody.AddForce(Vector3.up * -1f * 110);
        }

    }
    public override bool OnTouchDown(Vector3 T)
    {
        return whenClickDownObject();

    }
    public override bool OnTouchMove(Vector3 T)
    {
        T = FollowPosition(T);

        return true;
    }
    /// <summary>
    /// Raises the touch up event.
    /// </summary>
    public override void OnTouchUp(Vector3 T)
    {

        if (isWhoUsed)
        {   
            Vector3 p = transform.position;
            // Integer division pairs sprite types to boxes: types 0–1 go to box 0, 2–3 to box 1,
            // 4–5 to box 2.
            if (GameTrash.Single.IsHitTrashBoxBound(p, type / 2))
            {
                // A plain sprite copy at the same pose is faded out in place of the destroyed
                // item.
                GameObject temp = new GameObject("TEMP_OBJECT");
                exSprite sp = temp.AddComponent<exSprite>();
                sp.SetSprite(mysprite.atlas, mysprite.index, true);
                GameFadeTo.Devitrification(temp, true);
                {
                    temp.transform.position = this.transform.position;
                    temp.transform.localRotation = this.transform.localRotation;
                }
                GameTrash.Single.PlayStarEffect(type/2);
                Destroy(this.gameObject);
                HGSound.sound_tr_single();
                // Marks the item so a later release skips the click-back sound.
                isdied = true;

            }
        }
    }

    public override void OnTouchOver(Vector3 T)
    {
        ReleaseEffect();
        releaseMoveObject();
    }
    public override void OnDragOut()
    {
        ReleaseEffect();
        releaseMoveObject();
    }
    private void ClickDownEffect()
    {
        iTween.Stop(this.gameObject);
        iTween.ScaleTo(this.gameObject, Vector3.one * 1.2f, 0.4f);
    }

    private void ReleaseEffect()
    {
        iTween.Stop(this.gameObject);
        this.transform.localScale = Vector3.one;
    }

    bool whenClickDownObject()
    {
        if (!isUsed)
        {
            isUsed = true;
            // Trigger mode lets the held item pass through other items; WakeUp undoes it after the
            // 0.5 s return tween.
            this.collider.isTrigger = true;
            isWhoUsed = true;
            Vector3 P = transform.position ;
            // z of -0.01 puts the held item in front of the others.
            P.z = -0.01f;
            transform.position = P;
            ClickDownEffect();
            HGSound.sound_tr_click();
            return true;
        }
        // Returns false while another item holds the lock.
        return false;
    }

    void releaseMoveObject()
    {
        if (isWhoUsed)
        {
            isWhoUsed = false;
            // Releases the shared lock so another item can be picked up.
            isUsed = false;
            iTween.MoveTo(this.gameObject, this.srcPosition, 0.5f);
            iTween.RotateTo(this.gameObject, this.srcRotation, 0.5f);
            Invoke("WakeUp", 0.5f);
            if (!isdied)
                HGSound.sound_tr_clickback();
        }
    }

    void WakeUp()
    {
        this.collider.isTrigger = false;
    }
}
