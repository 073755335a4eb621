// Stand-in for the Unity engine: Time, Application, Screen, Input, QualitySettings and Debug (log to standard output).
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time, s_LevelLoadTime;
        internal static float s_DeltaTime;
        internal static int s_FrameCount;

        public static float time { get { return (float)s_Time; } }
        public static float deltaTime { get { return s_DeltaTime; } }
        public static float timeSinceLevelLoad { get { return (float)(s_Time - s_LevelLoadTime); } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            s_FrameCount++;
            s_DeltaTime = dt * timeScale;
            s_Time += s_DeltaTime;
        }

        internal static void Reset()
        {
            s_Time = s_LevelLoadTime = 0;
            s_DeltaTime = 0f;
            s_FrameCount = 0;
            timeScale = 1f;
        }
    }

    public static class Application
    {
        /// <summary>
        /// This stub always gives "Game", while Unity gives the product name set in the project's
        /// Player Settings.
        /// </summary>
        public static string productName { get { return "Game"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }

        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;

        /// <summary>
        /// The fullscreen argument is ignored, and the size changes at once, whereas Unity applies
        /// the resolution and fullscreen mode at the end of the frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    // Nothing is pressed or touched; tests may place the mouse (the setter is stand-in only).
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public enum LogType { Error = 0, Warning = 2, Log = 3 }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        void Log(LogType logType, object message);
    }

    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;

        public void Log(LogType logType, object message)
        {
            if (!logEnabled) return;
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(logType == LogType.Warning ? "Warning: " + text : logType == LogType.Error ? "Error: " + text : text);
        }
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; internal set; } = new Logger();

        public static void Log(object message) { unityLogger.Log(LogType.Log, message); }
        public static void LogWarning(object message) { unityLogger.Log(LogType.Warning, message); }
        public static void LogError(object message) { unityLogger.Log(LogType.Error, message); }
    }
}
