/*
 * Plays the wind effect. StartWinding rotates this object and tweens a value from 0 to 2000 over 2
 * s. Each value update swaps between the two background sprites, and completion leaves the first
 * one shown.
 */
using UnityEngine;

public class Winding : Singleton<Winding>
{

    public exSprite background01;
    public exSprite background02;

    public void StartWinding()
    {
        iTween.RotateBy(gameObject,iTween.Hash("amount",new Vector3(0f,0f,3f),"time",2,"easetype",iTween.EaseType.easeOutSine));
        // easeOutSine changes the value fastest at first, so the background swaps come quickly and
        // then slow toward the end.
        iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",2000,"time",2,"easetype",iTween.EaseType.easeOutSine,"onupdate","OnValueTo","oncomplete","OnValueOver","oncompletetarget",gameObject));
        HGSound.sound_weed_wind();
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    void SetBackgroundSprite(bool f)
    {
        if (f)
        {
            background01.enabled = true;
            background02.enabled = false;
        }
        else
        {
            background01.enabled = false;
            background02.enabled = true;
        }
    }

    void OnValueTo(int t)
    {
        // Swaps every 100 units: t=250 gives 2 (background01), t=350 gives 3 (background02).
        int ok = (t / 100 )%2;
        if (ok == 0)
        {
            SetBackgroundSprite(true);
        }
        else
        {
            SetBackgroundSprite(false);
        }
    }

    void OnValueOver()
    {
        SetBackgroundSprite(true);
    }

}
