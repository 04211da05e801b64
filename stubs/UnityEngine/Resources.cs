// Stand-in for the Unity engine's Resources: finds every live object of a type, assets included.
using System.Linq;

namespace UnityEngine;

public static class Resources
{
    public static T[] FindObjectsOfTypeAll<T>() where T : Object
    {
        return Object.all.OfType<T>().ToArray();
    }
}
