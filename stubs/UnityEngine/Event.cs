// Stand-in for the Unity engine's Event: the host sets current before each OnGUI.
namespace UnityEngine;

public class Event
{
    public static Event current;
    public EventType type;
    public int button;
    public Vector2 mousePosition;
    public Vector2 delta;
}
