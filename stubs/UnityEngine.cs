// Stand-in for the Unity engine: only the members that ADManager.cs and the start call. No engine runs
// here: objects live in a list, prefs in memory, and what Unity would do outside is printed as a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static List<Object> alive = new List<Object>();

        protected Object() { alive.Add(this); }

        // The stand-in loads no other scene, so nothing is left to keep.
        public static void DontDestroyOnLoad(Object target) { }

        public static T[] FindObjectsOfType<T>() where T : Object => alive.OfType<T>().ToArray();

        public static void Destroy(Object target)
        {
            alive.Remove(target);
            if (target is GameObject g) g.components.ForEach(c => alive.Remove(c));
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class GameObject : Object
    {
        public string name;
        internal List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name) { this.name = name; }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Invoke(component, "Awake", null);
            return component;
        }

        public static GameObject Find(string name) => FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == name);

        // Calls the named method, private ones too, on each component, as Unity does.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray()) Invoke(component, methodName, value);
        }

        static void Invoke(MonoBehaviour component, string methodName, object value)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        // Set by the start, as Unity's player settings would be.
        public static string productName, bundleIdentifier;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    // No Java VM or Android device is here: the bridge prints the Java call that it would make.
    public class AndroidJavaObject
    {
        protected string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args) =>
            Console.WriteLine($"Java {className}.{methodName}({string.Join(", ", args)})");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
        {
            Call(methodName, args);
            return (T)new AndroidJavaObject(className);
        }
    }
}

namespace UnityEngine.UI { }
