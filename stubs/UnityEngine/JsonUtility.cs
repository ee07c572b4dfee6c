// Stand-in for the Unity engine's JsonUtility, handed on to Newtonsoft.Json.
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object a_Obj)
        {
            return JsonConvert.SerializeObject(a_Obj);
        }

        /// <summary>
        /// Fills the public fields without calling a constructor; a string field that is missing or
        /// null comes back as "", as the engine does.
        /// </summary>
        public static T FromJson<T>(string a_Json)
        {
            T obj = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            JsonConvert.PopulateObject(a_Json, obj);
            foreach (FieldInfo field in typeof(T).GetFields())
            {
                if (typeof(string) == field.FieldType && null == field.GetValue(obj))
                {
                    field.SetValue(obj, string.Empty);
                }
            }
            return obj;
        }
    }
}
