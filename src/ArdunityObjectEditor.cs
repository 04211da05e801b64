/*
 * Empty inspector for ArdunityObject; the wire editor scans its subclasses for AddMenuItem.
 */
using UnityEditor;
using UnityEngine;
using Ardunity;

[CustomEditor(typeof(ArdunityObject))]
public class ArdunityObjectEditor : Editor
{
}
