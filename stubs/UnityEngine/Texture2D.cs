// Stands in for the Unity engine: Texture2D, a plain holder (art is a blank placeholder).
namespace UnityEngine;

public class Texture2D { }
