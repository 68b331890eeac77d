// Stands in for the Unity engine: immediate-mode GUI. Labels are recorded for the host to print;
// textures are not drawn.
using System.Collections.Generic;

namespace UnityEngine;

public static class GUI
{
    public static Matrix4x4 matrix;

    /// <summary>Stand-in only: the labels drawn in this frame.</summary>
    public static readonly List<string> labels = new List<string>();

    public static void Label(Rect position, string text) => labels.Add(text);
    public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
    public static void DrawTexture(Rect position, Texture2D image) { }

    /// <summary>True when this frame's tap ends inside the rect, in the space that matrix scales.</summary>
    public static bool Button(Rect position, string text, GUIStyle style)
    {
        float x = Input.mousePosition.x / matrix.m00, y = (Screen.height - Input.mousePosition.y) / matrix.m11;
        return Input.GetMouseButtonUp(0) && x >= position.x && x <= position.x + position.width && y >= position.y && y <= position.y + position.height;
    }
}
