using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Public so Unity serializes it and clips can be assigned in the inspector.
    /// </summary>
    public List<AudioClip> clips = new List<AudioClip>();

    public AudioManager()
    {
    }

    public void Play()
    {
    }

    public void Play(int index)
    {
    }
}
