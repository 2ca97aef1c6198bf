using UnityEngine;

public class DataManager
{
    /// <summary>
    /// The version code the game was first installed with: the first read on a fresh install keeps
    /// this build's, 86, and later reads return what is kept.
    /// </summary>
    public static int InstallVersion
    {
        get
        {
            if (!PlayerPrefs.HasKey("InstallVersion"))
            {
                PlayerPrefs.SetInt("InstallVersion", 86);
            }
            return PlayerPrefs.GetInt("InstallVersion");
        }
    }
}
