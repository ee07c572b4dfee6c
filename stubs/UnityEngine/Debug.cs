// Stand-in for the Unity engine's Debug: the engine's log is a line on the console here.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object a_Message)
        {
            Console.WriteLine(a_Message);
        }

        public static void LogError(object a_Message)
        {
            Console.WriteLine(a_Message);
        }

        public static void LogFormat(string a_Format, params object[] a_Args)
        {
            Console.WriteLine(a_Format, a_Args);
        }
    }
}
