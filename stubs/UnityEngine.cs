// Stand-in for Unity's engine: objects, game objects and components, sent Awake and OnDestroy as the engine does.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// OnDestroy is called at once and the object stays, whereas Unity destroys it after the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Send(obj, "OnDestroy");
        }

        internal static void Send(Object target, string message)
        {
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
        }
    }

    public class GameObject : Object
    {
        public GameObject(string name)
        {
            this.name = name;
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            Send(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }
}
