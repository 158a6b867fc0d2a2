// Stand-in for the Unity engine: just the UnityEngine members that src/ calls, and a small player
// loop (Awake, Start, Update, Invoke, LateUpdate, scene loads) that the host in example/ drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // Unity's == and bool report a destroyed object as null.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Component => PlayerLoop.Active<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Component => PlayerLoop.Active<T>().ToArray();

        /// <summary>
        /// Flags and unlists the object at once, while Unity waits until the end of the frame. A
        /// component passed here stays in its object's list, so GetComponent still returns it,
        /// unlike Unity, which removes it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            PlayerLoop.objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Awake does not run here until the next RunFrame, unlike Unity, which calls it during
        /// AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the named method, private or not, on each script of an active object.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script answers is dropped silently here, while Unity by default
            // logs an error.
            if (activeInHierarchy)
                foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                    script.Call(methodName, value);
        }

        // Finds active objects only.
        public static GameObject FindGameObjectWithTag(string tag) =>
            PlayerLoop.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the method after time seconds of scaled time.
        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((Time.time + time, this, methodName));

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Position is stored as given and does not follow the parent's, unlike Unity, where moving
        /// a parent moves its children.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        // Follows a path of child names such as "A/B"; null when one is missing.
        public Transform FindChild(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
                found = found?.children.FirstOrDefault(c => c.name == part);
            return found;
        }
    }

    public class Canvas : Behaviour { }
    public class AudioSource : Behaviour { public bool mute; }
    public class Collider : Component { public bool isTrigger; }
    public class BoxCollider : Collider { }
    public class Sprite : Object { }
    /// <summary>
    /// A plain field: reading materials gives back the very materials assigned, where Unity's
    /// getter returns copies.
    /// </summary>
    public class Renderer : Component { public Material[] materials; }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public struct Quaternion { }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        internal static double time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static int loadedLevel => PlayerLoop.scene;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    // The Android activity: each call is only logged, and answers the default value.
    public class AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            Debug.Log($"{className}.{methodName}({string.Join(", ", args)})");
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) =>
            typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T);
    }

    // The player loop. scenes holds a builder for each build index; RunFrame runs one frame.
    public static class PlayerLoop
    {
        public static Action[] scenes;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(double at, MonoBehaviour script, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        internal static int scene = -1, pending = -1;

        internal static IEnumerable<T> Active<T>() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        public static void RunFrame(float seconds)
        {
            Load();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(s => !s.awoken))
            {
                script.awoken = true;
                script.Call("Awake");
            }
            foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(s => s.enabled && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(s => s.enabled && s.started))
                script.Call("Update");
            foreach (var invoke in invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToList())
            {
                invokes.Remove(invoke);
                invoke.script.Call(invoke.method);
            }
            foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(s => s.enabled && s.started))
                script.Call("LateUpdate");
            Load();
        }

        // A scene load asked for during a frame happens at its end: the old scene's objects go.
        static void Load()
        {
            if (pending < 0)
                return;
            scene = pending;
            pending = -1;
            // Old objects are only dropped from the list, not flagged destroyed, so kept
            // references still test non-null. In Unity they compare equal to null after the load.
            objects.Clear();
            invokes.Clear();
            scenes[scene]();
        }
    }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : Behaviour
    {
        public enum ScreenMatchMode { MatchWidthOrHeight }
        public ScreenMatchMode screenMatchMode;
        public float matchWidthOrHeight;
    }

    public class Text : Behaviour { public string text; }
    public class Button : Behaviour { public bool interactable = true; }
    public class Image : Behaviour { public Sprite sprite; }
    public class Slider : Behaviour { public float value; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => PlayerLoop.pending = sceneBuildIndex;
    }
}
