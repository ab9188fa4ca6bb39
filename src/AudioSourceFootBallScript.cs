using UnityEngine;
using System;

/// <summary>
/// Plays the game's sounds through the AudioSource beside it.
/// </summary>
public class AudioSourceFootBallScript : MonoBehaviour
{
    // 1 完美射门, 2 踢球, 3 球飞出
    public AudioClip[] clips;

    public static Action<int> musicClip_Action;

    void Awake()
    {
        musicClip_Action = (num) =>
        {
            GetComponent<AudioSource>().PlayOneShot(clips[num]);
        };
    }
}
