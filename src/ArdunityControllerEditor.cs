/*
 * Adds an "ArdunityController" item to the given menu; choosing it passes
 * typeof(ArdunityController) to func.
 */
using UnityEditor;
using UnityEngine;
using Ardunity;

[CustomEditor(typeof(ArdunityController))]
public class ArdunityControllerEditor : ArdunityObjectEditor
{
    static void AddMenuItem(GenericMenu menu, GenericMenu.MenuFunction2 func)
    {
        menu.AddItem(new GUIContent("ArdunityController"), false, func, typeof(ArdunityController));
    }
}
