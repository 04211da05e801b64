// Stand-in for the Unity editor's MenuItem: EditorApplication.ExecuteMenuItem calls the method that has its path.
namespace UnityEditor;

public class MenuItem : System.Attribute
{
    public string menuItem;

    public MenuItem(string itemName, bool isValidateFunction, int priority)
    {
        menuItem = itemName;
    }
}
