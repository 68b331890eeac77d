// Stands in for the Unity engine: GUITexture, a plain holder of a screen overlay's state.
namespace UnityEngine;

public class GUITexture : Behaviour
{
    public Color color;
}
