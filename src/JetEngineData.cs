/*
 * Creates a child object under the hull, adds a jet engine controller to it, fills in its data and
 * parent behaviour, and makes it the hull's main engine.
 */
using UnityEngine;

public class JetEngineData : EngineData
{
    public override void InitializeController(HullController hull, CachedMonoBehaviour parent)
    {
        var owner = new GameObject("JetEngineController");
        owner.transform.parent = hull.gameObject.transform;
        Controller = owner.AddComponent<JetEngineController>();
        Controller.ParentData = ModuleOptionsPull.Instance.JetEngineData;
        Controller.parentCachedMonoBehaviour = parent;
        // Overwrites whatever main engine the hull had before.
        hull.mainEngin = Controller;
    }
}
