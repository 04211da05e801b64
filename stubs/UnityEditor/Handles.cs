// Stand-in for the Unity editor's Handles: a Repaint prints each bezier, its ends, width and colour.
using UnityEngine;

namespace UnityEditor;

public static class Handles
{
    public static void DrawBezier(Vector3 startPosition, Vector3 endPosition, Vector3 startTangent, Vector3 endTangent, Color color, Texture2D texture, float width)
    {
        GUI.Print("bezier ({0}, {1}) to ({2}, {3}) width {4} {5}", startPosition.x, startPosition.y, endPosition.x, endPosition.y, width, color);
    }
}
