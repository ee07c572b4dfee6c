// Stand-in for Unity's Android player class com.unity3d.player.UnityPlayer: no device runs here.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        /// <summary> The game's activity; null until the host starts one. </summary>
        public static object currentActivity;

        /// <summary>
        /// Calls the method of that name on the named GameObject, passing the message.
        /// </summary>
        public static void UnitySendMessage(string a_GameObjectName, string a_MethodName, string a_Message)
        {
            GameObject.Find(a_GameObjectName).SendMessage(a_MethodName, a_Message);
        }
    }
}
