// Stand-in for Unity's platform layer and the phone (UnityEngine: Application, RuntimePlatform,
// PlayerPrefs, WWW, WWWForm, Debug, AndroidJavaObject, AndroidJavaClass). The phone is not rebuilt:
// links it would open, the quit, and each call on the Android activity are printed and kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        /// <summary>
        /// Fixed values in this stub, which always reports Android and never the editor; Unity
        /// reports the platform that is actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
        public static string dataPath { get; set; } = Environment.CurrentDirectory;
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "dressup-game");
        public static string loadedLevelName => Engine.currentScene;
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quitRequested;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Report(string text, LogType type) => logMessageReceived?.Invoke(text, string.Empty, type);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingScene = name;

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Console.WriteLine("[phone] open " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
            Console.WriteLine("[phone] quit");
        }
    }

    public static class Debug
    {
        static void Write(string text, LogType type)
        {
            Console.WriteLine(text);
            Application.Report(text, type);
        }

        public static void Log(object message) => Write(message?.ToString() ?? "Null", LogType.Log);
        /// <summary>
        /// Listeners get the text with a "Warning: ", "Error: " or "Exception: " prefix here; Unity
        /// passes the message without it and marks the kind only through the LogType.
        /// </summary>
        public static void LogWarning(object message) => Write("Warning: " + message, LogType.Warning);
        public static void LogError(object message) => Write("Error: " + message, LogType.Error);
        public static void LogException(Exception e) => Write("Exception: " + e, LogType.Exception);
    }

    /// <summary>Int and string values, kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, int> ints { get; set; } = new(); public Dictionary<string, string> strings { get; set; } = new(); }
        static Store store;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Store Data
        {
            get
            {
                if (store == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }

        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) { Data.strings.Remove(key); Data.ints[key] = value; Save(); }
        public static void SetString(string key, string value) { Data.ints.Remove(key); Data.strings[key] = value; Save(); }
        public static void DeleteAll() { store = new Store(); loadedFrom = FilePath; Save(); }
    }

    public class WWWForm
    {
        internal readonly List<(string field, string value, byte[] data, string fileName)> entries = new();
        public void AddField(string fieldName, string value) => entries.Add((fieldName, value, null, null));
        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null) =>
            entries.Add((fieldName, null, contents, fileName));
    }

    /// <summary>Fetches at once: http(s) through HttpClient, file:// by reading the file.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string url { get; }
        public string error { get; }
        public byte[] bytes { get; } = new byte[0];
        /// <summary>
        /// Always true, because the constructor has already waited for the fetch; in Unity a WWW
        /// starts unfinished and must be yielded on or polled.
        /// </summary>
        public bool isDone => true;
        public string text => Encoding.UTF8.GetString(bytes);

        public WWW(string url)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("file://"))
                    bytes = File.ReadAllBytes(url.Substring("file://".Length));
                else
                {
                    using var response = http.GetAsync(url).GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
                    else bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                }
            }
            catch (Exception e) { error = e.Message; }
        }

        public void LoadImageIntoTexture(Texture2D texture) => texture.LoadImage(bytes);
        public void Dispose() { }
    }

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every call made on the activity, as "method(arguments)".</summary>
        public static readonly List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            var call = $"{methodName}({string.Join(", ", args.Select(a => a?.ToString()))})";
            calls.Add(call);
            Console.WriteLine("[phone] activity." + call);
        }

        /// <summary>
        /// The field name is ignored and a new empty object comes back; Unity reads the named
        /// static field of the Java class.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored here; Unity looks up the named Java class.
        /// </summary>
        public AndroidJavaClass(string className) { }
    }
}
