using UnityEngine;

public class LevelButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Destroys the rain object when leaving through the back button.
    /// </summary>
    void OnClickBackButton()
    {
        RainRoot.Single.DeleteObject();
    }
}
