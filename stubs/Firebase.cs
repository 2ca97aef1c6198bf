// Stand-in for the Firebase Unity SDK (Firebase, Firebase.Analytics), which no registry serves: only the members
// the game calls. Nothing reaches Firebase; each call prints one line, "Firebase: ...", to standard output.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available
    }

    public class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.Run(() =>
            {
                Console.WriteLine("Firebase: dependencies Available");
                // This stub always answers Available, so Init always sets firebaseInitialized; the
                // real SDK can also return an unavailable status, such as when Google Play
                // services are missing or need an update.
                return DependencyStatus.Available;
            });
        }
    }
}

namespace Firebase.Analytics
{
    public class Parameter
    {
        readonly string text;

        public Parameter(string parameterName, string parameterValue)
        {
            text = parameterName + "=" + parameterValue;
        }

        public Parameter(string parameterName, long parameterValue)
        {
            text = parameterName + "=" + parameterValue;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class FirebaseAnalytics
    {
        public const string EventAppOpen = "app_open";

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            string line = "Firebase: " + name;
            foreach (Parameter parameter in parameters)
            {
                line += " " + parameter;
            }
            Console.WriteLine(line);
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, string parameterName, long parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void SetUserProperty(string name, string property)
        {
            Console.WriteLine("Firebase: user property " + name + "=" + property);
        }

        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            Console.WriteLine("Firebase: current screen " + screenName + " class=" + screenClass);
        }
    }
}
