// Stand-in for the Unity engine (UnityEngine): the static services that the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>A frame is 0.02 s of game time, scaled.</summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static KeyCode? key;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode code) => key == code;
        /// <summary>
        /// In this stub GetKey is true only in the frame the key command set, like GetKeyDown;
        /// Unity's GetKey stays true for as long as the key is held.
        /// </summary>
        public static bool GetKey(KeyCode code) => key == code;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static void LoadLevel(int index) => Engine.LoadLater(index);
        public static void LoadLevel(string name) => Engine.LoadLater(Array.IndexOf(Engine.Scenes, name), name);
        public static void OpenURL(string url) => Engine.Show("url " + url);

        public static void Quit()
        {
            Engine.Show("quit");
            Engine.Quitting = true;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    /// <summary>Ints kept in PlayerPrefs.txt in the working folder: read at first use, written on each set.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Prefs.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            // This stub writes the file on every set; Unity keeps changes in memory until
            // PlayerPrefs.Save or the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Save() => System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "=" + p.Value));
    }

    /// <summary>The player log is standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>A T named after path when a file of that name, any extension, is under Resources/.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var folder = Path.GetDirectoryName(full);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(full) + ".*").Length == 0) return null;
            return new T { name = path };
        }
    }

    public static class Physics
    {
        /// <summary>The nearest active object whose enabled 1 x 1 x 1 collider box lies on the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            var nearest = float.MaxValue;
            foreach (var g in Engine.Active)
            {
                var collider = g.GetComponent<Collider>();
                var p = g.transform.position;
                var distance = p.z - ray.origin.z;
                if (collider == null || !collider.enabled || Math.Abs(p.x - ray.origin.x) > 0.5f
                    || Math.Abs(p.y - ray.origin.y) > 0.5f || distance < -0.5f || distance >= nearest) continue;
                nearest = distance;
                hitInfo.collider = collider;
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Only on Android, which this player is not.</summary>
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) => throw new PlatformNotSupportedException();
        public T CallStatic<T>(string methodName, params object[] args) => throw new PlatformNotSupportedException();
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) => throw new PlatformNotSupportedException();
    }
}
