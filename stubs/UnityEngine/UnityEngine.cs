// A plain stand-in for the Unity engine, not the engine: only what the scripts in src/ call and
// what the host's part (example/, tests/) needs to see an effect, under Unity's own names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.GetActiveScene().objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // This stub calls neither Awake nor OnEnable on the new script, whereas Unity runs
            // them as soon as it is added to an active object.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Calls the named method, public or private, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        private readonly List<IEnumerator> routines = new List<IEnumerator>();

        /// <summary>Runs the routine to its first yield now, then one step each frame after Update.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever the routine yields is ignored here, so each yield waits exactly one frame;
            // Unity honours yield instructions such as waiting for seconds.
            if (routine.MoveNext())
            {
                routines.Add(routine);
            }
        }

        public static void print(object message) => Debug.Log(message);

        /// <summary>
        /// A method that is not found is skipped silently here, whereas Unity's SendMessage, with
        /// its default options, logs an error when nothing receives the message.
        /// </summary>
        internal void Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        internal void StepCoroutines()
        {
            foreach (IEnumerator routine in routines.ToList())
            {
                if (!routine.MoveNext())
                {
                    routines.Remove(routine);
                }
            }
        }
    }

    /// <summary>Stand-in only, Unity has no such call: one frame of the player loop.</summary>
    public static class Engine
    {
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = SceneManager.GetActiveScene().objects
                .Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            behaviours.ForEach(b => b.Call("Update"));
            behaviours.ForEach(b => b.StepCoroutines());
        }
    }

    /// <summary>No parenting, so world and local are one.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Quaternion rotation
        {
            set => eulerAngles = value.eulerAngles;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public Vector3 normalized
        {
            get
            {
                float length = MathF.Sqrt(x * x + y * y + z * z);
                return length > 0 ? new Vector3(x / length, y / length, z / length) : this;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    /// <summary>A plain stand-in that keeps the Euler angles it is given.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// Angles are kept exactly as given here, negatives included, whereas Unity returns
        /// eulerAngles in the range 0 to 360.
        /// </summary>
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition; // in pixels; the host sets it
    }

    public class Camera : Component
    {
        /// <summary>Half the view's height in world units, and the view's size in pixels.</summary>
        public float orthographicSize = 5;
        public int pixelWidth = 1280;
        public int pixelHeight = 640;

        public static Camera main => SceneManager.GetActiveScene().objects
            .Where(o => o.activeSelf && o.tag == "MainCamera").SelectMany(o => o.components).OfType<Camera>().FirstOrDefault();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / pixelHeight;
            return transform.position + new Vector3(
                (position.x - pixelWidth / 2f) * unitsPerPixel, (position.y - pixelHeight / 2f) * unitsPerPixel, position.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>Raises quitting, where the player ends.</summary>
        public static void Quit() => quitting?.Invoke();
    }

    public class AudioClip : Object { }

    /// <summary>A stand-in for the sound device: marks the source playing and logs the clip's name.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true for good in this stub, whereas in Unity it turns false once the
            // clip ends.
            isPlaying = true;
            Debug.Log(name + " plays " + clip?.name);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name { get; internal set; }
        internal readonly List<GameObject> objects = new List<GameObject>();
    }

    public static class SceneManager
    {
        private static Scene active = new Scene { name = "SampleScene" };

        public static Scene GetActiveScene() => active;

        /// <summary>Unloads the loaded scene, whose objects get no more frames; no scene files are read.</summary>
        public static void LoadScene(string sceneName) => active = new Scene { name = sceneName };
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
