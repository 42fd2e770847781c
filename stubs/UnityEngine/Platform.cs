// Stand-in for the Unity engine's input, time, application, settings, screen and log. The host sets
// the input, the platform and the screen size.
namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Set by the host before each frame; a first touch is also reported as the mouse.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static readonly List<Touch> touches = new();
        public static readonly HashSet<KeyCode> keysDown = new(), keysUp = new();
        static bool wasHeld, down;

        internal static void BeginFrame()
        {
            if (touches.Count > 0) { mousePosition = touches[0].position; mouseHeld = touches[0].phase < TouchPhase.Ended; }
            down = mouseHeld && !wasHeld;
            wasHeld = mouseHeld;
        }

        internal static void EndFrame() { keysDown.Clear(); keysUp.Clear(); }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    /// <summary>deltaTime is the frame's step times timeScale; time adds up deltaTime.</summary>
    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Takes effect at the end of the frame; a scene the host does not list logs an error.</summary>
        public static void LoadLevel(int index) => Engine.Request(index);
        public static void LoadLevel(string name) => Engine.Request(name);
        public static void OpenURL(string url) => Debug.Log("browser: open " + url);
        public static void Quit() { Debug.Log("OS: quit"); Engine.stopped = true; }
    }

    /// <summary>Int values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }
}
