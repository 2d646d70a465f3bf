// Stands in for the Unity engine (UnityEngine): screen, input, time, application, log and immediate GUI.
// Player sets the input and the time; what the application does is printed.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 480;
        public static int height => 800;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static bool held, down;
        internal static KeyCode? key;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetKeyDown(KeyCode k) => key == k;
    }

    public static class Time
    {
        public static float time => (float)Player.now;
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }
        public static int loadedLevel { get; private set; } = -1;
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            loadedLevel = -1;
            Console.WriteLine("LoadLevel " + name);
        }
        public static void LoadLevel(int index)
        {
            loadedLevelName = null;
            loadedLevel = index;
            Console.WriteLine("LoadLevel " + index);
        }
        public static void Quit() => Console.WriteLine("Quit");
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Draws nothing: Label and Button add their text to Player.GuiText; a Button is true in the frame
    /// that the pointer goes down inside it. GUI y counts down from the top of the screen.</summary>
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static GUISkin skin;
        public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
        static Vector2 offset;

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            offset = new Vector2(clientRect.x, clientRect.y);
            func(id);
            offset = new Vector2(0, 0);
            return clientRect;
        }

        public static void Label(Rect position, string text) => Player.GuiText.Add(text);

        public static bool Button(Rect r, string text)
        {
            Player.GuiText.Add(text);
            var p = Input.mousePosition;
            float x = p.x / matrix.scale.x - offset.x, y = (Screen.height - p.y) / matrix.scale.y - offset.y;
            return Input.down && x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height;
        }
    }
}
