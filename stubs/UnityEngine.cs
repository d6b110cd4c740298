// Stand-in for the Unity engine (UnityEngine): only the members that src/ and start/ call. Nothing is
// drawn or played. EngineLoop.Frame runs one frame as the engine does: Start once and Update every
// frame on live, active MonoBehaviours, then the tweens, then Destroy. Quaternion keeps Euler angles.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.EventSystems { }
namespace UnityEngine.Advertisements { }

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        /// <summary>A prefab that Resources.Load gives is already a fresh copy, so it is handed back as is.</summary>
        public static Object Instantiate(Object original) => original;
        public static void Destroy(Object obj) => EngineLoop.destroying.Add(obj);
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
        public static T FindObjectOfType<T>() where T : Object =>
            EngineLoop.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c is not null);

        // Unity's null: a destroyed object equals null.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform as its transform here; in Unity a new GameObject
            // gets a plain Transform.
            transform = AddComponent<RectTransform>();
            EngineLoop.objects.Add(this);
        }

        /// <summary>
        /// No OnEnable or OnDisable runs here, while Unity's SetActive calls them.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs when a component is added here, while Unity calls Awake at
            // once on an active object.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            EngineLoop.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        public static GameObject Find(string name) =>
            EngineLoop.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        /// <summary>Calls the method of that name, public or not, on each component that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no component has is skipped silently here, while Unity's SendMessage
            // with its default option logs an error when nothing receives it.
            foreach (Component component in components.ToArray())
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion localRotation { get; set; }

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            // A null parent throws here, while Unity's SetParent(null) moves the transform to the
            // root.
            parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key) is int value ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.GetValueOrDefault(key) as string ?? defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void Save() { }
    }

    /// <summary>The prefab assets: a builder that the start registers under each path.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Func<Object>> prefabs = new Dictionary<string, Func<Object>>();
        public static Object Load(string path) => prefabs.TryGetValue(path, out Func<Object> build) ? build() : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    /// <summary>No animation is played.</summary>
    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { }
    }

    /// <summary>No sound is played.</summary>
    public class AudioSource : Behaviour
    {
        public void Play() { }
    }

    /// <summary>A named blank placeholder.</summary>
    public class Sprite : Object { }

    /// <summary>The engine's frame loop and its list of live objects.</summary>
    internal static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();

        internal static void Frame(float step)
        {
            Time.unscaledDeltaTime = step;
            Time.deltaTime = step * Time.timeScale;
            foreach (GameObject o in objects.ToArray())
                foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().ToArray())
                {
                    // Only the object's own flag is checked, so a child under an inactive parent
                    // still runs Start and Update, which Unity would not.
                    if (behaviour.destroyed || !behaviour.enabled || !o.activeSelf)
                        continue;
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Call(behaviour, "Start");
                    }
                    Call(behaviour, "Update");
                }
            LeanTween.Update(Time.unscaledDeltaTime, Time.deltaTime);
            foreach (Object obj in destroying.ToArray())
                Remove(obj);
            destroying.Clear();
        }

        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(behaviour, null);

        internal static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject o)
            {
                objects.Remove(o);
                o.components.ForEach(component => component.destroyed = true);
                o.transform.children.ForEach(child => Remove(child.gameObject));
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        internal static void Reset()
        {
            objects.ToList().ForEach(Remove);
            destroying.Clear();
            PlayerPrefs.values.Clear();
            Resources.prefabs.Clear();
            LeanTween.tweens.Clear();
            Time.timeScale = 1;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene activeScene;
        public static Scene GetActiveScene() => activeScene;

        /// <summary>Destroys every root object not kept across scenes; the start lays out the new one.</summary>
        public static void LoadScene(string sceneName)
        {
            // The old scene's objects go at once here, while Unity completes LoadScene only in the
            // next frame.
            foreach (GameObject o in EngineLoop.objects.ToArray())
                if (!o.kept && o.transform.parent is null)
                    EngineLoop.Remove(o);
            activeScene = new Scene { name = sceneName };
        }
    }
}
