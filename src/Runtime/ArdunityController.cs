using System.Collections.Generic;

namespace Ardunity;

/// <summary>
/// Third kind of the wire chain: links an ArdunityApp, and an ArdunityBridge links to it.
/// </summary>
public class ArdunityController : ArdunityObject
{
    public ArdunityApp ardunityApp;

    protected override void AddNode(List<Node> nodes)
    {
        nodes.Add(new Node("ardunityController", typeof(ArdunityController), NodeType.Data));
        nodes.Add(new Node("ardunityApp", typeof(ArdunityApp), NodeType.Command) { objectTarget = ardunityApp });
    }

    protected override void UpdateNode(Node node)
    {
        if (node.name.Equals("ardunityApp"))
        {
            ardunityApp = node.objectTarget as ArdunityApp;
        }
    }
}
