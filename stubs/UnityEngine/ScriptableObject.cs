// Stand-in for the Unity engine's ScriptableObject: creating one calls its OnEnable.
namespace UnityEngine;

public class ScriptableObject : Object
{
    public static ScriptableObject CreateInstance(System.Type type)
    {
        ScriptableObject obj = (ScriptableObject)System.Activator.CreateInstance(type);
        obj.Message("OnEnable");
        return obj;
    }
}
