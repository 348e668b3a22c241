// Stand-in for the engine's PlayerPrefs, Application, AudioSource and AudioClip. Sounds go to
// Player.log; nothing is played or opened.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Int keys kept in a file of the working directory, so that progress survives a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        internal static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, int>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            string[] pair = line.Split('=');
                            prefs[pair[0]] = int.Parse(pair[1]);
                        }
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key)
        {
            int value;
            Prefs.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            int old;
            if (Prefs.TryGetValue(key, out old) && old == value)
            {
                return;
            }
            // Unlike Unity, which writes PlayerPrefs to disk on quit or on PlayerPrefs.Save, every
            // changed value here rewrites the file at once.
            prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            prefs = new Dictionary<string, int>();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Player.Print("open: " + url);
        }

        public static void Quit()
        {
            Player.Quit();
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Player.Log("sound: " + clip.name);
        }
    }
}
