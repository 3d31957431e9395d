// Stand-in for the Unity engine's runtime services (Time, Debug, Input, Application, Gizmos) and
// the inspector attributes: not the engine. Input and the platform are set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
    }

    public enum KeyCode { Space }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>
        /// Touches set by the host keep their phase on every frame until set again, whereas on a
        /// device an Ended touch is reported for one frame only.
        /// </summary>
        internal static Touch[] touches = new Touch[0];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool anyKey => keys.Count > 0;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        internal static void Reset()
        {
            keys.Clear();
            touches = new Touch[0];
        }
    }

    public static class Application
    {
        public static bool isMobilePlatform { get; internal set; }
    }

    // Editor drawing; nothing is drawn here.
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
