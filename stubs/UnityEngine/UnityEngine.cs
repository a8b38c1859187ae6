// Stand-in for the Unity engine, not Unity itself: only the members this project's scripts call,
// each doing the engine's part plainly. Its physics is a wheel slip set by the host, and its screen
// is text: what a player would see in a frame, or what the engine does in it, is logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool Dead => destroyed;

        /// <summary>
        /// This stub marks the target destroyed at once, so == null holds and a destroyed
        /// GameObject drops out of Find in the same frame. Unity destroys the object only after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object target)
        {
            target.destroyed = true;
            Engine.Log(target.name + " destroyed");
        }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.Live.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            var result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }

        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.Dead) && (b is null || b.Dead);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public static GameObject Find(string name) => Engine.Live.FirstOrDefault(g => g.name == name);
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Dead => destroyed || gameObject.destroyed;
        public Transform transform => (Transform)GetComponent(typeof(Transform));
        public GUITexture guiTexture => gameObject.guiTexture;
        public Animation animation => (Animation)GetComponent(typeof(Animation));
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Transform : Component { }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (value != on) Engine.Log(name + (value ? " shown" : " hidden"));
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Engine.Routine { owner = this, body = routine };
            if (Engine.Advance(running)) Engine.routines.Add(running);
        }

        internal void Send(string message, params object[] args)
        {
            try { GetType().GetMethod(message)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Engine.Log($"{e.GetType().Name} in {GetType().Name}.{message}"); }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Camera : Behaviour { }
    public class Renderer : Behaviour { }
    public class TextMesh : Component { }

    public class Animation : Behaviour
    {
        public void Play(string clip) => Engine.Log($"{name} plays {clip}");
        public void Play() => Engine.Log($"{name} plays its animation");
        public void Stop(string clip) => Engine.Log($"{name} stops {clip}");
    }

    public class Texture2D : Object { }

    public class GUIElement : Behaviour
    {
        public Rect screenRect;
        public bool HitTest(Vector2 position) => screenRect.Contains(position);
    }

    public class GUITexture : GUIElement
    {
        Texture2D shown;

        public Texture2D texture
        {
            get => shown;
            set
            {
                if (value != shown) Engine.Log($"{name} texture {value?.name}");
                shown = value;
            }
        }
    }

    public class GUIText : GUIElement { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static string keyDown, keyUp;
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static bool GetKeyDown(string key) => key == keyDown;
        public static bool GetKeyUp(string key) => key == keyUp;
    }

    public static class Time
    {
        internal static float scale = 1;

        public static float timeScale
        {
            get => scale;
            set
            {
                if (value != scale) Engine.Log("time scale " + value);
                scale = value;
            }
        }

        /// <summary>
        /// This stub uses a fixed 0.1 s per frame times the time scale, while Unity measures the
        /// real time since the last frame.
        /// </summary>
        public static float deltaTime => Engine.FrameTime * scale;
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
        public static float Abs(float value) => Math.Abs(value);
        public static float Round(float value) => MathF.Round(value);
    }

    public static class Screen
    {
        /// <summary>
        /// This stub returns a fixed 800 x 480, while Unity gives the current window size in
        /// pixels.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        internal bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
        public override string ToString() => $"x {x}, y {y}, {width} x {height}";
    }

    public struct Color
    {
        public float a;
    }

    public static class GUI
    {
        internal static string clicked;
        public static Color color = new Color { a = 1 };
        public static int depth;

        /// <summary>
        /// Box and DrawTexture ignore the rect and draw nothing, unlike Unity. They only log the
        /// text, or the texture name with GUI.color's alpha.
        /// </summary>
        public static void Box(Rect position, string text) => Engine.Log($"box \"{text}\"");

        /// <summary>
        /// This stub ignores the rect and the mouse and returns true only in the frame whose click
        /// text equals this label. Unity returns true when the user clicks inside the rect.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            Engine.Log($"button \"{text}\"");
            return text == clicked;
        }

        public static void DrawTexture(Rect position, Texture2D image) =>
            Engine.Log($"{image.name} drawn, alpha {color.a.ToString("0.##", CultureInfo.InvariantCulture)}");
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUILayoutOption { }

    public static class GUILayout
    {
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) =>
            Engine.Log($"label \"{text}\" size {style.fontSize}");
    }

    public struct WheelHit
    {
        public float sidewaysSlip;
    }

    public struct WheelFrictionCurve
    {
        public float stiffness, extremumValue, asymptoteValue;
    }

    public class WheelCollider : Component
    {
        public float slip;
        WheelFrictionCurve friction;

        public WheelFrictionCurve sidewaysFriction
        {
            get => friction;
            set
            {
                if (value.stiffness != friction.stiffness) Engine.Log($"{name} sideways stiffness {value.stiffness.ToString(CultureInfo.InvariantCulture)}");
                friction = value;
            }
        }

        /// <summary>
        /// This stub always reports contact, with the slip set by the host. Unity returns false
        /// when the wheel touches nothing and takes the slip from its physics.
        /// </summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit { sidewaysSlip = slip };
            return true;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// Values are kept in memory only, while Unity keeps player preferences between game
        /// sessions.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            Engine.Log($"pref {key} = {value}");
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => Engine.levels[loadedLevel];

        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Engine.levels.Length) Engine.pending = index;
            else Engine.Log($"level {index} is not in the build order");
        }

        public static void Quit()
        {
            Engine.quit = true;
            Engine.Log("quit");
        }
    }

    /// <summary>The engine's loop, driven by the host: levels, frames, messages and coroutines.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.1f;
        internal static string[] levels;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int? pending;
        static Action<int> build;
        static List<string> log = new List<string>();

        public static int frame { get; private set; }
        public static bool quit { get; internal set; }
        internal static IEnumerable<GameObject> Live => objects.Where(g => !g.destroyed);
        internal static void Log(string line) => log.Add(line);

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        public static List<string> Start(string[] levelNames, Action<int> builder)
        {
            objects.ForEach(g => g.destroyed = true);
            objects.Clear();
            routines.Clear();
            Time.scale = 1;
            frame = 0;
            quit = false;
            pending = null;
            levels = levelNames;
            build = builder;
            Load(0);
            return TakeLog();
        }

        public static List<string> Frame(Touch[] touches = null, string keyDown = null, string keyUp = null, string click = null)
        {
            frame++;
            Input.touches = touches ?? new Touch[0];
            Input.keyDown = keyDown;
            Input.keyUp = keyUp;
            GUI.clicked = click;
            Each(Live, b => { if (!b.started) { b.started = true; b.Send("Start"); } });
            Each(Live, b => b.Send("Update"));
            foreach (var running in routines.ToList())
            {
                running.wait -= Time.deltaTime;
                if (running.owner.Dead || running.wait <= 0 && !Advance(running)) routines.Remove(running);
            }
            Each(Live, b => b.Send("OnGUI"));
            if (pending is int level)
            {
                pending = null;
                objects.ForEach(g => g.destroyed |= !g.kept);
                Load(level);
                Each(Live, b => b.Send("OnLevelWasLoaded", level));
            }
            objects.RemoveAll(g => g.destroyed);
            return TakeLog();
        }

        internal static bool Advance(Routine running)
        {
            if (!running.body.MoveNext()) return false;
            running.wait = running.body.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }

        static void Load(int level)
        {
            Application.loadedLevel = level;
            var built = objects.Count;
            build(level);
            Log($"level {level} {levels[level]} loaded");
            Each(objects.Skip(built).ToList(), b => b.Send("Awake"));
        }

        static void Each(IEnumerable<GameObject> owners, Action<MonoBehaviour> send)
        {
            foreach (var b in owners.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                if (!b.Dead && b.enabled) send(b);
        }

        static List<string> TakeLog()
        {
            var taken = log;
            log = new List<string>();
            return taken;
        }
    }
}
