using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Public so Unity serializes it and clips can be assigned in the inspector.
    /// </summary>
    public List<AudioClip> clips = new List<AudioClip>();

    /// <summary>
    /// Plays one of the clips, picked at random.
    /// </summary>
    public void Play()
    {
        Play(Random.Range(0, clips.Count));
    }

    public void Play(int index)
    {
        audio.clip = clips[index];
        audio.Play();
    }
}
