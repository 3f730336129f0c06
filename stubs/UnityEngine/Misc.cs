// Stand-in for the Unity engine: Time, scenes, Resources, PlayerPrefs (kept in a text file),
// Debug, Application, Screen, the Inspector attributes and the UI's events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        internal static void Restart() { deltaTime = unscaledDeltaTime = fixedTime = time = 0; timeScale = 1f; }
    }

    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            return EngineHost.prefabs.TryGetValue(path, out Object o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }
    }

    /// <summary>Saved between starts in a plain text file, one "key=type:value" a line.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>The file that keeps the values; null keeps them in memory only.</summary>
        public static string FilePath
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (file == null || !File.Exists(file)) return;
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('='), colon = line.IndexOf(':', eq + 1);
                    if (eq < 0 || colon < 0) continue;
                    string key = line.Substring(0, eq), type = line.Substring(eq + 1, colon - eq - 1), v = line.Substring(colon + 1);
                    values[key] = type == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : int.Parse(v, CultureInfo.InvariantCulture);
                }
            }
        }

        public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        /// <summary>
        /// Each set rewrites the whole file at once, while Unity holds changes in memory until
        /// PlayerPrefs.Save or a normal quit writes them.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { values[key] = value; Save(); }

        static void Save()
        {
            if (file == null) return;
            var lines = new List<string>();
            foreach (var kv in values)
                lines.Add(kv.Key + "=" + (kv.Value is float ? "f:" : "i:") + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Show("log " + message); }
    }

    public static class Application
    {
        public static void Quit() { EngineHost.quit = true; EngineHost.Show("quit"); }
    }

    /// <summary>A phone screen in portrait.</summary>
    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, unlike Unity, where width and height follow the real display or
        /// window.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    /// <summary>
    /// These constructors drop their arguments, while Unity keeps them in fields such as tooltip,
    /// header, height, min and max for the Inspector to read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineHost.LoadScene(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { EngineHost.LoadScene(sceneBuildIndex); }
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.activeScene, buildIndex = EngineHost.BuildIndex(EngineHost.activeScene) }; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) { calls += call; }
        public void Invoke(T0 arg0) { calls?.Invoke(arg0); }
    }
}
