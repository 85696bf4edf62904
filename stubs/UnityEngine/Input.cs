// Stand-in of the Unity engine: the devices. There is no mouse, keyboard or touch screen here, so
// their state is what a caller sets; a press or release counts in the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        RightAlt = 307,
        LeftAlt = 308,
    }

    public enum TouchPhase
    {
        Began,
        Moved,
    }

    public struct Touch
    {
        public TouchPhase phase;

        public Vector2 position;
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3];

        static readonly int[] downFrame = { -1, -1, -1 };

        static readonly int[] upFrame = { -1, -1, -1 };

        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount => touches.Length;

        public static bool GetMouseButton(int button) => held[button];

        public static bool GetMouseButtonDown(int button) => downFrame[button] == Time.frameCount;

        public static bool GetMouseButtonUp(int button) => upFrame[button] == Time.frameCount;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static bool GetKey(KeyCode key) => keys.Contains(key);

        /// <summary>Stand-in only: presses or releases a mouse button.</summary>
        public static void SetMouseButton(int button, bool down)
        {
            if (held[button] != down)
            {
                held[button] = down;
                (down ? downFrame : upFrame)[button] = Time.frameCount + 1;
            }
        }

        /// <summary>Stand-in only: an axis ("Mouse X", "Mouse Y", "Mouse ScrollWheel") keeps this value
        /// until it is set again.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>Stand-in only: holds or releases a key.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }
    }

    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseDrag = 3,
        Layout = 8,
    }

    /// <summary>The GUI event of this frame; the player loop clears it after OnGUI.</summary>
    public class Event
    {
        public static Event current { get; set; } = new Event();

        public EventType type = EventType.Layout;

        public Vector2 mousePosition;
    }

    public static class GUI
    {
        /// <summary>True when the current event is a mouse-up inside the button.</summary>
        public static bool Button(Rect position, string text)
        {
            return Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition);
        }

        /// <summary>Draws nothing: there is no screen here.</summary>
        public static void Label(Rect position, string text)
        {
        }
    }
}
