// Stand-in for the Unity engine: only the members that the scripts call.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's LogType also has Assert and Warning, so there Log and Exception have other numeric
    /// values than here.
    /// </summary>
    public enum LogType { Error, Log, Exception }

    public class MonoBehaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void Raise(string condition, LogType type) =>
            logMessageReceived?.Invoke(condition, Environment.StackTrace, type);
    }

    public static class Debug
    {
        static bool raising;

        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogError(object message) => Write(message, LogType.Error);

        // A message logged by a handler is written but not raised again.
        static void Write(object message, LogType type)
        {
            Console.WriteLine(message);
            if (raising) return;
            raising = true;
            try { Application.Raise(message?.ToString(), type); }
            finally { raising = false; }
        }
    }
}
