// Stands in for the Unity engine: Mathf.
namespace UnityEngine;

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static float Min(float a, float b) => a < b ? a : b;
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
}
