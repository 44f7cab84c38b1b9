/*
 * Plays the logo intro sounds. Start caches the AudioSources of six named children. Each other
 * method loads a clip from Resources "Sound/Logo" and plays it on this object's own AudioSource or
 * on one child's. LoadHome switches to the scene named "Loading". Nothing in this class calls
 * these methods.
 */
using UnityEngine;


public class Logo:MonoBehaviour
{
  

    protected AudioSource a;
    protected AudioSource b1;
    protected AudioSource b2;
    protected AudioSource two;
    protected AudioSource y;
    protected AudioSource yz;
    public Logo()
    { 

    }

    // Use this for initialization
    void Start()
    {

            // Each named child must exist and carry an AudioSource for the drop sounds to play.
            two = transform.FindChild("2").audio;
            a = transform.FindChild("a").audio;
            b1 = transform.FindChild("b1").audio;
            b2 = transform.FindChild("b2").audio;
            y = transform.FindChild("y").audio;
            yz = transform.FindChild("yz").audio;

            
    }

    void LoadHome()
    {
        Application.LoadLevel("Loading");   
    }

    void PlaySound2Appear()
    {
        audio.clip = Resources.Load("Sound/Logo/appear") as AudioClip;
        audio.Play();
    }

    void PlaySound2Jump()
    {
        audio.clip = Resources.Load("Sound/Logo/2Jump") as AudioClip;
        audio.Play();
    }

    /// <summary>
    /// The four drop methods load the same clip but play it on separate sources, so the drops can
    /// overlap.
    /// </summary>
    void YDropDown()
    {
        y.clip = Resources.Load("Sound/Logo/DropDown") as AudioClip;
        y.Play();
    }

    void ADropDown()
    {
        a.clip = Resources.Load("Sound/Logo/DropDown") as AudioClip;
        a.Play();
    }

    void B1DropDown()
    {
        b1.clip = Resources.Load("Sound/Logo/DropDown") as AudioClip;
        b1.Play();
    }

    void B2DropDown()
    {
        b2.clip = Resources.Load("Sound/Logo/DropDown") as AudioClip;
        b2.Play();
    }

    void YinZhang()
    {
        yz.clip = Resources.Load("Sound/Logo/YinZhang") as AudioClip;
        yz.Play();
    }

    void PlaySound2Baby()
    {
        audio.clip = Resources.Load("Sound/Logo/2baby") as AudioClip;
        audio.Play();
    }

}
