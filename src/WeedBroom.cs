/*
 * Shows the broom hand when all leaves have landed: it slides from x=650 to x=430 over 1 s, plays
 * a pass sound at 0.5 s, and at 1.2 s clones the broom as a touch-driven MoveBroom and hides the
 * original. MoveBackHand slides the hand back out.
 */
using UnityEngine;

public class WeedBroom : Singleton<WeedBroom>
{
    public exSprite broom;
    int far_distance = 650;
    int ner_distance = 430;

    public void ReceiveShow()
    {
        MoveTo(far_distance, ner_distance);
        Invoke("CompleteMoveTo", 1.2f);
        Invoke("PlaySoundPass",0.5f);
    }

    void PlaySoundPass()
    {
        HGSound.sound_util_pass();
    }

    void CompleteMoveTo()
    {
        CloneBroom();
        // Hiding the original leaves only the draggable clone visible.
        broom.enabled = false;
    }

    /// <summary>
    /// Snaps x to from, then tweens x to to over 1 s, keeping y and z.
    /// </summary>
    void MoveTo(float from, float to)
    {
        Vector3 P = transform.position;
        P.x = from;
        transform.position = P;

        P.x = to;
        iTween.MoveTo(gameObject,P,1f);
    }

    // Use this for initialization
    void Start()
    {
  
    }

    // Update is called once per frame
    void Update()
    {

    }

    void CloneBroom()
    {
        GameObject o = Instantiate(broom.gameObject, broom.transform.position,Quaternion.identity) as GameObject;
        o.AddComponent<MoveBroom>();
    }

    public void MoveBackHand()
    {
        MoveTo(ner_distance, far_distance);
    }
}
