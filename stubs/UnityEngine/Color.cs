// Stands in for the Unity engine: Color.
namespace UnityEngine;

public struct Color
{
    public float r, g, b, a;

    public static implicit operator Color(Vector4 v) => new Color { r = v.x, g = v.y, b = v.z, a = v.w };
}
