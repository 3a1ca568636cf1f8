using UnityEngine;

public class Loading1 : MonoBehaviour
{

    public static bool isAds;
    // Use this for initialization
    void Start()
    {
        // Resets the time scale, because the finish and fail handlers leave the game paused at 0.
        Time.timeScale = 1;
        Application.LoadLevel(1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
