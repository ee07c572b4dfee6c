// Stand-in for the Unity engine's Application: the host sets the platform it plays.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxEditor,
        Android,
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxEditor;
    }
}
