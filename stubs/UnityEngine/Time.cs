// Stands in for the Unity engine: Time, which the stand-in's frames advance by timeScale / 60 a frame.
namespace UnityEngine;

public static class Time
{
    public static float time;
    public static float deltaTime;
    public static float timeScale = 1;
}
