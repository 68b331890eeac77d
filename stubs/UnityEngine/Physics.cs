// Stands in for the Unity engine: Physics over BoxColliders. Rays pass through triggers and through
// a box they start in; trigger entries are sent when two boxes, one a trigger, start to overlap.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Physics
{
    static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
    static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    public static void IgnoreCollision(Collider collider1, Collider collider2)
    {
        ignored.Add((collider1, collider2));
        ignored.Add((collider2, collider1));
    }

    /// <summary>
    /// Only solid BoxColliders are hit here; Unity's default query also hits triggers and takes
    /// every collider type.
    /// </summary>
    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
        hitInfo = default;
        float best = float.MaxValue;
        foreach (BoxCollider box in GameObject.active<BoxCollider>())
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3 && near <= far; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], lo = box.min[i], hi = box.max[i];
                if (MathF.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi)
                        near = float.MaxValue;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = MathF.Max(near, MathF.Min(t1, t2));
                far = MathF.Min(far, MathF.Max(t1, t2));
            }
            if (!box.isTrigger && near > 0 && near <= far && near < best)
            {
                best = near;
                hitInfo.point = ray.origin + ray.direction * near;
            }
        }
        return best < float.MaxValue;
    }

    static bool overlap(BoxCollider a, BoxCollider b)
    {
        for (int i = 0; i < 3; i++)
            if (a.max[i] < b.min[i] || b.max[i] < a.min[i])
                return false;
        return true;
    }

    /// <summary>
    /// Only OnTriggerEnter is sent, and neither box needs a Rigidbody; Unity also sends
    /// OnTriggerStay and OnTriggerExit, and needs a Rigidbody on one of the two.
    /// </summary>
    internal static void triggers()
    {
        List<BoxCollider> boxes = GameObject.active<BoxCollider>();
        for (int i = 0; i < boxes.Count; i++)
        {
            for (int j = i + 1; j < boxes.Count; j++)
            {
                BoxCollider a = boxes[i], b = boxes[j];
                if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject || ignored.Contains((a, b)))
                    continue;
                if (!overlap(a, b))
                    touching.Remove((a, b));
                else if (touching.Add((a, b)) && !a.destroyed && !b.destroyed)
                {
                    a.gameObject.send("OnTriggerEnter", new object[] { b }, false);
                    b.gameObject.send("OnTriggerEnter", new object[] { a }, false);
                }
            }
        }
    }

    internal static void reset()
    {
        ignored.Clear();
        touching.Clear();
    }
}
