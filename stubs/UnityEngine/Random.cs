// Stands in for the Unity engine: Random, on a fixed seed so that runs repeat.
namespace UnityEngine;

public static class Random
{
    static System.Random source = new System.Random(1);

    /// <summary>Excludes max.</summary>
    public static int Range(int min, int max) => source.Next(min, max);

    /// <summary>Includes max.</summary>
    public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);

    internal static void reset() => source = new System.Random(1);
}
