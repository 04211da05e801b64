// Stand-in for the Unity engine's Object: every live object is listed, and a destroyed one compares equal to null.
using System.Collections.Generic;
using System.Reflection;
using UnityEditor;

namespace UnityEngine;

public class Object
{
    internal static List<Object> all = new List<Object>();
    internal bool persistent;
    private bool _destroyed;
    public string name;

    public Object()
    {
        all.Add(this);
    }

    public static void DestroyImmediate(Object obj)
    {
        all.Remove(obj);
        obj._destroyed = true;
        EditorApplication.hierarchyWindowChanged?.Invoke();
    }

    public static bool operator ==(Object a, Object b)
    {
        return ReferenceEquals(a, b) || IsNull(a) && IsNull(b);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }

    private static bool IsNull(Object obj)
    {
        return ReferenceEquals(obj, null) || obj._destroyed;
    }

    // Calls a message method such as OnEnable or OnGUI, as the engine does, when the object has one.
    internal void Message(string method)
    {
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }
}
