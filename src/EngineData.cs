using UnityEngine;

public class EngineData : BaseModuleData
{
    public AnimationCurve AccelerationCurveMove { get; set; }

    public AnimationCurve AccelerationCurveRotation { get; set; }

    public JetEngineController Controller { get; set; }

    /// <summary>
    /// Puts the engine's controller on the hull; an engine without one does nothing.
    /// </summary>
    public virtual void InitializeController(HullController hull, CachedMonoBehaviour parent)
    {
    }
}
