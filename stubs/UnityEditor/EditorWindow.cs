// Stand-in for the Unity editor's EditorWindow, with the host's part: SendEvent runs OnGUI on that event, and
// LoseFocus runs OnLostFocus.
using UnityEngine;

namespace UnityEditor;

public class EditorWindow : ScriptableObject
{
    public bool autoRepaintOnSceneChange;
    public Rect position = new Rect(0.0f, 0.0f, 640.0f, 480.0f);

    public static EditorWindow GetWindow(System.Type t, bool utility, string title)
    {
        foreach (Object obj in all)
        {
            if (t.IsInstanceOfType(obj))
            {
                return (EditorWindow)obj;
            }
        }
        return (EditorWindow)CreateInstance(t);
    }

    public void Show()
    {
    }

    public void Repaint()
    {
    }

    public void BeginWindows()
    {
    }

    public void EndWindows()
    {
        GUI.EndWindows();
    }

    public bool SendEvent(Event e)
    {
        Event.current = e;
        Message("OnGUI");
        return true;
    }

    public void LoseFocus()
    {
        Message("OnLostFocus");
    }
}
