/*
 * Module data that adds drag, angular drag and a physics material to mass.
 */
using UnityEngine;

public class DefaultDeflectorData : BaseModuleData
{
    public float Drag { get; set; }

    public float AngularDrag { get; set; }

    public PhysicMaterial PhysicsMaterial { get; set; }
}
