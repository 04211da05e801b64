// Stand-in for the Unity engine's GameObject: making one, or adding a component to it, changes the scene's hierarchy.
using UnityEditor;

namespace UnityEngine;

public class GameObject : Object
{
    public GameObject(string name)
    {
        this.name = name;
        EditorApplication.hierarchyWindowChanged?.Invoke();
    }

    public Component AddComponent(System.Type componentType)
    {
        Component component = (Component)System.Activator.CreateInstance(componentType);
        component.gameObject = this;
        EditorApplication.hierarchyWindowChanged?.Invoke();
        return component;
    }
}
