// Stands in for the Unity engine: RaycastHit.
namespace UnityEngine;

public struct RaycastHit
{
    public Vector3 point;
}
