using System.Collections.Generic;

namespace Ardunity;

/// <summary>
/// First kind of the wire chain: an ArdunityApp links to its data node.
/// </summary>
public class CommSocket : ArdunityObject
{
    protected override void AddNode(List<Node> nodes)
    {
        nodes.Add(new Node("commSocket", typeof(CommSocket), NodeType.Data));
    }
}
