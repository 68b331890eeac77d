// Stands in for the Unity engine: Component, a part of a GameObject.
namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject;
    internal bool awoken, started;

    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
}
