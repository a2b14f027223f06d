// Stand-in for the Unity engine (UnityEngine): only the members that the scripts call, and a
// player loop that the host drives (PlayerLoop.Touch, Frame and Run), in place of Unity's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only in this stub, unlike Unity, which keeps them across runs.
        /// </summary>
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Time
    {
        /// <summary>
        /// This clock counts from the first use of Time, not from application start as Unity's
        /// does.
        /// </summary>
        private static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

        public static float realtimeSinceStartup
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }
    }

    public static class Mathf
    {
        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Touch? current;

        public static int touchCount
        {
            get { return current == null ? 0 : 1; }
        }

        public static Touch GetTouch(int index)
        {
            return current.Value;
        }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        public string name;

        public GameObject()
        {
            all.Add(this);
        }

        /// <summary>
        /// This stub matches the exact name among every object ever created, unlike Unity, which
        /// searches active objects only and accepts paths.
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.Find(go => go.name == name);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            PlayerLoop.Invoke(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : MonoBehaviour
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A component without the method is skipped silently, unlike Unity's default SendMessage,
        /// which logs a no-receiver error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour component in components.ToArray())
                PlayerLoop.Invoke(component, methodName, value);
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject;

        public static void DontDestroyOnLoad(GameObject target)
        {
        }

        /// <summary>
        /// The body runs none of its code until the next Frame, and then advances one step per
        /// frame whatever it yields. Unity instead runs the body to the first yield at once and
        /// honours waits such as WaitForSeconds.
        /// </summary>
        public void StartCoroutine(string methodName, object value)
        {
            PlayerLoop.coroutines.Add(Tuple.Create(this, methodName, (IEnumerator)PlayerLoop.Invoke(this, methodName, value)));
        }

        public void StopCoroutine(string methodName)
        {
            PlayerLoop.coroutines.RemoveAll(c => c.Item1 == this && c.Item2 == methodName);
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly Type type;

        public AndroidJavaClass(string className)
        {
            // The Java class name is mapped to a C# type in the Android namespace by its last
            // segment, so com.x.UnityPayAbuse gives Android.UnityPayAbuse.
            type = Type.GetType("Android." + className.Substring(className.LastIndexOf('.') + 1), true);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            PlayerLoop.Invoke(type, methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)PlayerLoop.Invoke(type, methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)type.GetField(fieldName).GetValue(null);
        }
    }

    public static class PlayerLoop
    {
        internal static readonly Queue<Action> messages = new Queue<Action>();
        internal static readonly List<Tuple<MonoBehaviour, string, IEnumerator>> coroutines = new List<Tuple<MonoBehaviour, string, IEnumerator>>();
        private static Touch? nextTouch;

        public static void Touch(float x, float y)
        {
            nextTouch = new Touch { position = new Vector2 { x = x, y = y }, phase = TouchPhase.Began };
        }

        public static void Frame()
        {
            Input.current = nextTouch;
            nextTouch = null;
            for (int n = messages.Count; n > 0; n--)
                messages.Dequeue()();
            foreach (var c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && !c.Item3.MoveNext())
                    coroutines.Remove(c);
            }
            foreach (GameObject go in GameObject.all.ToArray())
            {
                foreach (MonoBehaviour component in go.components.ToArray())
                    Invoke(component, "LateUpdate");
            }
            Input.current = null;
        }

        public static void Run(float seconds)
        {
            float endTime = Time.realtimeSinceStartup + seconds;
            do
            {
                Frame();
                Thread.Sleep(10);
            }
            while (Time.realtimeSinceStartup < endTime);
        }

        /// On a component, or a static method of a type.
        internal static object Invoke(object target, string methodName, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null && target is Type)
                throw new MissingMethodException(type.Name, methodName);
            return method == null ? null : method.Invoke(method.IsStatic ? null : target, args);
        }
    }
}
