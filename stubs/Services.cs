// Stand-in for Unity's scene loading, saved preferences, JSON, application and log services
// (UnityEngine, UnityEngine.SceneManagement), not Unity itself. Preferences live in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
    }

    /// <summary>Public fields to and from JSON, handed on to System.Text.Json.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => json == "" ? default : JsonSerializer.Deserialize<T>(json, options);
    }

    /// <summary>Nothing is opened or closed: the host reads what was asked.</summary>
    public static class Application
    {
        public static bool hasQuit;
        public static string openedURL;

        public static void Quit() => hasQuit = true;
        public static void OpenURL(string url) => openedURL = url;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }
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
        static string[] scenes = new string[0];
        static int active, requested = -1;

        /// <summary>Raised once a scene change is done, so the host can build the new scene's objects.</summary>
        public static event Action<Scene> sceneLoaded;

        internal static void Reset(string[] sceneNames)
        {
            scenes = sceneNames;
            active = 0;
            requested = -1;
            sceneLoaded = null;
        }

        /// <summary>Takes effect at the end of the frame; the last request in a frame wins.</summary>
        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;

        public static void LoadScene(string sceneName)
        {
            if (Array.IndexOf(scenes, sceneName) < 0) Debug.LogError("Scene '" + sceneName + "' is not in the build");
            else requested = Array.IndexOf(scenes, sceneName);
        }

        public static Scene GetActiveScene() => new Scene { name = scenes.ElementAtOrDefault(active), buildIndex = active };
        public static Scene GetSceneAt(int index) => GetActiveScene();

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and makes the requested scene active.</summary>
        internal static void Change()
        {
            if (requested < 0) return;
            active = requested;
            requested = -1;
            foreach (var go in Engine.objects.Where(o => o.transform.parent == null && !o.kept).ToList()) go.Kill();
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}
