// Stand-in for the Flurry analytics plug-in and the Google Analytics component: not rebuilt, nothing is
// sent anywhere. AndroidFlurry prints each call of the session.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public interface IFlurry
{
    void StartSession(bool debugLogEnabled, bool errorsLogEnabled);

    void EndSession();

    void LogEvent(string eventName, Dictionary<string, string> parameters);
}

public class AndroidFlurry : IFlurry
{
    readonly string apiKey;

    public AndroidFlurry(string apiKey)
    {
        this.apiKey = apiKey;
    }

    public void StartSession(bool debugLogEnabled, bool errorsLogEnabled)
    {
        Debug.Log("Flurry StartSession key=" + apiKey);
    }

    public void EndSession()
    {
        Debug.Log("Flurry EndSession");
    }

    public void LogEvent(string eventName, Dictionary<string, string> parameters)
    {
        Debug.Log("Flurry LogEvent " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
    }
}

public class GoogleAnalytics : MonoBehaviour
{
}
