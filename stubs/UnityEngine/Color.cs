// Stand-in for the Unity engine's Color.
namespace UnityEngine;

public struct Color
{
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b) : this(r, g, b, 1.0f)
    {
    }

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static Color white => new Color(1.0f, 1.0f, 1.0f);
    public static Color black => new Color(0.0f, 0.0f, 0.0f);

    /// <summary>
    /// Shortest numbers here; Unity's ToString prints three decimals.
    /// </summary>
    public override string ToString() => System.FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
}
