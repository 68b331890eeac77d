// Stands in for the Unity engine: Quaternion, with Unity's Euler order (z, then x, then y) in degrees.
using System;

namespace UnityEngine;

public struct Quaternion
{
    const float deg = MathF.PI / 180;
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    static Quaternion axis(float degrees, float ax, float ay, float az)
    {
        float s = MathF.Sin(degrees * deg / 2);
        return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(degrees * deg / 2));
    }

    public static Quaternion Euler(float x, float y, float z) => axis(y, 0, 1, 0) * axis(x, 1, 0, 0) * axis(z, 0, 0, 1);
    public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

    public Vector3 eulerAngles
    {
        get
        {
            float ex = MathF.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
            float ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
            float ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
            return new Vector3(wrap(ex / deg), wrap(ey / deg), wrap(ez / deg));
        }
    }

    static float wrap(float degrees) => (degrees % 360 + 360) % 360;

    /// <summary>Looks along forward with the world's up; a zero vector gives identity.</summary>
    public static Quaternion LookRotation(Vector3 forward)
    {
        // A zero vector gives identity here without a message; Unity also logs that the look
        // rotation viewing vector is zero.
        if (forward.sqrMagnitude == 0)
            return identity;
        float pitch = -MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z));
        return Euler(pitch / deg, MathF.Atan2(forward.x, forward.z) / deg, 0);
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp(t, 0, 1);
        float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
        dot *= sign;
        float ka = 1 - t, kb = t * sign;
        if (dot < 0.9995f)
        {
            float angle = MathF.Acos(dot), s = MathF.Sin(angle);
            ka = MathF.Sin((1 - t) * angle) / s;
            kb = MathF.Sin(t * angle) / s * sign;
        }
        var q = new Quaternion(ka * a.x + kb * b.x, ka * a.y + kb * b.y, ka * a.z + kb * b.z, ka * a.w + kb * b.w);
        float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
    }

    public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var u = new Vector3(q.x, q.y, q.z);
        Vector3 t = Vector3.Cross(u, v) * 2;
        return v + t * q.w + Vector3.Cross(u, t);
    }
}
