// Stand-in for the Unity engine's GUIContent.
namespace UnityEngine;

public class GUIContent
{
    public string text;
    public string tooltip;

    public GUIContent(string text) : this(text, "")
    {
    }

    public GUIContent(string text, string tooltip)
    {
        this.text = text;
        this.tooltip = tooltip;
    }
}
