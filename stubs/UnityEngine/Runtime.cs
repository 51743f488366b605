// Stand-in for the Unity engine (Time, Input, Screen, Application, Debug, KeyCode, SleepTimeout): not the engine,
// just enough for the game's scripts to run. Time and input advance only through Host; the log goes to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { Escape = 27 }

    // Pointer events from Host count for the next frame only (down/up), or while held.
    public static class Input
    {
        internal static bool held, downQueued, upQueued;
        static bool down, up;
        internal static readonly HashSet<KeyCode> keysQueued = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && (held || down);
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

        internal static void BeginFrame()
        {
            down = downQueued;
            up = upQueued;
            downQueued = upQueued = false;
            keysUp.UnionWith(keysQueued);
            keysQueued.Clear();
        }

        internal static void EndFrame()
        {
            down = up = false;
            keysUp.Clear();
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    // A fixed portrait phone screen.
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static Rect safeArea => new Rect(0f, 0f, width, height);
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class Application
    {
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
        public static void OpenURL(string url) => Debug.Log("[Application] OpenURL " + url);
    }

    // Lines go to standard output, prefixed "Warning: ", "Error: " or "Exception: "; Logged sees each (type, message).
    public static class Debug
    {
        public static event Action<string, string> Logged;

        public static void Log(object message) => Write("Log", "", message);
        public static void LogWarning(object message) => Write("Warning", "Warning: ", message);
        public static void LogError(object message) => Write("Error", "Error: ", message);
        public static void LogException(Exception exception) => Write("Exception", "Exception: ", exception);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarningFormat(Object context, string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));

        static void Write(string type, string prefix, object message)
        {
            string text = message?.ToString() ?? "Null";
            Console.Out.WriteLine(prefix + text);
            Logged?.Invoke(type, text);
        }
    }
}
