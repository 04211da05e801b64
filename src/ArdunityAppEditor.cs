/*
 * Adds an "ArdunityApp" item to the given menu; choosing it passes typeof(ArdunityApp) to func.
 */
using UnityEditor;
using UnityEngine;
using Ardunity;

[CustomEditor(typeof(ArdunityApp))]
public class ArdunityAppEditor : ArdunityObjectEditor
{
    static void AddMenuItem(GenericMenu menu, GenericMenu.MenuFunction2 func)
    {
        menu.AddItem(new GUIContent("ArdunityApp"), false, func, typeof(ArdunityApp));
    }
}
