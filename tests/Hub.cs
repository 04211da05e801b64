using System.Collections.Generic;
using Ardunity;

/// <summary>
/// A component for the link rules: its data node takes any ArdunityObject, a base of its command's type.
/// </summary>
public class Hub : ArdunityObject
{
    protected override void AddNode(List<Node> nodes)
    {
        nodes.Add(new Node("any", typeof(ArdunityObject), NodeType.Data));
        nodes.Add(new Node("hub", typeof(Hub), NodeType.Command));
    }
}
