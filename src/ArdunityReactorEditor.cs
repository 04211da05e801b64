/*
 * Adds an "ArdunityReactor" item to the given menu; choosing it passes typeof(ArdunityReactor) to
 * func.
 */
using UnityEditor;
using UnityEngine;
using Ardunity;

[CustomEditor(typeof(ArdunityReactor))]
public class ArdunityReactorEditor : ArdunityObjectEditor
{
    static void AddMenuItem(GenericMenu menu, GenericMenu.MenuFunction2 func)
    {
        menu.AddItem(new GUIContent("ArdunityReactor"), false, func, typeof(ArdunityReactor));
    }
}
