// Stands in for the Unity engine: Touch, a finger on the screen.
namespace UnityEngine;

public struct Touch
{
    public TouchPhase phase;
}
