// Stand-in for the Unity engine's player loop, input, GUI and level loading, not the engine
// itself: the host (the start or a test) gives each frame's input and plays frames with Player.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: plays frames and gives their input.
    /// </summary>
    public static class Player
    {
        /// <summary>
        /// Plays one frame as the engine does: Awake on every behaviour not yet awake, Start before
        /// a behaviour's first Update, Update, OnGUI (the click's pass, then Repaint), then a
        /// pending LoadLevel. Per-frame input ends with the frame.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.timeSinceLevelLoad += seconds;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.awake || !behaviour.gameObject.activeInHierarchy) continue;
                behaviour.awake = true;
                Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.awake || behaviour.started || !Running(behaviour)) continue;
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours()) Send(behaviour, "Update");
            if (Input.mouseDown) GuiPass(EventType.MouseDown);
            GUI.shownLabel = null;
            GUI.drawnTexture = null;
            GuiPass(EventType.Repaint);
            Input.touches.Clear();
            Input.keys.Clear();
            Input.mouseDown = false;
            Application.EndFrame();
        }

        /// <summary>
        /// A click for the next frame at a point in GUI coordinates (origin at the top left).
        /// </summary>
        public static void Click(float x, float y)
        {
            Input.mouseDown = true;
            GUI.clickX = x;
            GUI.clickY = y;
        }

        public static void Touch(TouchPhase phase)
        {
            Input.touches.Add(new UnityEngine.Touch { phase = phase });
        }

        public static void KeyDown(KeyCode key)
        {
            Input.keys.Add(key);
        }

        /// <summary>
        /// The accelerometer reading stays until it is changed.
        /// </summary>
        public static void Accelerometer(Vector3 reading)
        {
            Input.acceleration = reading;
        }

        /// <summary>
        /// Starts the engine afresh: an empty scene, no saved prefs, settings at their defaults.
        /// </summary>
        public static void Reset()
        {
            GameObject.scene.Clear();
            PlayerPrefs.values.Clear();
            Time.timeSinceLevelLoad = 0;
            Input.acceleration = new Vector3();
            Application.loadedLevelName = "";
            Application.pending = null;
            QualitySettings.currentLevel = QualityLevel.Fantastic;
            AudioListener.volume = 1;
            GUI.color = Color.white;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return GameObject.scene.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Running(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void GuiPass(EventType type)
        {
            Event.current.type = type;
            foreach (MonoBehaviour behaviour in Behaviours()) Send(behaviour, "OnGUI");
        }

        /// <summary>
        /// Calls the message by name, private or not, as the engine does. Awake and Start come
        /// with their passes' checks; the other messages go only to started, running behaviours.
        /// An exception in a message reaches the host.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message)
        {
            if (message != "Awake" && (!behaviour.started || !Running(behaviour))) return;
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public enum KeyCode { None, Return, Escape, Space }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly List<KeyCode> keys = new List<KeyCode>();
        internal static bool mouseDown;

        public static Vector3 acceleration { get; internal set; }
        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>
        /// The host's click is the left button, 0.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }
    }

    public enum EventType { MouseDown, Repaint }

    public class Event
    {
        public static Event current { get; } = new Event();
        public EventType type;
    }

    public enum ScaleMode { ScaleAndCrop }

    public class GUIStyle { }

    public static class GUI
    {
        internal static float clickX, clickY;

        public static Color color = Color.white;

        /// <summary>
        /// What this frame's Repaint pass showed, for the host to read.
        /// </summary>
        public static string shownLabel;
        public static Texture drawnTexture;
        public static Color drawnColor;

        /// <summary>
        /// True when this frame's click falls inside the rect, on the click's pass.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Event.current.type == EventType.MouseDown
                && clickX >= position.x && clickX < position.x + position.width
                && clickY >= position.y && clickY < position.y + position.height;
        }

        public static void Label(Rect position, string text)
        {
            shownLabel = text;
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
        {
            drawnTexture = image;
            drawnColor = color;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Application
    {
        internal static string pending;

        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>
        /// At the end of the frame the scene's objects are destroyed and the level's clock
        /// restarts; there are no scene files, so the new level is empty unless the host builds it.
        /// </summary>
        public static void LoadLevel(string name)
        {
            pending = name;
        }

        internal static void EndFrame()
        {
            if (pending == null) return;
            foreach (GameObject gameObject in GameObject.scene.ToArray()) Object.Destroy(gameObject);
            loadedLevelName = pending;
            pending = null;
            Time.timeSinceLevelLoad = 0;
        }
    }
}
