// Stand-in for Unity: Time, Screen, Application, PlayerPrefs, Debug, Resources, QualitySettings,
// Cursor and Input, their state fed by the stand-in player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Input queues what the host feeds and applies it in BeginFrame. EndFrame clears the one-frame
    /// down and up sets and drops ended touches, so a fed press reads as down for one frame.
    /// </summary>
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f;
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor = 7, IPhonePlayer, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static int loadedLevel;
        public static bool isPlaying = true;
        /// <summary>
        /// Unity reports the platform actually running; this stub starts at Android.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static void LoadLevel(string name) { Engine.Log("LoadLevel " + name); Engine.RequestLevel(name); }
        public static void LoadLevel(int index) { Engine.Log("LoadLevel " + index); Engine.RequestLevel(index); }
        public static void Quit() { Engine.Log("Quit"); Engine.SendToAll("OnApplicationQuit"); }
        /// <summary>
        /// Unity opens the address; this stub only logs it.
        /// </summary>
        public static void OpenURL(string url) { Engine.Log("OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
        /// <summary>
        /// Unity writes the values to disk; this stub keeps them in memory only, so nothing
        /// outlives the process.
        /// </summary>
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log("Debug.Log: " + message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Engine.Log("Debug.LogWarning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Engine.Log("Debug.LogError: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Engine.LogException(exception); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.FindPrefab(path); }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public static class QualitySettings
    {
        public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level = 3;
        static QualitySettings() { Engine.OnReset += () => level = 3; }
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; Engine.Log("QualitySettings " + names[index]); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static List<Touch> touches = new List<Touch>();
        static bool mouseHeld, mouseDown;
        // What the host fed for the next frame
        static List<Action> pending = new List<Action>();

        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        public static bool eatKeyPressOnTextFieldFocus = true;
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); buttons.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
            axes.Clear(); touches.Clear(); pending.Clear(); mouseHeld = mouseDown = false;
            mousePosition = Vector3.zero; acceleration = Vector3.zero;
        }

        // ---- fed by the host (held until released; down and up last one frame) ----
        public static void FeedKey(KeyCode key, string how)
        {
            pending.Add(() =>
            {
                if (how == "up") { held.Remove(key); up.Add(key); }
                else if (how == "down") { if (held.Add(key)) down.Add(key); }
                else { down.Add(key); up.Add(key); held.Add(key); pending.Add(() => { held.Remove(key); }); }
            });
        }
        public static void FeedButton(string name, string how)
        {
            pending.Add(() =>
            {
                if (how == "up") { buttons.Remove(name); buttonsUp.Add(name); }
                else if (how == "down") { if (buttons.Add(name)) buttonsDown.Add(name); }
                else { buttonsDown.Add(name); buttonsUp.Add(name); buttons.Add(name); pending.Add(() => { buttons.Remove(name); }); }
            });
        }
        public static void FeedAxis(string name, float value) { pending.Add(() => axes[name] = value); }
        public static void FeedMouse(Vector3 pos, string how)
        {
            pending.Add(() =>
            {
                mousePosition = pos;
                if (how == "down") { mouseDown = !mouseHeld; mouseHeld = true; }
                else if (how == "up") { mouseHeld = false; }
                else if (how == "click") { mouseDown = mouseHeld = true; pending.Add(() => mouseHeld = false); }
            });
        }
        public static void FeedTouch(Vector2 pos, TouchPhase phase)
        {
            pending.Add(() =>
            {
                if (phase == TouchPhase.Began)
                {
                    int id = touches.Count == 0 ? 0 : touches.Max(t => t.fingerId) + 1;
                    touches.Add(new Touch { fingerId = id, position = pos, phase = TouchPhase.Began, tapCount = 1, deltaTime = Time.deltaTime });
                    return;
                }
                if (touches.Count == 0) { touches.Add(new Touch { fingerId = 0, position = pos, phase = TouchPhase.Began, tapCount = 1 }); }
                int i = Enumerable.Range(0, touches.Count).OrderBy(k => (touches[k].position - pos).sqrMagnitude).First();
                Touch t0 = touches[i];
                t0.deltaPosition = pos - t0.position; t0.position = pos; t0.phase = phase;
                touches[i] = t0;
            });
        }

        internal static void BeginFrame()
        {
            var now = pending.ToList(); pending.Clear();
            foreach (Action a in now) a();
        }
        internal static void EndFrame()
        {
            down.Clear(); up.Clear(); buttonsDown.Clear(); buttonsUp.Clear(); mouseDown = false;
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++)
            {
                Touch t = touches[i];
                if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; }
                touches[i] = t;
            }
        }

        static KeyCode Parse(string name)
        {
            foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
                if (string.Equals(k.ToString(), name.Replace(" ", ""), StringComparison.OrdinalIgnoreCase)) return k;
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            if (name == "enter") return KeyCode.Return;
            // Unity accepts "up" and "left" for the arrow keys. This stub matches only enum names
            // with spaces removed, so those names throw here.
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
        public static KeyCode KeyByName(string name) { return Parse(name); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetKey(string name) { return GetKey(Parse(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(Parse(name)); }
        public static bool GetButton(string name) { return buttons.Contains(name); }
        public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }
        public static bool GetButtonUp(string name) { return buttonsUp.Contains(name); }
        /// <summary>
        /// Unity throws ArgumentException for an axis that is not set up. Here an unknown axis
        /// gives 0, and a fed value comes back unsmoothed.
        /// </summary>
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
        /// <summary>
        /// Unity also reports buttons 1 and 2; here any index but 0 gives false.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, KeypadEnter = 271,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }
}
