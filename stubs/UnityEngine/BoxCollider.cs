// Stands in for the Unity engine: BoxCollider, a box along the world's axes (rotation and scale are not modelled).
namespace UnityEngine;

public class BoxCollider : Collider
{
    public Vector3 center;
    public Vector3 size = Vector3.one;
    public bool isTrigger;

    internal Vector3 min => transform.position + center - size / 2;
    internal Vector3 max => transform.position + center + size / 2;
}
