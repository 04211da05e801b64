/*
 * Adds a "CommSocket" item to the given menu; choosing it passes typeof(CommSocket) to func.
 */
using UnityEditor;
using UnityEngine;
using Ardunity;

[CustomEditor(typeof(CommSocket))]
public class CommSocketEditor : ArdunityObjectEditor
{
    static void AddMenuItem(GenericMenu menu, GenericMenu.MenuFunction2 func)
    {
        menu.AddItem(new GUIContent("CommSocket"), false, func, typeof(CommSocket));
    }
}
