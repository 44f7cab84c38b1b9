// Stand-in for the rippleFX water-ripple plug-in: it only keeps whether it rains.
using UnityEngine;

public class rippleFX : MonoBehaviour
{
    public bool raining;

    public void setRainBegin() { raining = true; }

    public void stopRaining() { raining = false; }
}
