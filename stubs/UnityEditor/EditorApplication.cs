// Stand-in for the Unity editor's EditorApplication, with the host's part: Load takes an editor assembly as the
// editor loads it, and setting isPlaying enters or leaves play mode.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEditor;

public static class EditorApplication
{
    public delegate void CallbackFunction();

    public static CallbackFunction playmodeStateChanged;
    public static CallbackFunction hierarchyWindowChanged;

    private static bool _isPlaying;
    private static List<Assembly> _assemblies = new List<Assembly>();

    public static bool isPlaying
    {
        get { return _isPlaying; }
        set
        {
            // The change applies and fires playmodeStateChanged at once in this stub, while Unity
            // applies a change to isPlaying only after the current frame's scripts have finished.
            _isPlaying = value;
            playmodeStateChanged?.Invoke();
        }
    }

    public static void Load(Assembly assembly)
    {
        _assemblies.Add(assembly);
        foreach (System.Type type in assembly.GetTypes())
        {
            if (type.IsDefined(typeof(InitializeOnLoadAttribute)))
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            }
        }
    }

    public static bool ExecuteMenuItem(string menuItemPath)
    {
        foreach (Assembly assembly in _assemblies)
        {
            foreach (System.Type type in assembly.GetTypes())
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    MenuItem item = method.GetCustomAttribute<MenuItem>();
                    if (item != null && item.menuItem == menuItemPath)
                    {
                        method.Invoke(null, null);
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
