/*
 * Switches rain on and off. BeginRainEffect enables the rain camera, starts particles and ripples,
 * and plays the rain sound. EndRainEffect stops them and disables the camera. DeleteObject removes
 * the whole rain root.
 */
using UnityEngine;

public class RainRoot : Singleton<RainRoot>
{
    public Camera rainCamera;
    public ParticleSystem rainParticle;
    public rippleFX ripple;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void BeginRainEffect()
    {
        this.rainCamera.enabled = true;
        this.rainParticle.Play();
        this.ripple.setRainBegin();
        HGSound.sound_weed_rain();
    }

    public void EndRainEffect()
    {
        this.rainParticle.Stop();
        this.ripple.stopRaining();
        this.rainCamera.enabled = false;
    }

    public void DeleteObject()
    {
        Destroy(this.gameObject);
    }
}
