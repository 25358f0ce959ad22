/// <summary>
/// Data of one hull module.
/// </summary>
public class BaseModuleData
{
    public float Mass { get; set; }
}
