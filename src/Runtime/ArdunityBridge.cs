using System.Collections.Generic;

namespace Ardunity;

/// <summary>
/// Fourth kind of the wire chain: links an ArdunityController, and an ArdunityReactor links to it.
/// </summary>
public class ArdunityBridge : ArdunityObject
{
    public ArdunityController ardunityController;

    protected override void AddNode(List<Node> nodes)
    {
        nodes.Add(new Node("ardunityBridge", typeof(ArdunityBridge), NodeType.Data));
        nodes.Add(new Node("ardunityController", typeof(ArdunityController), NodeType.Command) { objectTarget = ardunityController });
    }

    protected override void UpdateNode(Node node)
    {
        if (node.name.Equals("ardunityController"))
        {
            ardunityController = node.objectTarget as ArdunityController;
        }
    }
}
