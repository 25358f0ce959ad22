/// <summary>
/// Checks that a level can be played: it needs a start and a finish.
/// </summary>
public class ValidatorPull
{
    private readonly LevelMapData levelData;

    public ValidatorPull(LevelMapData levelData)
    {
        this.levelData = levelData;
    }

    /// <summary>
    /// Reports each missing object through LevelDesigner.HandleError.
    /// </summary>
    public bool Check()
    {
        var valid = true;

        if (levelData.GetObjectByType(ELevelObjectType.Start) == null)
        {
            LevelDesigner.Instance.HandleError(new BaseErrorHandler("The level has no start"));
            valid = false;
        }

        if (levelData.GetObjectByType(ELevelObjectType.Finish) == null)
        {
            LevelDesigner.Instance.HandleError(new BaseErrorHandler("The level has no finish"));
            valid = false;
        }

        return valid;
    }
}
