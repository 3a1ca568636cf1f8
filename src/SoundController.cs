/*
 * Silences all audio for as long as this object stays enabled.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{

    void OnEnable()
    {
        AudioListener.pause = true;
    }

    void OnDisable()
    {
        AudioListener.pause = false;
    }
}
