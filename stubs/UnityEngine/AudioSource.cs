// Stands in for the Unity engine: AudioSource, which only records what it plays.
namespace UnityEngine;

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool isPlaying;

    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}
