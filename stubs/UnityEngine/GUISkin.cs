// Stands in for the Unity engine: GUISkin, a plain holder of styles.
namespace UnityEngine;

public class GUISkin
{
    public GUIStyle[] customStyles;
}
