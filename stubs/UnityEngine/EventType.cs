// Stand-in for the Unity engine's EventType.
namespace UnityEngine;

public enum EventType
{
    MouseDown,
    MouseUp,
    MouseDrag,
    Repaint
}
