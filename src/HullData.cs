using System.Collections.Generic;

/// <summary>
/// A hull and the modules fitted to it.
/// </summary>
public class HullData
{
    public HullData()
    {
        Modules = new List<BaseModuleData>();
    }

    public List<BaseModuleData> Modules { get; private set; }
}
