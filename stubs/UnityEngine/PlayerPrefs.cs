// Stands in for the Unity engine: PlayerPrefs, kept in memory.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> values = new Dictionary<string, int>();

    public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
    public static void SetInt(string key, int value) => values[key] = value;
    public static bool HasKey(string key) => values.ContainsKey(key);
    public static void DeleteAll() => values.Clear();
}
