/*
 * Starts a Flurry session on Awake, keeps its object across scene loads, shares the client through
 * a static property and ends the session on quit.
 */
using UnityEngine;

public class FlurryInitilizer : MonoBehaviour 
{
    private static IFlurry flurry;
    
    public GoogleAnalytics googleAnalytics;
    
    public string androidFlurryKey = string.Empty;
    public string iosFlurryKey = string.Empty;

    public bool debugLogEnabled = true;
    public bool errorsLogEnabled = true;
    
    public static IFlurry Flurry
    {
        get 
		{
			// Before any Awake has run, this still returns null after only logging an error.
			if (flurry == null)
			{
				Debug.LogError("Flurry library isn't initialized yet! Don't call flurry on awake");
			}
            return flurry;
        }
    }

    void Awake() 
    {
		DontDestroyOnLoad(gameObject);
        flurry = new AndroidFlurry(androidFlurryKey);
        flurry.StartSession(debugLogEnabled, errorsLogEnabled);
    }
    
    //=========================================================================
    //  Event Methods
    //=========================================================================
    void OnApplicationQuit()
    {
        // Skips ending a session that was never started.
        if (flurry == null) 
            return;
    
        flurry.EndSession();
    }	
}
