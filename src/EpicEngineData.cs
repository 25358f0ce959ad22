/// <summary>
/// Engine data that adds a top speed to the inherited curves and mass.
/// </summary>
public class EpicEngineData : EngineData
{
    public float MaxSpeed { get; set; }
}
