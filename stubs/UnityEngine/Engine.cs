// Stand-in for the Unity engine's services: Time, Input (pressed by EngineHost, no real keyboard),
// PlayerPrefs (kept in a plain file), Application, Screen, Debug (to the console), SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta, timeScaleValue = 1;
        static bool inFixed;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime => inFixed ? fixedDeltaTime : frameDelta * timeScaleValue;
        public static float unscaledDeltaTime => frameDelta;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Advanced only by BeginFrame, so this counts simulated frames, while Unity's
        /// realtimeSinceStartup counts real seconds.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }
        public static float timeScale { get => timeScaleValue; set => timeScaleValue = Math.Max(0, value); }
        internal static void BeginFrame(float dt) { frameDelta = dt; time += dt * timeScaleValue; unscaledTime += dt; frameCount++; }
        internal static void InFixedStep(bool on) => inFixed = on;
        internal static void Reset() { frameDelta = 0; timeScaleValue = 1; time = unscaledTime = 0; frameCount = 0; fixedDeltaTime = 0.02f; }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Mouse0, Mouse1, Mouse2
    }

    public static class Input
    {
        static float Value(string name) => EngineHost.inputValues.TryGetValue(name, out var v) ? v : 0f;
        /// <summary>
        /// An unset axis gives 0 and a pressed one jumps straight to its value here, while Unity
        /// smooths key-driven axes and throws for an axis it has no setup for.
        /// </summary>
        public static float GetAxis(string axis) => Value(axis);
        public static bool GetButton(string button) => EngineHost.heldThisFrame.Contains(button);
        public static bool GetButtonDown(string button) => GetButton(button) && !EngineHost.heldLastFrame.Contains(button);
        public static bool GetButtonUp(string button) => !GetButton(button) && EngineHost.heldLastFrame.Contains(button);
        public static bool GetKey(KeyCode key) => GetButton(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
        public static bool GetKeyUp(KeyCode key) => GetButtonUp(key.ToString());
        /// <summary>
        /// The name must match the pressed one exactly, so "space" is not KeyCode.Space here, while
        /// Unity takes lower-case names such as "space".
        /// </summary>
        public static bool GetKey(string key) => GetButton(key);
        public static bool GetKeyDown(string key) => GetButtonDown(key);
        public static bool GetKeyUp(string key) => GetButtonUp(key);
        public static bool GetMouseButton(int button) => GetButton("Mouse" + button);
        public static bool anyKey => EngineHost.heldThisFrame.Count > 0;
        public static bool anyKeyDown => EngineHost.heldThisFrame.Any(b => !EngineHost.heldLastFrame.Contains(b));
        public static Vector3 mousePosition = Vector3.zero;
        public static bool multiTouchEnabled = false; // a desktop player: no touch screen
    }

    /// <summary>Kept in a plain file, "key\ttype\tvalue" a line; PLAYERPREFS_FILE sets its place.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                var p = line.Split('\t');
                if (p.Length < 3) continue;
                string v = Uri.UnescapeDataString(p[2]), key = Uri.UnescapeDataString(p[0]);
                values[key] = p[1] == "int" ? int.Parse(v) : p[1] == "float" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
            }
        }

        public static void Save() =>
            File.WriteAllLines(FilePath, values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" +
                (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" +
                Uri.EscapeDataString(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))));

        /// <summary>
        /// Each Set writes the whole file at once, while Unity writes to disk on Save or at quit.
        /// </summary>
        static void Set(string key, object value) { values[key] = value; Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void DeleteAll() { values.Clear(); Save(); }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, LinuxPlayer, LinuxEditor, PS4, XboxOne }

    public static class Application
    {
        public static bool isEditor = false;
        public static bool isPlaying = true;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Here Quit logs and stops EngineHost.Step, while Unity's Quit does nothing in the editor.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); EngineHost.QuitRequested = true; }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static bool fullScreen = true;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        public static void SetResolution(int w, int h, bool full, int refreshRate) => SetResolution(w, h, full);
    }

    public static class Cursor { public static bool visible = true; }
    public static class QualitySettings
    {
        static int level = 3;
        public static int GetQualityLevel() => level;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Log("Warning: " + message);
        public static void LogError(object message) => Log("Error: " + message);
        /// <summary>
        /// These draw nothing and Break does not pause, unlike Unity's Scene view lines and editor
        /// pause.
        /// </summary>
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c, float t) { }
        public static void DrawRay(Vector3 a, Vector3 d) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c, float t) { }
        public static void Break() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        bool allow = true;
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress stays at 0.9 until done and priority is ignored, while Unity's progress rises
        /// during the load.
        /// </summary>
        public float progress => isDone ? 1f : 0.9f;
        public int priority;
        /// <summary>While false, the scene waits at 90% and is not switched to.</summary>
        public bool allowSceneActivation { get => allow; set => allow = value; }
    }
}

namespace UnityEngine.SceneManagement
{

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<string> buildList = new List<string>();
        static Scene active = new Scene { name = "", buildIndex = -1 };
        static AsyncOperation pendingAsync;
        /// <summary>
        /// Any unknown name is added to the build list, so it loads here, while Unity refuses a
        /// scene missing from its build settings.
        /// </summary>
        internal static int IndexOf(string name) { if (!buildList.Contains(name)) buildList.Add(name); return buildList.IndexOf(name); }
        internal static void SetActive(string name)
        {
            active = new Scene { name = name, buildIndex = IndexOf(name) };
            if (pendingAsync != null) { pendingAsync.isDone = true; pendingAsync = null; }
        }
        internal static bool ActivationHeld => pendingAsync != null && !pendingAsync.allowSceneActivation;
        internal static void Reset() { buildList.Clear(); active = new Scene { name = "", buildIndex = -1 }; pendingAsync = null; }
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) { Debug.Log("LoadScene " + name); EngineHost.pendingScene = name; }
        public static void LoadScene(int index) => LoadScene(buildList[index]);
        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            pendingAsync = op;
            LoadScene(name);
            return op;
        }
        public static AsyncOperation LoadSceneAsync(int index) => LoadSceneAsync(buildList[index]);
    }
}
