// Stand-in for the AppsFlyer Unity SDK, which no registry serves: only the members the game calls. Nothing reaches
// AppsFlyer; each call prints one line, "AppsFlyer: ...", to standard output.
using System;
using System.Collections.Generic;

public class AppsFlyer
{
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        string line = "AppsFlyer: " + eventName;
        foreach (KeyValuePair<string, string> eventValue in eventValues)
        {
            line += " " + eventValue.Key + "=" + eventValue.Value;
        }
        Console.WriteLine(line);
    }
}

public class AFInAppEvents
{
    public const string QUANTITY = "af_quantity";
    public const string CONTENT_TYPE = "af_content_type";
    public const string CURRENCY = "af_currency";
    public const string REVENUE = "af_revenue";
}
