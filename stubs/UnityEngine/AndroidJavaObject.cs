// Stand-in for the Unity engine's AndroidJavaObject and AndroidJavaClass: the Java classes are the
// C# stand-ins of Android/, named as the Java ones, and are reached by reflection.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Wraps an object of the Android side.
    /// </summary>
    public class AndroidJavaObject
    {
        private object target;
        private Type type;

        internal AndroidJavaObject(object a_Target, Type a_Type)
        {
            target = a_Target;
            type = a_Type;
        }

        public void Call(string a_MethodName, params object[] a_Args)
        {
            Invoke(a_MethodName, a_Args);
        }

        public T Call<T>(string a_MethodName, params object[] a_Args)
        {
            return Wrap<T>(Invoke(a_MethodName, a_Args));
        }

        public void CallStatic(string a_MethodName, params object[] a_Args)
        {
            Invoke(a_MethodName, a_Args);
        }

        public T GetStatic<T>(string a_FieldName)
        {
            return Wrap<T>(type.GetField(a_FieldName).GetValue(null));
        }

        private object Invoke(string a_MethodName, object[] a_Args)
        {
            return type.GetMethod(a_MethodName).Invoke(target, a_Args);
        }

        // A result asked for as AndroidJavaObject is wrapped; null stays null.
        private static T Wrap<T>(object a_Value)
        {
            if (typeof(AndroidJavaObject) == typeof(T) && null != a_Value)
            {
                return (T)(object)new AndroidJavaObject(a_Value, a_Value.GetType());
            }
            return (T)a_Value;
        }
    }

    /// <summary>
    /// A Java class found by its name; an unknown name throws, as Java's ClassNotFoundException would.
    /// </summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string a_ClassName) : base(null, Type.GetType(a_ClassName, true))
        {
        }
    }
}
