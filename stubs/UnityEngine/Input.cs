// Stands in for the Unity engine: Input, which the host sets for each frame.
namespace UnityEngine;

public static class Input
{
    static bool held, was_held;
    public static Vector3 mousePosition;
    public static Touch[] touches = new Touch[0];
    public static int touchCount => touches.Length;

    public static bool GetMouseButton(int button) => held;

    /// <summary>True in the frame of the release only.</summary>
    public static bool GetMouseButtonUp(int button) => was_held && !held;

    /// <summary>Stand-in only: the host sets the finger for the next frame.</summary>
    public static void Set(Vector3 position, bool pressed, params Touch[] touch)
    {
        mousePosition = position;
        held = pressed;
        touches = touch;
    }

    internal static void end_frame() => was_held = held;
}
