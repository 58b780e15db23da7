// Stand-in for Unity: time, input, scenes, saved ints and the other static services the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s, where Unity's deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode
    {
        Escape,
        Alpha0
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static string held;
        static string down;

        public static void Set(string key, bool pressed)
        {
            held = key;
            down = pressed ? key : null;
        }

        public static bool GetKey(string name) => name == held;
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(string name) => name == down;
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse " + button);

        static string Name(KeyCode key) => key == KeyCode.Alpha0 ? "0" : key.ToString().ToLower();
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only sets Host.quit, which ends the command loop, where Unity closes the player.
            Host.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayerPrefs.txt");

        static Dictionary<string, int> Read()
        {
            return File.Exists(path)
                ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, all.Select(p => p.Key + "\t" + p.Value));
        }

        public static void DeleteAll()
        {
            File.Delete(path);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.nextScene = sceneName;
        }
    }
}
