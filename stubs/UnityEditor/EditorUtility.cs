// Stand-in for the Unity editor's EditorUtility: an object stored as an asset, or a component of one, is persistent.
using UnityEngine;

namespace UnityEditor;

public static class EditorUtility
{
    public static bool IsPersistent(Object target)
    {
        Component component = target as Component;
        return target.persistent || component != null && component.gameObject.persistent;
    }
}
