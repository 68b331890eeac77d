// Stands in for the Unity engine: MonoBehaviour, the base of the game's scripts.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    /// <summary>Calls the method of that name time scaled seconds later, unless this is destroyed first.</summary>
    public void Invoke(string methodName, float time) => Engine.after(time, this, () => Engine.call(this, methodName));

    /// <summary>Runs the routine to its first yield now; it goes on while this is disabled, as in Unity.</summary>
    public void StartCoroutine(IEnumerator routine) => Engine.start_routine(this, routine);

    public static void print(object message) => Debug.Log(message);
}
