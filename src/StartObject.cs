/// <summary>
/// A level object reporting the Start type, which ValidatorPull looks for when checking a level.
/// </summary>
public class StartObject : LevelObject
{
    public override ELevelObjectType Type
    {
        get { return ELevelObjectType.Start; }
    }
}
