// Stands in for the Unity engine: Collider.
namespace UnityEngine;

public class Collider : Component { }
