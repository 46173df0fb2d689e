// Stand-in for UnityEngine's Application, Resources, TextAsset, PlayerPrefs and Debug (Unity engine is not on this machine): files on disk, prints through EngineHost.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static string dataPath { get; private set; }
        public static string persistentDataPath { get; private set; }

        // Set by the host (e.g. RuntimePlatform.Android); WindowsPlayer otherwise.
        public static RuntimePlatform platform { get; set; }

        internal static void Reset(string data, string persistent)
        {
            dataPath = data;
            persistentDataPath = persistent;
            loadedLevelName = "";
            platform = RuntimePlatform.WindowsPlayer;
        }

        // Everything not kept by DontDestroyOnLoad goes, the level is built, then OnLevelWasLoaded; within a frame at its end.
        public static void LoadLevel(string name)
        {
            if (!EngineHost.HasLevel(name))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            EngineHost.LoadLevel(name);
        }

        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Only prints the address, unlike Unity, which opens it in the system's browser.
            EngineHost.Print("url: " + url);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    // Reads dataPath/Resources/PATH.wav as an AudioClip and PATH.txt as a TextAsset; the same object on each load.
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static void Reset()
        {
            loaded.Clear();
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        static Object Load(string path, Type type)
        {
            string key = path + "|" + type.Name;
            Object o;
            if (loaded.TryGetValue(key, out o))
            {
                return o;
            }
            string file = Path.Combine(Application.dataPath, "Resources", path);
            if (type.IsAssignableFrom(typeof(AudioClip)) && File.Exists(file + ".wav"))
            {
                o = AudioClip.FromWav(file + ".wav");
            }
            else if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file + ".txt"))
            {
                o = new TextAsset { text = File.ReadAllText(file + ".txt") };
            }
            if (o != null)
            {
                o.name = Path.GetFileName(path);
                loaded[key] = o;
            }
            return o;
        }
    }

    // Kept in persistentDataPath/PlayerPrefs.json, written on each change, read back by a fresh run.
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
        }

        static Store store;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        internal static void Reset()
        {
            store = null;
        }

        static Store Prefs
        {
            get
            {
                if (store == null)
                {
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        /// <summary>
        /// Each call writes the file, unlike Unity, which writes prefs to disk on Save or when the
        /// application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs.Ints[key] = value; Save(); }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return Prefs.Ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Always true in this stub, unlike Unity, where it is false in a release build.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message)
        {
            EngineHost.Print(message == null ? "Null" : message.ToString());
        }

        /// <summary>
        /// The context is ignored, unlike Unity, which links the message to that object in the
        /// console.
        /// </summary>
        public static void Log(object message, Object context)
        {
            Log(message);
        }

        public static void LogError(object message)
        {
            EngineHost.Print("error: " + message);
        }

        public static void Break()
        {
            // Prints instead of pausing the editor as Unity does.
            EngineHost.Print("break");
        }
    }
}
