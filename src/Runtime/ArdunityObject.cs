using System.Collections.Generic;
using UnityEngine;

namespace Ardunity;

/// <summary>
/// Base of every component that the wire editor shows as a box: windowRect is the box, nodes its rows. Each kind
/// adds its nodes in AddNode and writes a command node's target back to its field in UpdateNode.
/// </summary>
public class ArdunityObject : MonoBehaviour
{
    public Rect windowRect;
    public Node[] nodes = new Node[0];

    public void InitializeNode()
    {
        List<Node> list = new List<Node>();
        AddNode(list);
        nodes = list.ToArray();
    }

    public void UpdateNode()
    {
        foreach (Node node in nodes)
        {
            UpdateNode(node);
        }
    }

    protected virtual void AddNode(List<Node> nodes)
    {
    }

    protected virtual void UpdateNode(Node node)
    {
    }
}
