// Stand-in for Unity's platform services: time, screen, device, keys, application, log, quality
// levels, saved preferences and the attributes the game's classes carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1;
            deltaTime = unscaledDeltaTime = time = 0;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1136;
        public static int height { get; private set; } = 640;

        /// <summary>
        /// fullscreen is ignored and only the two sizes are stored, unlike Unity, which also
        /// switches the window mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class SystemInfo
    {
        internal const string DEFAULT_DEVICE_MODEL = "Unknown device";

        /// <summary>
        /// Apple's model identifier on an iOS device; the host sets it here.
        /// </summary>
        public static string deviceModel { get; set; } = DEFAULT_DEVICE_MODEL;
    }

    public enum KeyCode
    {
        None,
        Escape,
        LeftArrow,
        RightArrow,
    }

    /// <summary>
    /// Keys pressed and released by the host take effect on the next frame.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> s_pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_released = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => s_down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);

        public static void PressKey(KeyCode key) => s_pressed.Add(key);

        public static void ReleaseKey(KeyCode key) => s_released.Add(key);

        internal static void BeginFrame()
        {
            s_down = new HashSet<KeyCode>(s_pressed);
            s_up = new HashSet<KeyCode>(s_released);
            s_pressed.Clear();
            s_released.Clear();
        }
    }

    public static class Application
    {
        /// <summary>
        /// Stored only: nothing here paces frames by it, since the host's seconds set each frame.
        /// Unity caps the frame rate with it.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;

        public static bool isPlaying => true;

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static string persistentDataPath => Path.Combine(AppContext.BaseDirectory, "PersistentData");

        /// <summary>
        /// Only logs the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Open URL: " + url);
        }

        /// <summary>
        /// Called by the host when it stops; saves the preferences, as quitting Unity does.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class QualitySettings
    {
        static int s_level = 5;

        public static string[] names { get; } = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };

        public static int GetQualityLevel() => s_level;

        public static void SetQualityLevel(int index) => s_level = index;
    }

    /// <summary>
    /// Kept in memory, written to a file in the persistent data folder by Save, and read back from
    /// it at first use.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                }
                return s_values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return Values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static float GetFloat(string key, float defaultValue = 0)
        {
            string value;
            return Values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value) => Values[key] = value.ToString("R", CultureInfo.InvariantCulture);

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        public static void DeleteAll() => Values.Clear();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored and AddComponent adds no required component, unlike Unity, which
        /// adds it first.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
    }
}
