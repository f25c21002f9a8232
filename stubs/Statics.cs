// A plain stand-in for the Unity engine's static services: GUI, input, time, screen, scenes and
// preferences. The host sets the input; every GUI control drawn is recorded for it to show.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public Font font;
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle();
        public GUIStyle button = new GUIStyle();
    }

    public static class GUI
    {
        /// <summary>A control drawn this frame, with the text or texture name it shows.</summary>
        public record Drawn(string kind, string text, Rect rect, float alpha);

        public static readonly List<Drawn> drawn = new List<Drawn>();
        public static Color color = new Color(1, 1, 1, 1);
        static readonly GUISkin builtin = new GUISkin { name = "default" };
        static GUISkin current;

        /// <summary>Set to null, the skin is the default one.</summary>
        public static GUISkin skin
        {
            get => current ?? builtin;
            set => current = value;
        }

        static void Draw(string kind, Rect rect, string text) => drawn.Add(new Drawn(kind, text, rect, color.a));

        /// <summary>Whether this frame's click lies in the rect; the first control it hits uses it up.</summary>
        static bool Clicked(Rect rect)
        {
            if (!(Input.click is Vector3 p && p.x >= rect.x && p.x <= rect.x + rect.width && p.y >= rect.y && p.y <= rect.y + rect.height))
                return false;
            Input.click = null;
            return true;
        }

        public static bool Button(Rect position, string text)
        {
            Draw("Button", position, text);
            return Clicked(position);
        }

        public static bool Button(Rect position, Texture image) => Button(position, image?.name);
        public static void Label(Rect position, string text) => Draw("Label", position, text);
        public static void DrawTexture(Rect position, Texture image) => Draw("Texture", position, image?.name);

        /// <summary>The value at the click when it lies on the slider, else the value given.</summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            float x = Input.click?.x ?? 0;
            if (Clicked(position))
                value = leftValue + (x - position.x) / position.width * (rightValue - leftValue);
            Draw("Slider", position, value.ToString("0.##"));
            return value;
        }
    }

    public enum EventType { Repaint }

    /// <summary>The GUI event being handled: the loop calls OnGUI once a frame, for the repaint.</summary>
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type => EventType.Repaint;
    }

    public enum KeyCode { Escape, Menu }

    public static class Input
    {
        public static Vector3 acceleration;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Set by the host for one frame: the key pressed, the GUI point clicked (top-left origin).</summary>
        public static KeyCode? keyDown;
        public static Vector3? click;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        public static bool GetMouseButton(int button) => button == 0 && click != null;
        public static bool GetMouseButtonUp(int button) => GetMouseButton(button);
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        public static bool GetKeyDown(string name) => keyDown?.ToString().ToLower() == name;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad => (float)Engine.levelTime;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
        public static bool showCursor = true;
        public static int sleepTimeout;
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static int levelCount => Engine.scenes.Length;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.next = index;

        public static void LoadLevel(string name)
        {
            int index = System.Array.FindIndex(Engine.scenes, s => s.name == name);
            if (index >= 0) Engine.next = index;
            else Engine.events.Add("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
        }

        public static void Quit()
        {
            Engine.quit = true;
            Engine.events.Add("quit");
        }
    }

    /// <summary>Preferences in memory; each change is recorded for the host.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> store = new Dictionary<string, int>();

        public static int GetInt(string key) => store.TryGetValue(key, out var value) ? value : 0;
        public static bool HasKey(string key) => store.ContainsKey(key);

        public static void SetInt(string key, int value)
        {
            if (HasKey(key) && store[key] == value) return;
            store[key] = value;
            Engine.events.Add("prefs " + key + " = " + value);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0, 1);
        public static float Round(float f) => (float)System.Math.Round(f);
        public static int FloorToInt(float f) => (int)System.Math.Floor(f);
    }

    public enum TextAnchor { UpperCenter }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => default;
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public record struct Vector4(float x, float y, float z, float w)
    {
        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
    }

    public record struct Color(float r, float g, float b, float a);

    public record struct Rect(float x, float y, float width, float height);
}
