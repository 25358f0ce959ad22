/*
 * Holds Inspector-editable tuning for ship modules in serializable option classes. A scene
 * component exposes these options and turns each set into a data object. Awake stores the
 * component in the static Instance, so Instance is null until that runs. Every data property
 * builds a new object on each read. Reference fields such as curves and the physics material are
 * shared with the options, not copied, so editing them through the result changes the options too.
 */
using UnityEngine;

[System.Serializable]
public class BaseModuleOptions
{
	public float mass;
}

[System.Serializable]
public class DefaultDeflectorOptions : BaseModuleOptions
{
	public PhysicMaterial physicsMaterial;
	public float drag;
	public float angularDrag;
}

[System.Serializable]
public class JetEngineOptions : BaseModuleOptions
{
	public AnimationCurve accelerationCurveMove;
	public AnimationCurve accelerationCurveRotation;
    public  GameObject particalEffect;
}

[System.Serializable]
public class AcceleratorOptions : BaseModuleOptions
{
    public float workToSpeed;
    public float power;
}

[System.Serializable]
public class EpicEngineOptions : BaseModuleOptions
{
	public AnimationCurve accelerationCurveMove;
    public float maxSpeed;
    public GameObject particalEffect;
}


public class ModuleOptionsPull : MonoBehaviour
{
	public DefaultDeflectorOptions defaultDeflector;
	public JetEngineOptions jetEngine;
    public EpicEngineOptions epicEngine;
    public AcceleratorOptions accelerator;
    public static ModuleOptionsPull Instance
	{
		get;
		private set;
	}

	public DefaultDeflectorData DefaultDeflectorData
	{
		get
		{
			return new DefaultDeflectorData {
				Mass = defaultDeflector.mass,
				Drag = defaultDeflector.drag,
				AngularDrag = defaultDeflector.angularDrag,
				PhysicsMaterial = defaultDeflector.physicsMaterial
			};
		}
	}
	
	public JetEngineData JetEngineData
	{
		get
		{
			// Only the mass and the two curves are carried into the data object.
			return new JetEngineData {
				Mass = jetEngine.mass,
				AccelerationCurveMove = jetEngine.accelerationCurveMove,
                AccelerationCurveRotation = jetEngine.accelerationCurveRotation,
			};
		}
    }

    public EpicEngineData EpicEngineData
    {
        get
        {
            return new EpicEngineData
            {
                Mass = epicEngine.mass,
                MaxSpeed = epicEngine.maxSpeed,
                AccelerationCurveMove = epicEngine.accelerationCurveMove,
            };
        }
    }
    public AcceleratorData AcceleratorData
    {
        get
        {
            return new AcceleratorData
            {
                Mass = accelerator.mass,
                power = accelerator.power,
                workToSpeed = accelerator.workToSpeed,
            };
        }
    }

    /// <summary>
    /// Each Awake overwrites Instance, so when several copies exist the last one to wake wins.
    /// </summary>
    private void Awake () 
	{
		Instance = this;
	}
}
