// Stands in for the Unity engine: GUIStyle, a plain holder.
namespace UnityEngine;

public class GUIStyle { }
