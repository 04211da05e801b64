// Stand-in for the Unity editor's Editor, the base of inspectors.
using UnityEngine;

namespace UnityEditor;

public class Editor : ScriptableObject
{
}
