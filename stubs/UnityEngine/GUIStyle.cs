// Stand-in for the Unity engine's GUIStyle: text measures 16 high and 7 wide a character.
namespace UnityEngine;

public class GUIStyle
{
    public TextAnchor alignment;
    public FontStyle fontStyle;
    public GUIStyleState normal = new GUIStyleState();

    public GUIStyle(string styleName)
    {
    }

    public Vector2 CalcSize(GUIContent content)
    {
        return new Vector2(content.text.Length * 7.0f, 16.0f);
    }
}
