// Stand-in for the Unity engine: its frames, messages, time, input, application and console, with
// the calls that its host (the example, the tests) makes to run them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static KeyCode? _heldKey;

        // True while a component is made (its field initializers and constructor run), when the
        // engine forbids calls such as Application.persistentDataPath.
        internal static bool constructing;

        public static bool quitting { get; internal set; }

        // One frame: Start once for each component not yet started, then FixedUpdate and Update,
        // on active objects.
        public static void RunFrame()
        {
            Time.time += 0.02f;
            List<MonoBehaviour> behaviours = Objects.Where(o => o.activeSelf).SelectMany(o => o._components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b._started))
            {
                behaviour._started = true;
                Call(behaviour, "Start");
            }
            behaviours.ForEach(b => Call(b, "FixedUpdate"));
            behaviours.ForEach(b => Call(b, "Update"));
            _heldKey = null;
        }

        // Sends a message to every component of the active objects, as the engine sends
        // OnApplicationPause, OnApplicationFocus and OnApplicationQuit.
        public static void SendToAll(string message, params object[] args)
        {
            foreach (GameObject go in Objects.Where(o => o.activeSelf).ToList())
            {
                go._components.ForEach(c => Call(c, message, args));
            }
        }

        // The key is held down for the next frame.
        public static void HoldKey(KeyCode key)
        {
            _heldKey = key;
        }

        // Destroys every object, for a new start.
        public static void Reset()
        {
            Objects.ToList().ForEach(Object.Destroy);
            Time.time = 0;
            quitting = false;
        }

        internal static bool IsHeld(KeyCode key)
        {
            return _heldKey == key;
        }

        // Calls a method by name, private ones too; an exception is logged and the game goes on.
        internal static bool Call(Component component, string methodName, params object[] args)
        {
            if (component._destroyed || !component.gameObject.activeSelf && methodName != "Awake")
            {
                return false;
            }
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("[error] " + e.InnerException);
            }
            return true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Engine.IsHeld(key);
        }
    }

    public static class Application
    {
        private static string _persistentDataPath = ".";

        // Set by the host; the folder is made as the engine makes it.
        public static string persistentDataPath
        {
            get
            {
                if (Engine.constructing)
                {
                    throw new System.InvalidOperationException("persistentDataPath can't be read while a component is made; read it in Awake or Start");
                }
                return _persistentDataPath;
            }
            set
            {
                Directory.CreateDirectory(value);
                _persistentDataPath = value;
            }
        }

        public static string openedURL { get; private set; }

        public static void Quit()
        {
            Debug.Log("[quit] the app closes");
            Engine.quitting = true;
            Engine.SendToAll("OnApplicationQuit");
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("[url] " + url);
        }
    }

    // The console is the screen.
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
