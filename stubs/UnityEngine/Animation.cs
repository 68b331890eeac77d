// Stands in for the Unity engine: Animation, whose clips play for one second.
namespace UnityEngine;

public class Animation : Behaviour
{
    string playing;
    float end;

    public void CrossFade(string animation, float fadeLength)
    {
        playing = animation;
        end = Time.time + 1;
    }

    public bool IsPlaying(string name) => playing == name && Time.time < end;
}
