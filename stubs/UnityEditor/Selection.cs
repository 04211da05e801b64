// Stand-in for the Unity editor's Selection.
using UnityEngine;

namespace UnityEditor;

public static class Selection
{
    public static Object activeObject;

    public static GameObject activeGameObject
    {
        get
        {
            Component component = activeObject as Component;
            return component != null ? component.gameObject : activeObject as GameObject;
        }
        set { activeObject = value; }
    }
}
