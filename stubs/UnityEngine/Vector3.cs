// Stand-in for the Unity engine's Vector3.
namespace UnityEngine;

public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero => new Vector3(0.0f, 0.0f, 0.0f);
    public static Vector3 right => new Vector3(1.0f, 0.0f, 0.0f);
    public static Vector3 left => new Vector3(-1.0f, 0.0f, 0.0f);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0.0f);
}
