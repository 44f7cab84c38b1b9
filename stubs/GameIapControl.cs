// Stand-in for the in-app purchase panel (a billing service): it never shows here.
using UnityEngine;

public class GameIapControl : MonoBehaviour
{
    public static bool IsStateOfShow() { return false; }
}
