using System.Collections.Generic;

namespace Ardunity;

/// <summary>
/// Second kind of the wire chain: links a CommSocket, and an ArdunityController links to it.
/// </summary>
public class ArdunityApp : ArdunityObject
{
    public CommSocket commSocket;

    protected override void AddNode(List<Node> nodes)
    {
        nodes.Add(new Node("ardunityApp", typeof(ArdunityApp), NodeType.Data));
        nodes.Add(new Node("commSocket", typeof(CommSocket), NodeType.Command) { objectTarget = commSocket });
    }

    protected override void UpdateNode(Node node)
    {
        if (node.name.Equals("commSocket"))
        {
            commSocket = node.objectTarget as CommSocket;
        }
    }
}
