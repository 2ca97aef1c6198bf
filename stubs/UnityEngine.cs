// Stand-in for the few parts of the Unity engine (UnityEngine) that the game's analytics code uses: scenes by name
// and PlayerPrefs kept in memory. It prints nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
    }

    public class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public class SceneManager
    {
        static Scene activeScene = new Scene { name = string.Empty };

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        public static void LoadScene(string sceneName)
        {
            activeScene = new Scene { name = sceneName };
        }
    }
}
