// Stands in for the Unity engine: Camera, a plain pinhole with a 60 degree vertical field of view.
namespace UnityEngine;

public class Camera : Behaviour
{
    // Half the screen's height over tan(30 degrees).
    const float focal = 400 / 0.57735027f;

    /// <summary>The active object tagged MainCamera with a Camera.</summary>
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

    public Ray ScreenPointToRay(Vector3 position) =>
        new Ray(transform.position, transform.rotation * new Vector3((position.x - Screen.width / 2f) / focal, (position.y - Screen.height / 2f) / focal, 1));

    /// <summary>Screen point with y up from the bottom; z is the depth in front of the camera.</summary>
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
        return new Vector3(Screen.width / 2f + focal * p.x / p.z, Screen.height / 2f + focal * p.y / p.z, p.z);
    }
}
