namespace Ardunity;

/// <summary>
/// What a node of a box stands for: a link that the component makes (Command), the component itself as a
/// link's target (Data), or an untyped row (None).
/// </summary>
public enum NodeType
{
    None,
    Command,
    Data
}
