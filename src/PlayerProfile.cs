/*
 * Supplies one hull configuration, built lazily. The first read of CurrentHullData builds a
 * default hull: an engine of mass 0.5 with linear 0-to-1 acceleration curves, plus a deflector of
 * mass 1. Later reads return that same object.
 */
using UnityEngine;

public class PlayerProfile
{
    public static string Name { get { return "Default"; } }

    private static HullData hulldata;

    public static HullData CurrentHullData
    {
        get
        {
            if (hulldata == null)
                hulldata = CreateDefaultProfile();
            return hulldata;
        }
    }

    private static HullData CreateDefaultProfile()
	{
		var data = new HullData();

	    var engine = new EpicEngineData
	    {
	        Mass = 0.5f,
            AccelerationCurveMove = AnimationCurve.Linear(0f, 0f, 1f, 1f),
            AccelerationCurveRotation = AnimationCurve.Linear(0f, 0f, 1f, 1f),
	    };
		data.Modules.Add(engine);
		
		var deflector = new DefaultDeflectorData()
	    {
	        Mass = 1.0f,
	    };
		data.Modules.Add(deflector);

		return data;
	}
}
