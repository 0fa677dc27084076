// Stand-in for the Unity engine (UnityEngine and the parts of it named SceneManagement, UI, Events,
// EventSystems and AI). Unity cannot run here; this holds only the members that the game's scripts
// call, each doing its plain work, so that the scripts run as they would in a player. The host (the
// start program or a test) builds each scene in code, registers it with SceneManager and calls
// Engine.Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static bool loading;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public string name;
        public readonly Transform transform;

        /// <summary>
        /// Unity's constructor takes a name and component types, not a parent; here the parent is
        /// set at once and the object joins the loaded scene.
        /// </summary>
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            transform.parent = parent == null ? null : parent.transform;
            scene.Add(this);
        }

        /// <summary>The objects of the loaded scene, parents before their children.</summary>
        public static IEnumerable<GameObject> all => scene;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Refresh();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Refresh();
            return component;
        }

        /// <summary>Finds an active object by name, as Unity does.</summary>
        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// Sends Awake, OnEnable and OnDisable to every script whose live state changed. While a scene
        /// is built nothing is sent, so the scripts wake with their fields wired.
        /// </summary>
        internal static void Refresh()
        {
            if (loading) return;
            foreach (MonoBehaviour script in scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
            {
                script.Refresh();
            }
        }

        internal static void Load(Action build)
        {
            // The old objects are dropped without OnDisable or OnDestroy, unlike Unity, which
            // sends them on unload, and no object outlives a load.
            scene.Clear();
            loading = true;
            build();
            loading = false;
            Refresh();
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                GameObject.Refresh();
            }
        }
    }

    public class Coroutine
    {
        readonly IEnumerator routine;
        internal readonly string name;
        internal bool done;
        Coroutine waitingFor;

        internal Coroutine(IEnumerator routine, string name)
        {
            this.routine = routine;
            this.name = name;
        }

        /// <summary>Runs to the next yield, unless it waits for another coroutine that still runs.</summary>
        internal void Step()
        {
            if (waitingFor != null && !waitingFor.done) return;
            done = !routine.MoveNext();
            // Any yielded value other than a Coroutine just waits one frame; Unity's other yield
            // instructions get no handling of their own here.
            waitingFor = done ? null : routine.Current as Coroutine;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly List<Coroutine> coroutines = new List<Coroutine>();
        bool awoken;
        internal bool live;
        internal bool started;

        internal void Refresh()
        {
            bool now = enabled && gameObject.activeInHierarchy;
            if (now == live) return;
            live = now;
            if (now)
            {
                // Awake comes only once the script is both enabled and active in hierarchy, unlike
                // Unity, which also sends Awake to a disabled script on an active object.
                if (!awoken)
                {
                    awoken = true;
                    Send("Awake");
                }
                Send("OnEnable");
                return;
            }
            if (!gameObject.activeInHierarchy) coroutines.Clear();
            Send("OnDisable");
        }

        /// <summary>Calls the script's method of that name, if it has one, as Unity's messages do.</summary>
        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, Flags, null, Type.EmptyTypes, null);
            if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Flags, null, Type.EmptyTypes, null).Invoke(this, null), methodName);

        Coroutine StartCoroutine(IEnumerator routine, string name)
        {
            Coroutine coroutine = new Coroutine(routine, name);
            coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            coroutines.RemoveAll(c => c.name == methodName);
        }

        internal void StepCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutines.Contains(coroutine)) coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }
    }

    /// <summary>The host's side of the player loop.</summary>
    public static class Engine
    {
        /// <summary>
        /// One frame: Start for scripts that have not started, Update for all live scripts, one step of
        /// each coroutine, then the scene load asked for in this frame. True when it loaded a scene.
        /// </summary>
        public static bool Frame()
        {
            MonoBehaviour[] scripts = GameObject.scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts)
            {
                if (script.live && !script.started)
                {
                    script.started = true;
                    script.Send("Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.live && script.started) script.Send("Update");
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.gameObject.activeInHierarchy) script.StepCoroutines();
            }
            Input.EndFrame();
            return SceneManagement.SceneManager.LoadPending();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 position
        {
            // No scale: a parent's scale never stretches the child's offset, as it does in Unity.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => rotation * Vector3.forward;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => MathF.Sqrt(Dot(this, this));
        /// <summary>
        /// A zero vector gives NaN components here, unlike Unity, which returns the zero vector for
        /// a very small magnitude.
        /// </summary>
        public Vector3 normalized => this / magnitude;

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new Vector2(0, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            float half = angle * Mathf.Deg2Rad / 2;
            float s = MathF.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, MathF.Cos(half));
        }

        /// <summary>Unity's order: z about forward, then x about right, then y about up.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        static float Degrees(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2 * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;
        public const float Rad2Deg = 180 / MathF.PI;

        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
        public static int Min(int a, int b) => Math.Min(a, b);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color clear => new Color(0, 0, 0, 0);

        public static Color Lerp(Color from, Color to, float t) => new Color(
            Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
    }

    public enum KeyCode
    {
        D,
        Escape
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// A value set by SetAxis stays until it is set again, while Unity's mouse axes give only
        /// the movement of the current frame.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        /// <summary>Host side: a key goes down (GetKeyDown for the next frame) or up.</summary>
        public static void SetKey(KeyCode key, bool isHeld)
        {
            if (isHeld && held.Add(key)) down.Add(key);
            if (!isHeld) held.Remove(key);
        }

        /// <summary>Host side: the mouse moved this much on an axis ("Mouse X", "Mouse Y").</summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void EndFrame()
        {
            down.Clear();
        }
    }

    public static class Time
    {
        /// <summary>The fixed length of one frame in seconds, before timeScale.</summary>
        public const float frameLength = 0.05f;
        public static float timeScale = 1;
        /// <summary>
        /// Every frame lasts exactly frameLength, unlike Unity, where deltaTime follows the real
        /// time of the last frame; 20 frames make one second at timeScale 1.
        /// </summary>
        public static float deltaTime => frameLength * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            // Only the quitting event fires and the process goes on, whereas Unity shuts the
            // player down; the start program's loop stops on this event.
            if (quitting != null) quitting();
        }
    }

    /// <summary>Ints kept in a plain text file beside the running program, one "key=value" a line.</summary>
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Each set rewrites the whole file at once, while Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class Animator : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float orthographicSize = 5;
        /// <summary>
        /// The screen size is fixed here, while Unity takes it from the screen or the target
        /// texture.
        /// </summary>
        public int pixelWidth = 1280;
        public int pixelHeight = 720;

        /// <summary>A plain orthographic mapping: pixels from the screen's middle, around the camera's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // An orthographic mapping for every camera, ignoring position.z and fieldOfView,
            // unlike Unity's perspective camera, which uses both.
            float unitsPerPixel = 2 * orthographicSize / pixelHeight;
            return transform.position + new Vector3((position.x - pixelWidth / 2f) * unitsPerPixel, (position.y - pixelHeight / 2f) * unitsPerPixel, 0);
        }
    }

    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest SphereCollider of an active object that the ray meets within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            // Only SphereColliders count, with no layer mask or trigger handling, while Unity
            // tests every collider type.
            foreach (GameObject o in GameObject.scene.Where(o => o.activeInHierarchy))
            {
                SphereCollider sphere = o.GetComponent<SphereCollider>();
                if (sphere == null) continue;
                Vector3 toCenter = o.transform.position - origin;
                float along = Vector3.Dot(toCenter, d);
                float missSquared = Vector3.Dot(toCenter, toCenter) - along * along;
                if (missSquared > sphere.radius * sphere.radius) continue;
                float distance = along - MathF.Sqrt(sphere.radius * sphere.radius - missSquared);
                if (distance < 0 || distance > maxDistance || (hitInfo.transform != null && distance >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { transform = o.transform, distance = distance };
            }
            return hitInfo.transform != null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static int pending = -1;

        /// <summary>Host side: the code that builds the scene of this build index.</summary>
        public static void Register(int buildIndex, Action build)
        {
            builders[buildIndex] = build;
        }

        /// <summary>The current scene goes and the new one is built at the end of this frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        internal static bool LoadPending()
        {
            if (pending < 0) return false;
            // An index with no builder throws KeyNotFoundException here, while Unity logs an error
            // and loads nothing.
            Action build = builders[pending];
            pending = -1;
            GameObject.Load(build);
            return true;
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();

        public void AddListener(Action<T> call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(Action<T> call)
        {
            listeners.Remove(call);
        }

        public void Invoke(T arg)
        {
            foreach (Action<T> listener in listeners.ToArray())
            {
                listener(arg);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = new Color(1, 1, 1, 1);

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// A plain field, with no min or max clamp and no onValueChanged, unlike Unity's Slider.
        /// </summary>
        public float value;
    }

    public class Scrollbar : Behaviour
    {
        float current;
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                value = Mathf.Clamp01(value);
                if (value == current) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Toggle : Behaviour
    {
        bool on = true;
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (value == on) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public int pointerId;
        public Vector2 position;
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// No navigation mesh: while enabled and not stopped, it moves its object straight toward the
    /// destination at speed units a second of scaled time, landing on it exactly.
    /// </summary>
    public class NavMeshAgent : MonoBehaviour
    {
        /// <summary>
        /// This stub keeps the value but never applies it to the position, while Unity uses it to
        /// raise the object above the mesh.
        /// </summary>
        public float baseOffset;
        public float speed = 3.5f;
        Vector3? destination;
        bool stopped;

        public void SetDestination(Vector3 target)
        {
            destination = target;
        }

        public void Stop()
        {
            stopped = true;
        }

        public void Resume()
        {
            stopped = false;
        }

        void Update()
        {
            if (destination == null || stopped) return;
            Vector3 toTarget = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = toTarget.magnitude <= step ? destination.Value : transform.position + toTarget.normalized * step;
        }
    }
}
