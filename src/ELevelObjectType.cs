/// <summary>
/// The role of a level object; StartObject and FinishObject are the only Start and Finish.
/// </summary>
public enum ELevelObjectType
{
    Default,
    Start,
    Finish
}
