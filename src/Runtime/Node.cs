using UnityEngine;

namespace Ardunity;

/// <summary>
/// One row of a box in the wire editor. A command node stands for a component's field named name and holds its
/// target; a data node takes commands of its objectType.
/// </summary>
public class Node
{
    public string name;
    public string text;
    public NodeType nodeType;
    public System.Type objectType;
    public ArdunityObject objectTarget;
    public Rect rect;
    public GUIContent guiContent;

    public Node(string name, System.Type objectType, NodeType nodeType)
    {
        this.name = name;
        this.objectType = objectType;
        this.nodeType = nodeType;
        text = objectType.Name;
        guiContent = new GUIContent(text, string.Format(nodeType == NodeType.Command ? "Drag onto {0}" : "Drop a link to {0} here", text));
    }
}
