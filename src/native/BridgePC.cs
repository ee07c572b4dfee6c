/*
 * Simulates the native side off Android: queries return fixed values, toasts, exit and level
 * events are only logged, and each ad request answers at once through NativeBridge.Instance with
 * one fixed callback carrying the request's own JSON.
 */
using UnityEngine;

namespace native
{
    /// <summary>
    /// PC平台接口实现方法
    /// </summary>
    public class BridgePC : IBridge
    {
        public BridgePC() { }

        public void exitGame()
        {
            Debug.Log("exitGame");
        }

        public int getAderStrategy()
        {
            return 2;
        }

        public string getGameVersion()
        {
            return "0.0.0";
        }

        public string getPackageName()
        {
            return "org.game.test";
        }

        public string getUMChannel()
        {
            return "Demo";
        }

        public string getUMKey()
        {
            return "00000000";
        }

        public void showBannerAd(string a_Json)
        {
            Debug.Log("showBannerAd");
            // Banner requests report a show, insert requests a click, and video requests a
            // completed play; no path reports ready or close.
            NativeBridge.Instance.onAdShow(a_Json);
        }

        public void showInsertAd(string a_Json)
        {
            Debug.Log("showInsertAd");
            NativeBridge.Instance.onAdClick(a_Json);
        }

        public void showVideoAd(string a_Json)
        {
            Debug.Log("showVideo");
            // Because this runs before showVideoAd returns, a listener gets its completion
            // callback during its own show call.
            NativeBridge.Instance.onVideoPlayComplete(a_Json);
        }

        public void toastShow(string a_Str, bool a_IsLongTime = false)
        {
            Debug.LogFormat("{0},{1}", a_Str, a_IsLongTime);
        }

        public void startLevel(string a_Level)
        {
            Debug.Log("startLevel() " + a_Level);
        }

        public void finishLevel(string a_Level)
        {
            Debug.Log("finishLevel() " + a_Level);
        }

        public void failLevel(string a_Level)
        {
            Debug.Log("failLevel() " + a_Level);
        }
    }
}
