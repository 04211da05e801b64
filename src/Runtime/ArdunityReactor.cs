/*
 * Gives its box a command row only, with no data row for other boxes to link to. UpdateNode copies
 * the row's target into ardunityBridge, and the as-cast leaves the field null for any target that
 * is not an ArdunityBridge.
 */
using System.Collections.Generic;

namespace Ardunity;

/// <summary>
/// Last kind of the wire chain: links an ArdunityBridge.
/// </summary>
public class ArdunityReactor : ArdunityObject
{
    public ArdunityBridge ardunityBridge;

    protected override void AddNode(List<Node> nodes)
    {
        nodes.Add(new Node("ardunityBridge", typeof(ArdunityBridge), NodeType.Command) { objectTarget = ardunityBridge });
    }

    protected override void UpdateNode(Node node)
    {
        if (node.name.Equals("ardunityBridge"))
        {
            ardunityBridge = node.objectTarget as ArdunityBridge;
        }
    }
}
