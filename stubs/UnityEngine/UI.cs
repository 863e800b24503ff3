// Stands in for the Unity engine's UI text and buttons and their events.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity, where Text is a MonoBehaviour, here it is a plain Component.
    /// </summary>
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners)
            {
                call();
            }
        }
    }
}
