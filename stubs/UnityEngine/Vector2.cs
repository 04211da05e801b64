// Stand-in for the Unity engine's Vector2.
namespace UnityEngine;

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 zero => new Vector2(0.0f, 0.0f);
    public static Vector2 right => new Vector2(1.0f, 0.0f);

    public Vector2 normalized
    {
        get
        {
            float length = Distance(this, zero);
            return length > 1e-5f ? new Vector2(x / length, y / length) : zero;
        }
    }

    public static float Distance(Vector2 a, Vector2 b)
    {
        return (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }

    public static float Dot(Vector2 a, Vector2 b)
    {
        return a.x * b.x + a.y * b.y;
    }

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
    /// <summary>
    /// Exact here; Unity's == also treats nearly equal vectors as equal.
    /// </summary>
    public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

    /// <summary>
    /// Shortest numbers here; Unity rounds to fixed decimals.
    /// </summary>
    public override string ToString() => System.FormattableString.Invariant($"({x}, {y})");
}
