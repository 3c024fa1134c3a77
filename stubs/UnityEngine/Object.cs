// Stand-in for the Unity engine: its objects and components, only the members that the scripts
// call, plus what the host needs to see (an animator's state).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;

        public string name { get; set; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a._destroyed;
            bool bNull = (object)b == null || b._destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            // Comparing a destroyed object with a null reference gives true, as Unity does.
            return other is Object o ? this == o : other == null && _destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public static void Destroy(Object obj)
        {
            // Destruction is immediate here; Unity delays it until after the current frame's
            // Update loop.
            obj._destroyed = true;
            if (obj is GameObject go)
            {
                go._components.ForEach(c => c._destroyed = true);
                Engine.Objects.Remove(go);
            }
            else if (obj is Component component)
            {
                component.gameObject._components.Remove(component);
            }
        }

        // Only one scene is ever loaded here.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        // By name alone; the stand-in has no hierarchy.
        public static GameObject Find(string name)
        {
            // Inactive objects are found too, unlike Unity, whose GameObject.Find returns only
            // active objects.
            return Engine.Objects.FirstOrDefault(o => o.name == name);
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return _components.FirstOrDefault(type.IsInstanceOfType);
        }

        // Awake runs at once, as in the engine.
        public T AddComponent<T>() where T : Component
        {
            T component;
            Engine.constructing = true;
            try
            {
                component = Activator.CreateInstance<T>();
            }
            finally
            {
                Engine.constructing = false;
            }
            component.gameObject = this;
            _components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                Debug.Log((value ? "[shown] " : "[hidden] ") + name);
            }
            activeSelf = value;
        }

        // Calls the method on every component of an active object, as a button or an animation event does.
        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            bool received = false;
            foreach (Component component in _components.ToList())
            {
                received |= Engine.Call(component, methodName, args);
            }
            if (activeSelf && !received)
            {
                // A message with no receiver is only logged here; Unity's default SendMessage
                // reports an error.
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _started;

        // A WWW has its answer when it is made, so the coroutine runs to its end at once.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public class Animator : Behaviour
    {
        public string stateName { get; private set; }
        public float normalizedTime { get; private set; }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            this.stateName = stateName;
            this.normalizedTime = normalizedTime;
            Debug.Log("[animator] " + gameObject.name + " plays " + stateName + " from " + normalizedTime);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
