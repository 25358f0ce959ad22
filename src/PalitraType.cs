/// <summary>
/// The palette's object groups; the value is the index of the group in PalitraController.objectsGroup.
/// </summary>
public enum PalitraType
{
    Blocks,
    Mechanisms,
    Triggers
}
