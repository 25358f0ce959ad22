/*
 * Thin wrappers that turn game events into Flurry analytics calls. Each method builds a
 * string-to-string parameter dictionary keyed by the FlurryConstants names. It then logs that
 * dictionary under the matching event name through FlurryInitilizer.Flurry.
 */
using System.Collections.Generic;
using UnityEngine;

public static class FlurryManager
{
    public static void BuyItem(string item)
    {
        var dictionary = new Dictionary<string, string> { { Constants.FlurryConstants.ITEM, item } };
        FlurryInitilizer.Flurry.LogEvent(Constants.FlurryConstants.BUY_ITEM, dictionary);
    }

    public static void BuyItemPassed(string item)
    {
        var dictionary = new Dictionary<string, string> { { Constants.FlurryConstants.ITEM, item } };
        FlurryInitilizer.Flurry.LogEvent(Constants.FlurryConstants.BUY_ITEM_PASSED, dictionary);
    }

    public static void PassLevel(string levelName, bool win)
    {
        // Booleans are sent in their ToString form, so the win and skipped parameters read "True"
        // or "False".
        var dictionary = new Dictionary<string, string>
        {
            {Constants.FlurryConstants.LEVEL, levelName},
            {Constants.FlurryConstants.WIN, win.ToString()}
        };
        FlurryInitilizer.Flurry.LogEvent(Constants.FlurryConstants.PASS_LEVEL, dictionary);
    }
    
    public static void WatchedVideo(bool skipped)
    {
        var dictionary = new Dictionary<string,string>{
                { Constants.FlurryConstants.SKIPPED, skipped.ToString() }
            };
        FlurryInitilizer.Flurry.LogEvent(Constants.FlurryConstants.VIDEO, dictionary);
    }
}
