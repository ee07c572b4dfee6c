// Stand-in for the Unity engine's UnityEngine.Object, Component and MonoBehaviour: no engine runs here.
namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Marks the target's GameObject (a component's own GameObject) as kept across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.dontDestroyOnLoad = true;
        }
    }

    /// <summary>
    /// A part attached to a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>
    /// A script component; the engine calls its Awake when it is added.
    /// </summary>
    public class MonoBehaviour : Component
    {
    }
}
