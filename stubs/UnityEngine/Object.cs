// Stands in for the Unity engine: UnityEngine.Object, with Unity's null for destroyed objects, Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    static bool dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || dead(a) && dead(b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    /// <summary>Removes a GameObject, with its children, at the end of the frame.</summary>
    public static void Destroy(Object obj) => Engine.to_destroy.Add((GameObject)obj);

    /// <summary>Removes a GameObject t scaled seconds later.</summary>
    public static void Destroy(Object obj, float t) => Engine.after(t, null, () => Destroy(obj));

    /// <summary>
    /// Copies a GameObject with its children and components; a field that points into the copied
    /// hierarchy points into the copy. The copy is active, so its Awake and OnEnable run at once.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var map = new Dictionary<Object, Object>();
        GameObject copy = (original as GameObject).copy(null, map);
        foreach (var pair in map)
        {
            if (pair.Key is Component from && !(from is Transform))
            {
                for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, remap(f.GetValue(from), map));
                if (from is Behaviour b)
                    ((Behaviour)pair.Value).enabled = b.enabled;
            }
        }
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.SetActive(true);
        return copy as T;
    }

    static object remap(object value, Dictionary<Object, Object> map)
    {
        if (value is Object o && map.TryGetValue(o, out Object copy))
            return copy;
        if (value is Object[] array)
        {
            var copies = (Object[])array.Clone();
            for (int i = 0; i < copies.Length; i++)
                if (copies[i] is Object e && map.TryGetValue(e, out Object c))
                    copies[i] = c;
            return copies;
        }
        return value;
    }
}
