// Stand-in for the Unity engine's GameObject: no engine runs here.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// An object of the scene, holding components.
    /// </summary>
    public class GameObject : Object
    {
        private const BindingFlags METHOD_FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static List<GameObject> scene = new List<GameObject>();
        private List<Component> components = new List<Component>();

        /// <summary> Set by DontDestroyOnLoad: kept across scene loads. </summary>
        public bool dontDestroyOnLoad { get; internal set; }

        public GameObject(string a_Name)
        {
            name = a_Name;
            scene.Add(this);
        }

        /// <summary>
        /// Attaches a new component, then calls its Awake as the engine does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            typeof(T).GetMethod("Awake", METHOD_FLAGS)?.Invoke(component, null);
            return component;
        }

        /// <summary>
        /// The first GameObject of that name, or null.
        /// </summary>
        public static GameObject Find(string a_Name)
        {
            return scene.Find((item) => { return item.name == a_Name; });
        }

        /// <summary>
        /// Calls the method of that name on each component that has it.
        /// </summary>
        public void SendMessage(string a_MethodName, object a_Value)
        {
            foreach (Component component in components)
            {
                component.GetType().GetMethod(a_MethodName, METHOD_FLAGS)?.Invoke(component, new object[] { a_Value });
            }
        }
    }
}
