// Stands in for the Unity engine's objects: game objects, their components and transforms, and
// the MonoBehaviour messages, coroutines and repeating invokes that Engine.Step runs.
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

        /// <summary>
        /// A live copy at the original's place, with copies of its components and their public
        /// fields, which is what Unity copies of a script.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = original.transform.position;
            foreach (Component component in original.components)
            {
                Component added = copy.AddComponent(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    field.SetValue(added, field.GetValue(component));
                }
            }
            return copy;
        }

        /// <summary>
        /// The object leaves the scene at the end of the step, with its coroutines and invokes.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag);
        }

        /// <summary>
        /// Calls the method on each MonoBehaviour that has one, enabled or not; the host delivers
        /// the trigger contacts this way.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Message(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        readonly List<(IEnumerator routine, float since, float wait)> routines = new List<(IEnumerator, float, float)>();
        readonly List<(string method, float due, float rate)> invokes = new List<(string, float, float)>();

        /// <summary>
        /// Runs the routine to its first yield now; Engine.Step resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds seconds ? seconds.seconds : 0;
                routines.Add((routine, Time.time, wait));
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add((methodName, Time.time + time, repeatRate));
        }

        /// <summary>
        /// Calls the invokes that are due, then resumes each coroutine that has waited a step, or
        /// its WaitForSeconds.
        /// </summary>
        internal void RunInvokesAndCoroutines()
        {
            for (int i = 0; i < invokes.Count; i++)
            {
                if (Time.time >= invokes[i].due)
                {
                    invokes[i] = (invokes[i].method, invokes[i].due + invokes[i].rate, invokes[i].rate);
                    Message(invokes[i].method);
                }
            }
            foreach (var entry in routines.ToList())
            {
                if (Time.time > entry.since && Time.time - entry.since >= entry.wait)
                {
                    routines.Remove(entry);
                    StartCoroutine(entry.routine);
                }
            }
        }

        /// <summary>
        /// Calls a message by name, private ones included, as Unity finds them.
        /// </summary>
        internal void Message(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : args);
        }
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;

        /// <summary>
        /// The place in the world; a child keeps its place relative to its parent.
        /// </summary>
        public Vector3 position
        {
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }

        public void Translate(Vector3 translation)
        {
            position += translation;
        }
    }
}
