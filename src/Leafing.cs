/*
 * Moves one leaf through two phases. First it falls at 150 units/s, spinning, until it passes
 * below the target height the manager set; then it reports its landing. After that broom contact
 * pushes it 60 units away from the broom while it turns toward a random angle, always clamped to
 * the manager's active area. Touching the dustpan destroys it and notifies the manager. Static
 * fields are shared by all leaves: count cycles the sprite names, and the timestamps throttle
 * sounds.
 */
using System;
using UnityEngine;

public class Leafing : MonoBehaviour
{

    int pos_speed = 0;
    int rot_speed = 0;

    void Start()
    {

        pos_speed = 150;

        rot_speed = UnityEngine.Random.Range(-200, 200);

        exSprite s = GetComponent<exSprite>();

        exAtlas a = s.atlas;
        // count is static, so successive leaves cycle through the four sprites (first and fifth
        // get wd_leaf_0). The check wraps it back to 0 after the last name.
        if (count < 0 || count >= text_name.Length)
        {
            count = 0;
        }
        leafbroom = 0;
        s.SetSprite(a, a.GetIndexByName(text_name[count++]), true);
    }

    /// <summary>
    /// Used only if SetTargetHeight is not called before the leaf falls.
    /// </summary>
    float targetHeight = -400;
    bool isDown = true;

    string[] text_name =
    {
        "wd_leaf_0",
        "wd_leaf_1",
        "wd_leaf_2",
        "wd_leaf_3",
    };

    void Update()
    {
        if (isDown)
        {
            transform.position -= Vector3.up * (Time.deltaTime * pos_speed);
            transform.eulerAngles += Vector3.forward * Time.deltaTime * rot_speed;

            // isDown is cleared here, so the landing is reported once. Setting targetPosition to
            // the current spot keeps the leaf still until it is pushed.
            if (transform.position.y < targetHeight)
            {
                isDown = false;
                isBroom = true;

                targetPosition = transform.position;
                targetAngles = transform.eulerAngles;
                OnDownOver();
            }
        }

        if (isBroom)
        {
            Vector3 P = transform.position;
            // Copying z makes the distance test depend only on x and y.
            targetPosition.z = P.z;
            // Within 3 units the leaf stops moving and turning; otherwise it moves up to 500 units
            // per second toward the target.
            if (Vector3.Distance(P, targetPosition) > 3f)
            {
                P = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * 500);
                LittleRotate();
            }
            // controller the move bounds.
            Bounds b = GameWeedManager.Single.LeafActiveArea.bound;
            Vector3 min = b.min;
            Vector3 max = b.max;
            if (P.x < min.x)
            {
                P.x = min.x;
            }
            else if (P.x > max.x)
            {
                P.x = max.x;
            }

            if (P.y < min.y)
            {
                P.y = min.y;
            }
            else if (P.y > max.y)
            {
                P.y = max.y;
            }
            transform.position = P;
        }
    }

    void OnDownOver()
    {
        GameWeedManager.Single.ReceiveNotificationLeafing();
    }

    static float leafbroom = 0;

    static float dusttime = 0;     // the dustpan sound.
    static int count = 0;

    bool isBroom = false;


    Vector3 targetPosition = new Vector3();

    private Vector3  targetAngles = new Vector3();

    void OnTriggerStay(Collider t)
    {
        // Forwarding stay events keeps renewing the push target while the broom rests on the leaf.
        OnTriggerEnter(t);
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Configuration.TAG_Broom)
        {
            Vector3 p1 = gameObject.transform.position;
            Vector3 p2 = other.transform.position;
            p1.z = 0;
            p2.z = 0;
            // Direction is in the xy plane from broom to leaf. For a leaf at (10,0) and a broom at
            // (0,0), dir is (1,0) and the target becomes (70,0).
            var dir = Vector3.Normalize(p1 - p2);
            targetPosition = this.transform.position + dir * 60f;
            targetPosition = JudgeBounds(targetPosition);
            targetAngles = this.transform.eulerAngles + Vector3.forward * UnityEngine.Random.Range(-120, 120);

            if ((Time.time - leafbroom) > 0.2f)
            {
                leafbroom = Time.time;
            }
        }
        else if (other.gameObject.tag == Configuration.TAG_Dustpan)
        {
            // The collider is disabled because Destroy only takes effect at the end of the frame;
            // this stops further triggers from notifying again.
            collider.enabled = false;
            Destroy(this.gameObject);
            GameWeedManager.Single.NotificationDestroyLeafing();

            // dusttime is static, so the dustpan sound plays at most once per 0.1 s across all
            // leaves.
            if ((Time.time - dusttime) > 0.1f)
            {
                dusttime = Time.time;
                HGSound.sound_weed_dustpan();
            }
        }
    }

    /// <summary>
    /// Sets the target height.
    /// </summary>
    /// <param name="y">The y coordinate.</param>
    public void SetTargetHeight(float y)
    {
        this.targetHeight = y;
    }

    /// <summary>
    /// Turns a little towards the target angle.
    /// </summary>
    void LittleRotate()
    {
        Vector3 r = transform.eulerAngles;
        if (Mathf.Abs(Mathf.DeltaAngle(r.z, targetAngles.z)) > 3f)
        {
            // Turns at most 11 degrees per call, once per frame, and stops within 3 degrees of the
            // target.
            r.z = Mathf.MoveTowardsAngle(r.z, targetAngles.z, 11f);
        }
        transform.eulerAngles = r;
    }

    /// <summary>
    /// Judges the bounds.
    /// </summary>
    /// <param name="P">P.</param>
    Vector3 JudgeBounds(Vector3 P)
    {
        // Same clamp as in Update, applied to a new target so it never lies outside the active
        // area.
        Bounds b = GameWeedManager.Single.LeafActiveArea.bound;
        Vector3 min = b.min;
        Vector3 max = b.max;
        if (P.x < min.x)
        {
            P.x = min.x;
        }
        else if (P.x > max.x)
        {
            P.x = max.x;
        }

        if (P.y < min.y)
        {
            P.y = min.y;
        }
        else if (P.y > max.y)
        {
            P.y = max.y;
        }
        return P;
    }
}
