// Engine stand-in: input set by the host for a frame, the screen (800 x 600), the camera's plain
// orthographic mapping (one unit per 100 pixels from the camera's position) and the immediate GUI.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Space, Escape, Return, LeftArrow, RightArrow, UpArrow, DownArrow, A, F, G, V, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public static class Input
    {
        // what the host set for the coming frame, and what the frame sees
        static readonly HashSet<string> nextDown = new HashSet<string>(), nextHeld = new HashSet<string>();
        static readonly Dictionary<string, int> holdFrames = new Dictionary<string, int>();
        static HashSet<string> down = new HashSet<string>(), held = new HashSet<string>(), up = new HashSet<string>();
        static readonly Queue<Touch[]> touchFrames = new Queue<Touch[]>();
        static readonly Queue<Vector3?> clickFrames = new Queue<Vector3?>();
        static Touch[] frameTouches = new Touch[0];
        static bool mouseDown;
        public static Vector3 mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

        static string Name(KeyCode k)
        {
            switch (k)
            {
                case KeyCode.LeftArrow: return "left";
                case KeyCode.RightArrow: return "right";
                case KeyCode.UpArrow: return "up";
                case KeyCode.DownArrow: return "down";
                case KeyCode.Alpha1: return "1";
                case KeyCode.Alpha2: return "2";
                case KeyCode.Alpha3: return "3";
                case KeyCode.Alpha4: return "4";
                case KeyCode.Alpha5: return "5";
                default: return k.ToString().ToLowerInvariant();
            }
        }
        /// <summary>A key name as the host types it: "space", "escape", "left", "a", "1", or a KeyCode name.</summary>
        public static string KeyName(string name)
        {
            return Enum.TryParse(name, true, out KeyCode k) && !char.IsDigit(name[0]) ? Name(k) : name.ToLowerInvariant();
        }

        public static bool GetKeyDown(KeyCode k) { return down.Contains(Name(k)); }
        public static bool GetKeyDown(string k) { return down.Contains(KeyName(k)); }
        public static bool GetKey(KeyCode k) { return held.Contains(Name(k)); }
        public static bool GetKey(string k) { return held.Contains(KeyName(k)); }
        public static bool GetKeyUp(KeyCode k) { return up.Contains(Name(k)); }
        public static bool GetKeyUp(string k) { return up.Contains(KeyName(k)); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseDown; }
        public static int touchCount { get { return frameTouches.Length; } }
        public static Touch[] touches { get { return frameTouches.ToArray(); } }
        public static Touch GetTouch(int index) { return frameTouches[index]; }

        // ---- the host's side
        /// <summary>Presses the key for the next frame: down, held, and up that frame.</summary>
        public static void Press(string key) { Hold(key, 1); }
        /// <summary>Holds the key for the next n frames: down on the first, up on the last.</summary>
        public static void Hold(string key, int frames)
        {
            string k = KeyName(key);
            nextDown.Add(k);
            holdFrames[k] = frames;
        }
        /// <summary>A touch that begins at the point one frame and ends there the next.</summary>
        public static void Tap(float x, float y)
        {
            var p = new Vector2(x, y);
            touchFrames.Enqueue(new[] { new Touch { position = p, phase = TouchPhase.Began, tapCount = 1 } });
            touchFrames.Enqueue(new[] { new Touch { position = p, phase = TouchPhase.Ended, tapCount = 1 } });
            clickFrames.Enqueue(new Vector3(x, y, 0));
            clickFrames.Enqueue(null);
        }
        /// <summary>Touches for the next frame, as the host gives them (a drag is Moved touches with deltaPosition).</summary>
        public static void SetTouches(params Touch[] t) { touchFrames.Enqueue(t); }
        /// <summary>The mouse button pressed at the point for one frame.</summary>
        public static void Mouse(float x, float y) { clickFrames.Enqueue(new Vector3(x, y, 0)); }
        /// <summary>Where the host clicked or tapped this frame, for GUI.Button, or null.</summary>
        internal static Vector3? click;

        internal static void BeginFrame()
        {
            down = new HashSet<string>(nextDown);
            nextDown.Clear();
            held = new HashSet<string>(holdFrames.Keys);
            up = new HashSet<string>();
            foreach (var k in holdFrames.Keys.ToList())
                if (--holdFrames[k] <= 0) { holdFrames.Remove(k); up.Add(k); }
            frameTouches = touchFrames.Count > 0 ? touchFrames.Dequeue() : new Touch[0];
            click = clickFrames.Count > 0 ? clickFrames.Dequeue() : null;
            mouseDown = click.HasValue; // a touch presses the mouse button too (Unity's simulateMouseWithTouches)
            if (click.HasValue) mousePosition = click.Value;
        }
        internal static void EndFrame() { }
        internal static void Clear()
        {
            nextDown.Clear(); holdFrames.Clear(); touchFrames.Clear(); clickFrames.Clear();
            down.Clear(); held.Clear(); up.Clear();
            frameTouches = new Touch[0];
            mouseDown = false; click = null; mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float orthographicSize = 3;
        public bool orthographic = true;
        public static Camera main
        {
            get
            {
                return Engine.SceneObjects().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
        /// <summary>The screen point's place on the camera's own plane: one unit per 100 pixels from the centre.</summary>
        Vector3 OnPlane(Vector3 p)
        {
            return transform.position + transform.right * ((p.x - Screen.width / 2f) / 100f) + transform.up * ((p.y - Screen.height / 2f) / 100f);
        }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(OnPlane(p), transform.forward); }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return OnPlane(p) + transform.forward * p.z; }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 d = w - transform.position;
            return new Vector3(Vector3.Dot(d, transform.right) * 100f + Screen.width / 2f,
                Vector3.Dot(d, transform.up) * 100f + Screen.height / 2f, Vector3.Dot(d, transform.forward));
        }
    }

    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
    }

    /// <summary>GUI.Button is true when the host clicked or tapped inside its rect this frame (GUI y runs down).</summary>
    public static class GUI
    {
        public static readonly List<string> buttons = new List<string>();
        internal static void BeginFrame() { buttons.Clear(); }
        static bool Hit(Rect r, string label)
        {
            buttons.Add(label + " " + r);
            Vector3? c = Input.click;
            return c.HasValue && r.Contains(new Vector2(c.Value.x, Screen.height - c.Value.y));
        }
        public static bool Button(Rect position, string text) { return Hit(position, text); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Hit(position, style == null ? text : style.name); }
        public static bool Button(Rect position, Texture image) { return Hit(position, "texture"); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Hit(position, style == null ? "texture" : style.name); }
        public static void Label(Rect position, string text) { }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    /// <summary>A screen-space picture: HitTest tests a point against where it shows.</summary>
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        /// <summary>Where it shows: its transform's viewport position times the screen size, plus its pixelInset.</summary>
        public Rect screenRect
        {
            get { Vector3 p = transform.position; return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
        }
        public bool HitTest(Vector3 screenPosition) { return enabled && screenRect.Contains(screenPosition); }
        public bool HitTest(Vector3 screenPosition, Camera camera) { return HitTest(screenPosition); }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
    }
}
