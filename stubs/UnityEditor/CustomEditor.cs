// Stand-in for the Unity editor's CustomEditor.
namespace UnityEditor;

public class CustomEditor : System.Attribute
{
    public CustomEditor(System.Type inspectedType)
    {
    }
}
