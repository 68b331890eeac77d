// Stands in for the Unity engine: RequireComponent, which AddComponent honours.
namespace UnityEngine;

public class RequireComponent : System.Attribute
{
    public System.Type type;

    public RequireComponent(System.Type type) => this.type = type;
}
