// Stand-in for the Facebook Unity SDK (Facebook.Unity), which no registry serves: only the members the game calls.
// Nothing reaches Facebook; each call prints one line, "Facebook: ...", to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Facebook.Unity
{
    public class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init()
        {
            IsInitialized = true;
            Console.WriteLine("Facebook: init");
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            string line = "Facebook: " + logEvent;
            if (valueToSum.HasValue)
            {
                line += " value=" + valueToSum.Value.ToString(CultureInfo.InvariantCulture);
            }
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    line += " " + parameter.Key + "=" + parameter.Value;
                }
            }
            Console.WriteLine(line);
        }
    }
}
