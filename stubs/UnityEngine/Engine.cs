// A stand-in for the Unity engine: time, input, saved prefs and the GUI. The engine's part (the
// example, the tests) sets the time and the input; GUI.Label writes its text to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;

        public static float time;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static Vector3 acceleration;
    }

    public struct Touch
    {
        public TouchPhase phase;

        public Vector2 position;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    /// <summary>The saved game, kept in memory.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public class GUITexture : Behaviour
    {
        /// <summary>Where it stands, in screen pixels.</summary>
        public Rect pixelInset;

        public bool HitTest(Vector2 position) => pixelInset.Contains(position);
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        public static Color color;

        public static void Label(Rect position, string text)
        {
            Console.WriteLine(text);
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    public class GUIStyle
    {
        public TextAnchor alignment;

        public int fontSize;
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName)
        {
        }
    }
}
