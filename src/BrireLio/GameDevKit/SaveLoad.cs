using System.IO;
using UnityEngine;

namespace BrireLio.GameDevKit
{
    /// <summary>
    /// The player's progress. Level is the furthest level open, one-based.
    /// </summary>
    [System.Serializable]
    public class SaveData
    {
        public static SaveData Instance;

        public int Level = 1;
        public bool RemoveAds;
    }

    /// <summary>
    /// Keeps SaveData.Instance as JSON in Application.persistentDataPath.
    /// </summary>
    public static class SaveLoad
    {
        static string SavePath
        {
            get { return Path.Combine(Application.persistentDataPath, "SaveData.json"); }
        }

        /// <summary>
        /// Fills SaveData.Instance from the saved file; without one it keeps its values.
        /// </summary>
        public static void LoadProgress()
        {
            if (File.Exists(SavePath))
            {
                JsonUtility.FromJsonOverwrite(File.ReadAllText(SavePath), SaveData.Instance);
            }
        }

        public static void SaveProgress()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(SavePath, JsonUtility.ToJson(SaveData.Instance));
        }

        public static void DeleteProgress()
        {
            if (File.Exists(SavePath))
            {
                File.Delete(SavePath);
            }
        }
    }
}
