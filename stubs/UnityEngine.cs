// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems and
// UnityEngine.SceneManagement): the members the scripts in src/ call, and Engine, which plays the
// engine's part (messages sent by name, one frame at a time) for the example and the tests.
// Scenes are flat: an object has no children, so local and world positions are the same.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Here only a null reference is false; in Unity a destroyed object also tests false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Looks only at this object, since objects have no children here; Unity also searches the
        /// children.
        /// </summary>
        public T GetComponentInChildren<T>() => GetComponent<T>();

        /// <summary>
        /// A tag no active object carries gives null, as in Unity. Unity also throws for a tag not
        /// defined in the project, which this stub never checks.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => live.Find(o => o.tag == tag && o.activeSelf);

        /// <summary>Calls the method of that name, private ones too, on this object's scripts; an inactive object gets no message.</summary>
        public void SendMessage(string methodName, params object[] args)
        {
            // A name no script has is skipped silently here, while Unity's SendMessage by default
            // logs an error when nothing receives it.
            if (!activeSelf) return;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, args);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<(IEnumerator routine, float wait)> waiting = new List<(IEnumerator, float)>();

        public void StartCoroutine(IEnumerator routine) => Step(routine);

        void Step(IEnumerator routine)
        {
            if (routine.MoveNext()) waiting.Add((routine, (routine.Current as WaitForSeconds)?.seconds ?? 0f));
        }

        internal void Resume(float deltaTime)
        {
            var due = waiting.ToList();
            waiting.Clear();
            foreach (var (routine, wait) in due)
            {
                if (wait - deltaTime <= 0f) Step(routine);
                else waiting.Add((routine, wait - deltaTime));
            }
        }
    }

    /// <summary>The engine's part: messages by name, and one frame at a time as Unity's player loop plays it.</summary>
    public static class Engine
    {
        /// <summary>Calls the method of that name, private ones too; with a marker, only a method that carries that attribute.</summary>
        internal static void Call(object target, string methodName, object[] args, Type marker = null)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length && (marker == null || m.IsDefined(marker, false)));
            try { method?.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Start once to scripts not yet started, Update to all, then the coroutines whose wait has run out.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> scripts() => GameObject.live.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // Awake and OnEnable are never called here, while Unity calls them before Start.
            foreach (MonoBehaviour script in scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start", new object[0]);
            }
            foreach (MonoBehaviour script in scripts()) Call(script, "Update", new object[0]);
            foreach (MonoBehaviour script in scripts()) script.Resume(deltaTime);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double deg = 180 / Math.PI;
            rotation = Quaternion.Euler(new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * deg), (float)(Math.Atan2(d.x, d.z) * deg), 0));
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        /// <summary>Rotates by z about Z, then x about X, then y about Y, in degrees, as Unity does.</summary>
        public static Quaternion Euler(Vector3 euler)
        {
            double h = Math.PI / 360;
            double cx = Math.Cos(euler.x * h), sx = Math.Sin(euler.x * h), cy = Math.Cos(euler.y * h), sy = Math.Sin(euler.y * h);
            double cz = Math.Cos(euler.z * h), sz = Math.Sin(euler.z * h);
            return new Quaternion
            {
                x = (float)(sx * cy * cz + cx * sy * sz), y = (float)(cx * sy * cz - sx * cy * sz),
                z = (float)(cx * cy * sz - sx * sy * cz), w = (float)(cx * cy * cz + sx * sy * sz)
            };
        }

        public override string ToString() => $"({x:F3}, {y:F3}, {z:F3}, {w:F3})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material[] materials;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class ConfigurableJoint : Component
    {
        public Vector3 axis;
    }

    public class Light : Behaviour
    {
        public float intensity;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Debug.Log(gameObject.name + " plays " + clip.name);
    }

    public class Camera : Behaviour
    {
        public float farClipPlane;
    }

    public class Terrain : Behaviour
    {
        public bool drawHeightmap, drawTreesAndFoliage;
        public float detailObjectDistance, detailObjectDensity, basemapDistance, heightmapPixelError;
    }

    public static class RenderSettings
    {
        public static Color fogColor, ambientSkyColor;
    }

    /// <summary>Kept as key=value lines in PlayerPrefs.txt in the working directory: read on first use, written by Save.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> keys;

        static Dictionary<string, string> Keys
        {
            get
            {
                if (keys != null) return keys;
                keys = new Dictionary<string, string>();
                foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0])
                    if (line.Contains('=')) keys[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                return keys;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Keys.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Keys[key] = value.ToString();
        public static string GetString(string key) => Keys.TryGetValue(key, out string v) ? v : "";
        public static void SetString(string key, string value) => Keys[key] = value;
        public static bool HasKey(string key) => Keys.ContainsKey(key);
        public static void Save() => File.WriteAllLines(FileName, Keys.Select(k => k.Key + "=" + k.Value));
        public static void DeleteAll() => keys = new Dictionary<string, string>();
    }

    public static class Time
    {
        public static float deltaTime;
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

    public static class Application
    {
        public static int loadedLevel => SceneManagement.SceneManager.loadedIndex;

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static int loadedIndex;

        /// <summary>Raised once the old scene's objects are gone, so the scene's builder can make the new ones.</summary>
        public static event Action<int> sceneLoaded;

        public static void LoadScene(int index)
        {
            // The old objects go and the new scene is built at once, while Unity finishes
            // LoadScene in the next frame. Unity's sceneLoaded also passes a Scene and a load
            // mode, not an index.
            GameObject.live = new List<GameObject>();
            loadedIndex = index;
            sceneLoaded?.Invoke(index);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Text : EventSystems.UIBehaviour
    {
        public string text = "";
    }

    public class Button : EventSystems.UIBehaviour
    {
        public bool interactable = true;
    }

    public class Image : EventSystems.UIBehaviour { }

    public class InputField : EventSystems.UIBehaviour
    {
        public string text = "";
    }
}
