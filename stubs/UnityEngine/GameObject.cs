// Stands in for the Unity engine: GameObject, its components, activation, messages and tag look-ups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    bool active_self = true;
    public string tag = "Untagged";
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        all.Add(this);
    }

    public bool activeInHierarchy => active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>Activating runs Awake (once) and OnEnable of the components that become active.</summary>
    public void SetActive(bool value)
    {
        if (active_self == value)
            return;
        active_self = value;
        if (value)
            wake();
    }

    void wake()
    {
        if (!activeInHierarchy)
            return;
        foreach (Component c in components.ToArray())
            wake(c);
        foreach (Transform child in transform.children.ToArray())
            child.gameObject.wake();
    }

    static void wake(Component c)
    {
        if (!c.awoken)
        {
            c.awoken = true;
            Engine.call(c, "Awake");
        }
        if (c is Behaviour b && b.enabled)
            Engine.call(c, "OnEnable");
    }

    /// <summary>Adds a [RequireComponent] type first; on an active object Awake and OnEnable run at once.</summary>
    public T AddComponent<T>() where T : Component => (T)add(typeof(T));

    Component add(Type type)
    {
        foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (!components.Any(r.type.IsInstanceOfType))
                add(r.type);
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        if (activeInHierarchy)
            wake(c);
        return c;
    }

    public T GetComponent<T>()
    {
        foreach (Component c in components)
            if (c is T t)
                return t;
        return default;
    }

    public void SendMessage(string methodName) => send(methodName, null, true);
    public void SendMessage(string methodName, object value) => send(methodName, new[] { value }, true);
    public void SendMessage(string methodName, SendMessageOptions options) => send(methodName, null, options == SendMessageOptions.RequireReceiver);

    /// <summary>Calls the method of that name on every component, public or not.</summary>
    internal void send(string methodName, object[] args, bool require)
    {
        bool received = false;
        foreach (Component c in components.ToArray())
            received |= Engine.call(c, methodName, args);
        if (!received && require)
            Debug.Log("SendMessage " + methodName + " has no receiver!");
    }

    public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

    public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

    internal static List<T> active<T>() => all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

    internal GameObject copy(Transform parent, Dictionary<Object, Object> map)
    {
        var g = new GameObject(name) { tag = tag, active_self = parent != null && active_self };
        g.transform.parent = parent;
        g.transform.localPosition = transform.localPosition;
        g.transform.localRotation = transform.localRotation;
        map[this] = g;
        map[transform] = g.transform;
        foreach (Component c in components)
        {
            var n = (Component)Activator.CreateInstance(c.GetType());
            n.gameObject = g;
            g.components.Add(n);
            map[c] = n;
        }
        foreach (Transform child in transform.children)
            child.gameObject.copy(g.transform, map);
        return g;
    }
}
