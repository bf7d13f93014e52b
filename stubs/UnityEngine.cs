// Plain stand-in for the Unity engine and TextMeshPro, which cannot run here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        readonly List<Component> components = new();
        bool active;
        bool awake;

        public T AddComponent<T>() where T : Component, new()
        {
            // In Unity, adding a component to an active object runs its Awake and OnEnable at once
            // and also adds the components named by RequireComponent; this stub only creates and
            // stores the component.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }

        // Starts inactive; Awake comes once, before the first OnEnable.
        public void SetActive(bool value)
        {
            if (value == active)
            {
                return;
            }
            active = value;
            if (value && !awake)
            {
                awake = true;
                Send("Awake");
            }
            Send(value ? "OnEnable" : "OnDisable");
        }

        void Send(string message)
        {
            foreach (var component in components)
            {
                component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component;

    public class SerializeField : Attribute;

    public class RequireComponent(Type type) : Attribute;
}

namespace UnityEngine.Events
{
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text;
    }
}
