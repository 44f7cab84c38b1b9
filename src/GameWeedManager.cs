/*
 * Runs the leaf-sweeping and weed-pulling round through timed Invoke calls. Start waits 2 s,
 * starts the wind, and 2 s later drops 16 leaves at random, sorted resting heights. Each leaf that
 * lands calls ReceiveNotificationLeafing, and once every leaf has landed the broom is shown. Each
 * leaf that reaches the dustpan calls NotificationDestroyLeafing, which advances the dustpan
 * frame; after the last one it removes the broom, plays stars and a rain spell, and then grows
 * weeds. NotificationDestroyWeedsOK ends the round. Update shakes the dustpan child every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameWeedManager : Singleton<GameWeedManager>
{
    public GameObject gLeafing;
    public Configuration.AreaBound LeafActiveArea;

    /// <summary>
    /// Rectangle for resting positions. Random.Range with ints excludes the max, so x falls in
    /// -140..139 and y in -130..129.
    /// </summary>
    private int leafminx = -140;
    private int leafminy = -130;
    private int leafmaxx = 140;
    private int leafmaxy = 130;
    /// <summary>
    /// Every spawned leaf; its Count is the number of landings needed before the broom appears.
    /// </summary>
    private List<GameObject> listLeafQueue = new List<GameObject>();
    /// <summary>
    /// Counts landed leaves, and is also the number of dustpan hits that ends the sweep.
    /// </summary>
    private int leafcount = 0;

    void InitLeafingDown()
    {
        Vector3[] vs = new Vector3[16];                 // 16  leafings

        // make positions
        for (int i = 0; i < 16; i++)
        {
            vs[i] = GetRandomDown();
        }

        // sort the pos. y
        for (int i = 0; i < 16; i++)
        {
            // Bubble sort by ascending y, so vs[0] holds the lowest resting point.
            for (int j = 15; j > i; j--)
            {
                if (vs[j].y < (vs[j-1].y))
                {
                    Vector3 temp = vs[j-1];
                    vs[j-1] = vs[j];
                    vs[j] = temp;
                }
            }
        }

        // make the destroy order.
        for (int i = 0; i < 16; i++)
        {
            // z runs from 1.00 for the lowest resting leaf up to 1.15 for the highest.
            vs[i].z = 1f + 0.01f * i;
        }

        // clone
        for (int i = 0; i < 16; i++)
        {
            GameObject obj = Instantiate(gLeafing) as GameObject;
            Leafing li = obj.GetComponent<Leafing>();
            Vector3 pos = vs[i];
            // The target height must be read before pos.y is overwritten with the spawn height.
            li.SetTargetHeight(pos.y);
            // Leaf i starts at 380 + 30i (i=0 at 380, i=15 at 830). All leaves fall at the same
            // speed, so the lowest-resting leaf starts lowest and lands first.
            pos.y = 380 + 30 * i;
            obj.transform.position = pos;
            listLeafQueue.Add(obj);
        }
    }

    void drawRectLeafRandom()
    {
        Gizmos.color = Color.red;
        Vector3 a = new Vector3(leafminx, leafminy, 0);
        Vector3 b = new Vector3(leafminx, leafmaxy, 0);
        Vector3 c = new Vector3(leafmaxx, leafmaxy, 0);
        Vector3 d = new Vector3(leafmaxx, leafminy, 0);
        Gizmos.DrawLine(a, b);
        Gizmos.DrawLine(b, c);
        Gizmos.DrawLine(c, d);
        Gizmos.DrawLine(a, d);

    }

    Vector3 GetRandomDown()
    {
        int x = UnityEngine.Random.Range(leafminx, leafmaxx);
        int y = UnityEngine.Random.Range(leafminy, leafmaxy);
        return new Vector3(x, y, 0);
    }


    void GameBeginRainEffect()
    {
        RainRoot.Single.BeginRainEffect();
    }

    void GameEndRainEffect()
    {
        RainRoot.Single.EndRainEffect();
    }

    /// <summary>
    /// InitShakeDustpanHit must fill shakeHitDustpan before the first Update, which reads it.
    /// </summary>
    void Start()
    {
        Invoke("WaitForWinding", 2f);

        InitShakeDustpanHit(gdustpanChild);
        InitDustPanAnimation(gdustpan);

    }

    void WaitForWinding()
    {
        Winding.Single.StartWinding();
        Invoke("InitLeafingDown", 2f);
    }

    void Update()
    {
        UpdateShakeDustpanHit(this.gdustpanChild);
    }

    void OnDrawGizmosSelected()
    {
        drawRectLeafRandom();
        Gizmos.color = Color.blue;
        drawRect(LeafActiveArea.bound);
        drawRect(dustpanAreaHit.bound);
    }

    public void ReceiveNotificationLeafing()
    {
        ++leafcount;
        // With 16 leaves the broom is shown on the 16th landing. Each leaf reports only once.
        if (leafcount >= listLeafQueue.Count)
        {
            WeedBroom.Single.ReceiveShow();
        }
    }

    public GameObject BreamCompleteEffect;

    bool ishakeSrcPos = true;
    Vector3[] shakeHitDustpan;

    exSpriteAnimation dustpanAnimation;

    public GameObject gdustpan;
    public GameObject gdustpanChild;

    public Configuration.AreaBound dustpanAreaHit;

    /// <summary>
    /// Inits the shake dustpan hit.
    /// </summary>
    /// <param name="g">The game object.</param>
    void InitShakeDustpanHit(GameObject g)
    {
        shakeHitDustpan = new Vector3[2];
        shakeHitDustpan[0] = g.transform.position;
        // Alternating between these two points every frame makes a 1-unit diagonal shake.
        shakeHitDustpan[1] = shakeHitDustpan[0] + new Vector3(1f, 1f, 0f);
    }

    /// <summary>
    /// Updates the shake dustpan hit.
    /// </summary>
    /// <param name="g">The game object.</param>
    void UpdateShakeDustpanHit(GameObject g)
    {
        // Snaps between the two stored points, so any other movement of the child is overwritten
        // each frame.
        if (ishakeSrcPos)
        {
            g.transform.position = this.shakeHitDustpan[0];
        }
        else
        {
            g.transform.position = this.shakeHitDustpan[1];
        }

        ishakeSrcPos = !ishakeSrcPos;
    }

    /// <summary>
    /// Inits the dust pan animation.
    /// </summary>
    /// <param name="g">The game object.</param>
    void InitDustPanAnimation(GameObject g)
    {
        this.dustpanAnimation = g.GetComponent<exSpriteAnimation>();
    }

    int destroyLeafCount = 0;
    /// <summary>
    /// Notifications the destroy leafing.
    /// </summary>
    public void NotificationDestroyLeafing()
    {
        ++destroyLeafCount;
        // Integer frame (n+4)/8: 1–3 leaves give frame 0, 4–11 give frame 1, 12–16 give frame 2.
        this.dustpanAnimation.SetFrame("dustpan", (destroyLeafCount + 4 ) / 8);

        // Timings are from the last leaf: stars at 1 s, rain from 2.5 s to 8.5 s, weeds at 10 s.
        if (destroyLeafCount >= this.leafcount)
        {
            MoveBroom.Single.DestroyMyself();
            Invoke("PlayStarEffect",1f);
            Invoke("BeginSectionOfRainning", 2.5f);
            Invoke("EndSectionOfRainning", 8.5f);

            Invoke("GrowingWeeds",10f);
        }

    }

    /// <summary>
    /// Notifications the destroy weeds OK.
    /// </summary>
    public void NotificationDestroyWeedsOK()
    {
        // Plays the same star effect used after the sweep, then leaves the scene 2 s later.
        PlayStarEffect();
        Invoke("EndTheGameRunning", 2f);
    }

    void EndTheGameRunning()
    {
        GameSelectScript.Single.GotoSceneLevel(1);
    }

    void PlayStarEffect()
    {
        Instantiate(this.BreamCompleteEffect);
        HGSound.sound_weed_eff();
    }

    void BeginSectionOfRainning()
    {
        RainRoot.Single.BeginRainEffect();
    }

    void EndSectionOfRainning()
    {
        RainRoot.Single.EndRainEffect();
    }

    void GrowingWeeds()
    {
        WeedingOrigin.Single.ShowMyself();
    }
}
