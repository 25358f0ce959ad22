/// <summary>
/// Module data with two extra float settings, power and workToSpeed.
/// </summary>
public class AcceleratorData : BaseModuleData
{
    public float power;

    public float workToSpeed;
}
