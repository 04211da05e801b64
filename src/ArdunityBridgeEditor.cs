/*
 * Adds an "ArdunityBridge" item to the given menu; choosing it passes typeof(ArdunityBridge) to
 * func.
 */
using UnityEditor;
using UnityEngine;
using Ardunity;

[CustomEditor(typeof(ArdunityBridge))]
public class ArdunityBridgeEditor : ArdunityObjectEditor
{
    static void AddMenuItem(GenericMenu menu, GenericMenu.MenuFunction2 func)
    {
        menu.AddItem(new GUIContent("ArdunityBridge"), false, func, typeof(ArdunityBridge));
    }
}
