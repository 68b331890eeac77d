// Stands in for the Unity engine: AudioClip, a plain holder.
namespace UnityEngine;

public class AudioClip { }
