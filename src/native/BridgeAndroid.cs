/*
 * Forwards ads, toasts, exit and identity queries to methods on the current Android activity, and
 * level analytics to static methods of the analytics class named by UMENG_GAME_CLASS. The
 * constructor looks up both once. Every activity-based method checks the stored activity and, when
 * it is missing, returns a fixed fallback, logs an error or, for ads, reports failure back through
 * NativeBridge.Instance. The strings passed in are the JSON forms of AdReward produced by
 * NativeBridge, handed on unchanged so the Java side can return them in its callbacks.
 */
using UnityEngine;

namespace native
{
    /// <summary>
    /// android平台接口实现方法
    /// </summary>
    public class BridgeAndroid : IBridge
    {
        /// <summary>
        /// Java class whose static field UNITY_OBJECT_NAME holds the running activity that receives
        /// every Call below.
        /// </summary>
        private const string UNITY_CLASS_NAME = "com.unity3d.player.UnityPlayer";
        private const string UNITY_OBJECT_NAME = "currentActivity";
        private const string UMENG_GAME_CLASS = "com.umeng.analytics.game.UMGameAgent";

        /// <summary>
        /// Null when lookup fails; each activity-based method tests it before calling Java.
        /// </summary>
        private AndroidJavaObject activity;
        private AndroidJavaClass umengGameClass;

        /// <summary>
        /// NativeBridge.Awake builds this on Android, so these lookups happen before its identity
        /// queries and any ad call.
        /// </summary>
        public BridgeAndroid()
        {
            //获取Android类
            AndroidJavaClass unity = new AndroidJavaClass(UNITY_CLASS_NAME);
            if (unity == null)
            {
                Debug.LogError("-------misatra---------Can't found android class: com.unity3d.player.UnityPlayer");
                // Leaving here keeps activity null, so every activity-based method takes its
                // fallback path.
                return;
            }

            //获取主入口
            activity = unity.GetStatic<AndroidJavaObject>(UNITY_OBJECT_NAME);
            // A missing activity is only logged; construction continues so the analytics class is
            // still looked up.
            if (activity == null)
            {
                Debug.LogError("---------misatra---------Can't found android static object: currentActivity");
            }

            //获取友盟主类
            umengGameClass = new AndroidJavaClass(UMENG_GAME_CLASS);
            if(umengGameClass == null)
            {
                Debug.LogError("---------misatra---------Can't found android class: com.umeng.analytics.game.UMGameAgent");
            }
        }

        /// <summary>
        /// 获取广告策略标记
        /// </summary>
        /// <returns></returns>
        public int getAderStrategy()
        {
            // Without an activity 0 is returned, the value IBridge documents as the aggressive
            // strategy, whereas BridgePC returns 2.
            if (activity != null)
            {
                return activity.Call<int>("getAdverStratety");
            }

            return 0;
        }

        /// <summary>
        /// 获取游戏版本号
        /// </summary>
        /// <returns></returns>
        public string getGameVersion()
        {
            if (activity != null)
            {
                return activity.Call<string>("getGameVersion");
            }

            return "0.0.0";
        }

        /// <summary>
        /// 获取包名
        /// </summary>
        /// <returns></returns>
        public string getPackageName ()
        {
            if (activity != null)
            {
                return activity.Call<string>("getPackageName");
            }

            return "org.game.example";
        }

        /// <summary>
        /// 获取友盟AppId
        /// </summary>
        /// <returns></returns>
        public string getUMKey()
        {
            if (activity != null)
            {
                return activity.Call<string>("getUMKey");
            }
            return "000000000";
        }

        /// <summary>
        /// 获取友盟渠道
        /// </summary>
        /// <returns></returns>
        public string getUMChannel()
        {
            if (activity != null)
            {
                return activity.Call<string>("getUMChannel");
            }
            return "DEMO";
        }

        /// <summary>
        /// 显示Banner广告
        /// </summary>
        public void showBannerAd(string a_Json)
        {
            if (activity != null)
            {
                activity.Call("showBannerAd", a_Json);
            }
            else
            {
                // Reports failure synchronously with the same JSON, so the listener whose uuid
                // matches gets OnAdFailed before the show call returns; an empty string, sent when
                // no AdReward was given, reaches no listener.
                NativeBridge.Instance.onAdFailed(a_Json);
            }
        }

        /// <summary>
        /// 显示插页广告
        /// </summary>
        public void showInsertAd(string a_Json)
        {
            if (activity != null)
            {
                activity.Call("showInsertAd", a_Json);
            }
            else
            {
                // Same synchronous failure report as showBannerAd.
                NativeBridge.Instance.onAdFailed(a_Json);
            }
        }

        /// <summary>
        /// 显示视频广告
        /// </summary>
        public void showVideoAd(string a_Json)
        {
            if (activity != null)
            {
                activity.Call("showVideoAd", a_Json);
            }
            else
            {
                NativeBridge.Instance.onAdFailed(a_Json);
            }
        }

        /// <summary>
        /// 显示带提示的文本框
        /// </summary>
        /// <param name="a_Str">提示文字</param>
        public void toastShow(string a_Str, bool a_IsLongTime = false)
        {
            // The Java method takes the duration as an int, so the flag is sent as 1 for long
            // display and 0 otherwise.
            if (activity != null)
            {
                //调用相关的Java方法进行Unity与Android交互
                activity.Call("toastShow", a_Str, ((a_IsLongTime == true) ? 1 : 0));
            }
            else
            {
                // Unlike the ad methods, a missing activity here only logs; no callback follows.
                Debug.LogError("In BridgeAndroid, activity is null...........");
            }
        }

        /// <summary>
        /// 退出游戏
        /// </summary>
        public void exitGame()
        {
            if (activity != null)
            {
                activity.Call("exitGame");
            }
            else
            {
                Debug.LogError("In BridgeAndroid, activity is null...........");
            }
        }

        /// <summary>
        /// 开始一个关卡
        /// </summary>
        /// <param name="a_Level">关卡字符串，可以是数字</param>
        public void startLevel(string a_Level)
        {
            //调用友盟对应的接口
            umengGameClass.CallStatic("startLevel", a_Level);
        }

        /// <summary>
        /// 完成一个关卡
        /// </summary>
        public void finishLevel(string a_Level)
        {
            //调用友盟对应的接口
            umengGameClass.CallStatic("finishLevel", a_Level);
        }

        /// <summary>
        /// 关卡失败
        /// </summary>
        /// <param name="a_Level"></param>
        public void failLevel(string a_Level)
        {
            //调用友盟对应的接口
            umengGameClass.CallStatic("failLevel", a_Level);
        }
    }
}
