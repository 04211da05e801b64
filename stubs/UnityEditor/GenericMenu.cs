// Stand-in for the Unity editor's GenericMenu: ShowAsContext prints the items and leaves the menu in shown, where
// the host chooses an item by its text.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEditor;

public class GenericMenu
{
    public delegate void MenuFunction();
    public delegate void MenuFunction2(object userData);

    public static GenericMenu shown;

    private List<(string text, System.Action run)> _items = new List<(string, System.Action)>();

    public void AddItem(GUIContent content, bool on, MenuFunction func)
    {
        _items.Add((content.text, () => func()));
    }

    public void AddItem(GUIContent content, bool on, MenuFunction2 func, object userData)
    {
        _items.Add((content.text, () => func(userData)));
    }

    public void ShowAsContext()
    {
        shown = this;
        foreach ((string text, System.Action run) in _items)
        {
            System.Console.WriteLine("menu item \"{0}\"", text);
        }
    }

    public bool Choose(string text)
    {
        foreach ((string itemText, System.Action run) in _items)
        {
            if (itemText == text)
            {
                run();
                return true;
            }
        }
        return false;
    }
}
