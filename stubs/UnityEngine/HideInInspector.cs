// Stands in for the Unity engine: HideInInspector, an editor hint.
namespace UnityEngine;

public class HideInInspector : System.Attribute { }
