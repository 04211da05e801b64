// Stand-in for the Unity engine's Mathf.
using System.Linq;

namespace UnityEngine;

public static class Mathf
{
    public static float Max(float a, float b) => System.Math.Max(a, b);
    public static float Min(params float[] values) => values.Min();
    /// <summary>
    /// Throws if min &gt; max, unlike Unity.
    /// </summary>
    public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
    public static float Abs(float f) => System.Math.Abs(f);
}
