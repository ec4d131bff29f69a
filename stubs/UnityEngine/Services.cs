// Stand-in for the Unity engine (UnityEngine), not the engine itself: time, saved preferences, the
// application, screen, input, sound listener, log and GUI, with just the members that the game's
// scripts, the example and the tests use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's step times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>Keeps its keys in a file beside the program, so progress survives a restart.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
        static Dictionary<string, string> keys;

        static Dictionary<string, string> Keys()
        {
            if (keys == null)
            {
                keys = new Dictionary<string, string>();
                if (File.Exists(file))
                {
                    foreach (var line in File.ReadAllLines(file).Where(l => l.Contains('\t')))
                    {
                        keys[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
                    }
                }
            }
            return keys;
        }

        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;
        public static string GetString(string key) => Keys().TryGetValue(key, out var value) ? value : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Keys()[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Keys().Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(file, keys.Select(k => k.Key + "\t" + k.Value));
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void OpenURL(string url) => Debug.Log("open " + url);

        public static void Quit()
        {
            Debug.Log("quit");
            Engine.quit = true;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        /// <summary>True in the one frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) => Engine.keyDown == key;
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Waits in real time, so it also ends while Time.timeScale is 0.</summary>
    public class WaitForSecondsRealtime
    {
        public readonly float seconds;

        public WaitForSecondsRealtime(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type m_Type0;

        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    }

    /// <summary>Keeps the labels drawn in the last frame.</summary>
    public static class GUI
    {
        public static readonly List<string> labels = new List<string>();

        public static void Label(Rect position, string text) => labels.Add(text);
        public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public class GUISkin
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public class GUIStyle
    {
    }
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.SocialPlatforms
{
}

namespace DG.Tweening
{
}
