// Stand-in for the Unity engine's scene loading, clock, screen, input, JSON and log
// (Application, SceneManager, Scene, Time, Screen, Input, JsonUtility, Debug). The host sets the
// keyboard axes and persistentDataPath.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static Scene active;

        /// <summary>
        /// The named scene becomes the active one, and the old scene's objects are dropped.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            active.name = sceneName.Substring(sceneName.LastIndexOf('/') + 1);
            objects = new List<GameObject>();
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}

namespace UnityEngine
{
    public static class Application
    {
        static string dataPath;
        public static event Action quitting;

        public static string persistentDataPath
        {
            get { return dataPath ?? (dataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistentData")).FullName); }
            set { dataPath = value; }
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void Quit()
        {
            if(quitting != null)
                quitting();
        }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float time { get { return (float)clock.Elapsed.TotalSeconds; } }
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }

        /// <summary>
        /// The host's keyboard: what the "Vertical" or "Horizontal" axis reads until set again.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
