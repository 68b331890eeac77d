// Stands in for the Unity engine: Transform, with a parent hierarchy (scale is not modelled).
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    Transform parent_transform;
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;

    /// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
    public Transform parent
    {
        get => parent_transform;
        set
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parent_transform?.children.Remove(this);
            parent_transform = value;
            value?.children.Add(this);
            position = p;
            rotation = r;
        }
    }

    /// <summary>
    /// Unity's world position also applies each parent's scale; this stub leaves it out.
    /// </summary>
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 localEulerAngles
    {
        get => localRotation.eulerAngles;
        set => localRotation = Quaternion.Euler(value);
    }

    public Vector3 forward => rotation * Vector3.forward;
    public Transform root => parent == null ? this : parent.root;
    public Transform GetChild(int index) => children[index];
    public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
}
