// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): objects, components and scenes,
// the messages Unity sends by name, and a frame loop that the start program and the tests drive through
// Engine. It draws nothing; sound and the video device keep their state only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object counts as null.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// This stub takes only a GameObject and removes it and its children at once; Unity also
        /// destroys single components and defers destruction until after the current frame's
        /// update.
        /// </summary>
        public static void Destroy(Object o)
        {
            GameObject go = (GameObject)o;
            foreach (Transform child in go.transform.children.ToList())
            {
                Destroy(child.gameObject);
            }
            go.transform.SetParent(null);
            go.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList().ForEach(b => Engine.Send(b, "OnDestroy"));
            go.components.ForEach(c => c.destroyed = true);
            go.destroyed = true;
            Engine.objects.Remove(go);
        }

        // Unity keeps root objects only.
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = (GameObject)o;
            go.kept = go.transform.parent == null;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static Object FindObjectOfType(Type type) => FindObjectsOfType<Object>().FirstOrDefault(type.IsInstanceOfType);

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Unity sends Awake and OnEnable as soon as a script is added to an active object; here
        /// they wait for Engine.Activate, on SetActive or a scene load.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Turning an object off sends nothing here, while Unity sends OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                Engine.Activate(this);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
    }

    /// <summary>
    /// In Unity RectTransform is a kind of Transform that takes its place; here it is a separate
    /// component beside the Transform.
    /// </summary>
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled sends no OnEnable or OnDisable here, and Frame sends Update to disabled
        /// scripts too, which Unity does not.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Schedule(this, time, methodName, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, time, methodName, repeatRate);

        public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    public class AudioClip : Object
    {
    }

    // The sound device: says which clip it plays.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    internal class Timer
    {
        public MonoBehaviour owner;
        public float due, repeat;
        public string method;
        public Action run;
    }

    // The player loop: scenes registered by name, frames, Invokes and coroutines.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static string pendingScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        // A scene waits to be loaded, or an Invoke or a coroutine waits to run.
        public static bool Busy => pendingScene != null || timers.Count > 0;

        public static void Frame()
        {
            if (pendingScene != null)
            {
                LoadScene();
            }
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = Object.FindObjectsOfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            behaviours.ForEach(behaviour => Send(behaviour, "Update"));
            foreach (Timer timer in timers.Where(t => t.due <= Time.time).ToList())
            {
                if (!timers.Contains(timer))
                {
                    continue;
                }
                if (timer.repeat > 0)
                {
                    timer.due += timer.repeat;
                }
                else
                {
                    timers.Remove(timer);
                }
                if (timer.owner)
                {
                    Call(timer.run);
                }
            }
            timers.RemoveAll(t => !t.owner);
        }

        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.kept).ToList())
            {
                Object.Destroy(go);
            }
            int first = objects.Count;
            // An unregistered name throws KeyNotFoundException here, while Unity logs an error and
            // loads nothing.
            scenes[name]();
            foreach (GameObject go in objects.Skip(first).Where(go => go.transform.parent == null && go.activeSelf).ToList())
            {
                Activate(go);
            }
        }

        // Awake the first time an object is active, OnEnable each time.
        internal static void Activate(GameObject go)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
                if (behaviour.enabled)
                {
                    Send(behaviour, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToList().Where(c => c.gameObject.activeSelf))
            {
                Activate(child.gameObject);
            }
        }

        internal static void Schedule(MonoBehaviour owner, float delay, string method, float repeat) =>
            timers.Add(new Timer { owner = owner, due = Time.time + delay, repeat = repeat, method = method, run = () => Send(owner, method) });

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            Call(() => more = routine.MoveNext());
            if (more)
            {
                float wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
                timers.Add(new Timer { owner = owner, due = Time.time + wait, run = () => Resume(owner, routine) });
            }
        }

        internal static void Send(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                // Only parameterless methods are found and invoked plainly, so a Start returning
                // IEnumerator never runs its body here, while Unity runs it as a coroutine.
                method = methods[(type, message)] = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            }
            if (behaviour && method != null)
            {
                Call(() => method.Invoke(behaviour, null));
            }
        }

        // As in Unity, an exception in a script is logged and the loop goes on.
        internal static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame is a fixed 0.02 seconds of game time here; Unity's deltaTime follows the
        /// real frame length.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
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
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out string value) ? value : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only raises quitting; unlike a built Unity player, nothing stops the process.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // As in Unity, the scene loads at the start of the next frame.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
