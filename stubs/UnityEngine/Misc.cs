// Stand-in for the engine's API: Time, Debug (printed and kept), Application, PlayerPrefs (in a file),
// Social, Gizmos and Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary> Frame time; time and deltaTime are scaled by timeScale (0 pauses). </summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void ResetClock()
        {
            time = deltaTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    /// <summary> Logs print to standard output and are kept in Logged: "msg", "WARNING: msg", "ERROR: msg". </summary>
    public static class Debug
    {
        public static readonly List<string> Logged = new List<string>();

        static void Write(string line)
        {
            Logged.Add(line);
            Console.WriteLine(line);
        }
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Write(Text(message)); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Write("WARNING: " + Text(message)); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Write("ERROR: " + Text(message)); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Write("ERROR: " + exception); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        /// <summary> Draws nothing. </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
    }

    /// <summary> Draws nothing. </summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    public static class Application
    {
        /// <summary> Set by Quit: the host ends. </summary>
        public static bool HasQuit;
        /// <summary> There are no player settings here, so the package name is empty, always. </summary>
        public static string bundleIdentifier { get { return ""; } }
        /// <summary> Opens nothing; logs "OpenURL: " + url. </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void Quit() { HasQuit = true; }
    }

    /// <summary> There is no achievement service: every report fails. </summary>
    public static class Social
    {
        /// <summary> Logs the report; there is no achievement service, so the callback gets false. </summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("ReportProgress: " + achievementID);
            if (callback != null) callback(false);
        }
    }

    /// <summary>
    /// Saved settings, kept in a file whose path is the environment variable GAME_PREFS (default
    /// "PlayerPrefs.prefs" in the working directory); every Set writes the file.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Data;

        static string FilePath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_PREFS");
                return string.IsNullOrEmpty(p) ? "PlayerPrefs.prefs" : p;
            }
        }

        static Dictionary<string, object> Data
        {
            get
            {
                if (s_Data != null) return s_Data;
                s_Data = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return s_Data;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    string key = Unescape(parts[0]);
                    if (parts[1] == "i") s_Data[key] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                    else if (parts[1] == "f") s_Data[key] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                    else s_Data[key] = Unescape(parts[2]);
                }
                return s_Data;
            }
        }

        /// <summary> Drops what is in memory; the next access reads the file again. </summary>
        internal static void Forget() { s_Data = null; }

        static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Data)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string value = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture)
                    : kv.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : Escape((string)kv.Value);
                sb.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(value).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, sb.ToString());
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        static void Set(string key, object value) { Data[key] = value; Save(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue = 0) { object v; return Data.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { object v; return Data.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
        public static void DeleteAll() { Data.Clear(); Save(); }
    }
}
