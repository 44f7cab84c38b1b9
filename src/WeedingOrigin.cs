/*
 * Spawns and removes tappable weeds. Start records free slots from this transform and its
 * children, shifted 1000 units left. ShowMyself spawns 10 weeds; each tap on a weed frees its
 * slot, plays a star, and while countWeeds is at most 30 schedules another spawn 0.3 s later. Once
 * the count passes 30 and no weeds remain, the manager is told.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WeedingOrigin : Singleton<WeedingOrigin>
{
    public GameObject[] Objects;
    public GameObject stareffect;
    List<GameObject> shownWeeds  = new List<GameObject>();
    List<Vector3> freePositions = new List<Vector3>();
    int countWeeds = 0;
    int maxWeeds = 30;

    // Use this for initialization
    void Start()
    {
        // GetComponentsInChildren includes this object's own transform, so it also becomes a slot.
        Transform[] t = GetComponentsInChildren<Transform>();

        for (int i = 0; i < t.Length; i++)
        {
            freePositions.Add(t[i].position + Vector3.right * -1000);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ShowOnce()
    {
        int count = freePositions.Count;
        if (count <= 0)
        {
            return;
        }

        int index = UnityEngine.Random.Range(0, count);
        Vector3 P = freePositions[index];
        // Remove deletes the first equal vector, which is the chosen slot unless positions repeat.
        freePositions.Remove(P);

        // Range(0,200)/100 yields 0 or 1 with equal odds, so only Objects[0] and Objects[1] are
        // used, and both must be set.
        GameObject g = Instantiate(Objects[(UnityEngine.Random.Range(0, 200) / 100)]) as GameObject;
        
        g.transform.position = P;
        g.transform.parent = transform;
        g.AddComponent<Weedings>();

        // The weed grows from its prefab scale to full size over 3 s.
        iTween.ScaleTo(g, Vector3.one,3f);

        ++countWeeds;

        shownWeeds.Add(g);

        HGSound.sound_weed_showgrass();
    }

    public void ShowMyself()
    {
        for (int i = 0; i < 10; i++)
        {
            ShowOnce();
        }
    }

    public void ClickToMe(GameObject g)
    {
        Vector3 P = g.transform.position;

        shownWeeds.Remove(g);
        freePositions.Add(P);
        Destroy(g);

        GameObject g2 = Instantiate(stareffect) as GameObject;
        g2.transform.position = P;
        Destroy(g2, 5f);
        HGSound.sound_weed_kill();

        // The first 10 spawns make countWeeds 10. Tapping when it is 30 spawns the 31st weed;
        // after that no spawns follow, and clearing the last weed ends the round.
        if (countWeeds > maxWeeds)
        {
            if (shownWeeds.Count <= 0)
            {
                GameWeedManager.Single.NotificationDestroyWeedsOK();
            }
        }
        else
        {
            Invoke("ShowOnce",0.3f);
        }
    }
}
