// Stand-in for the Unity editor's InitializeOnLoad: EditorApplication.Load runs the static constructor of each class that has it.
namespace UnityEditor;

public class InitializeOnLoadAttribute : System.Attribute
{
}
