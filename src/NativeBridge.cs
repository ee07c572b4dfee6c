using UnityEngine;
using native;
using System.Collections.Generic;

/// <summary>
/// 回调事件类型枚举
/// </summary>
public enum AdCallbackType
{
    OnAdShow,                   //广告展示成功
    OnAdFailed,                 //广告展示失败
    OnAdReady,                  //广告准备完成
    OnAdClick,                  //广告被点击
    OnVideoPlayComplete,        //视频播放完成
    OnAdClose,                  //广告被关闭
}

/// <summary>
/// 广告接口监听者
/// </summary>
public interface IAdverListener
{
    /// <summary>
    /// Results are routed only to listeners whose uuid equals the reward uuid in the callback JSON.
    /// </summary>
    string uuid { get; set; }
    void onAdverResult(AdCallbackType a_Result, AdReward a_Reward);
}

/// <summary>
/// UnityC#与原生交互处理
/// </summary>
public class NativeBridge : MonoBehaviour
{
    private IBridge nativeBridge;
    /// <summary>
    /// Null entries are swept out after each ad callback.
    /// </summary>
    private List<IAdverListener> listeners = new List<IAdverListener>(32);

    public static NativeBridge Instance { get; private set; }
    /// <summary> 广告策略， 0 激进策略， 1 保守策略， 2 正常策略 </summary>
    public int adverStrategy { get; private set; }
    /// <summary> 游戏版本号 </summary>
    public string gameVersion { get; private set; }
    /// <summary> AppId </summary>
    public string UMAppId { get; private set; }
    /// <summary> 渠道号 </summary>
    public string UMChannel { get; private set; }
    /// <summary> 游戏包名 </summary>
    public string packageName { get; private set; }

    /// <summary>
    /// Only the first instance becomes Instance, but every instance still builds its own bridge and
    /// reads the values.
    /// </summary>
    void Awake()
    {
        if (null == Instance)
        {
            Instance = this;
        }
        // The Android bridge is used on the device; elsewhere, including the editor, the PC
        // simulation stands in for it.
        nativeBridge = (RuntimePlatform.Android == Application.platform) ? new BridgeAndroid() : new BridgePC();

        // These values are read once at startup and are not refreshed afterwards.
        this.adverStrategy = nativeBridge.getAderStrategy();
        this.gameVersion = nativeBridge.getGameVersion();
        this.UMAppId = nativeBridge.getUMKey();
        this.UMChannel = nativeBridge.getUMChannel();
        this.packageName = nativeBridge.getPackageName();
    }

    /// <summary>
    /// 添加接口监听者
    /// </summary>
    /// <param name="a_Listener">监听者</param>
    public void addListener(IAdverListener a_Listener)
    {
        listeners.Add(a_Listener);
    }

    /// <summary>
    /// 移除监听者
    /// </summary>
    /// <param name="a_Listener">监听者</param>
    public void removeListener(IAdverListener a_Listener)
    {
        listeners.Remove(a_Listener);
    }

    //================= 广告相关方法 =================
    /// <summary>
    /// 显示插屏广告
    /// </summary>
    public void showInsertAd(AdReward a_Reward = null)
    {
        // An empty string means no reward; onAdResult then matches no listener.
        string jsonStr = (a_Reward != null)?JsonUtility.ToJson(a_Reward):string.Empty;
        nativeBridge.showInsertAd(jsonStr);
    }

    /// <summary>
    /// 显示Banner广告
    /// </summary>
    public void showBannerAd(AdReward a_Reward = null)
    {
        string jsonStr = (a_Reward != null) ? JsonUtility.ToJson(a_Reward) : string.Empty;
        nativeBridge.showBannerAd(jsonStr);
    }
     
    /// <summary>
    /// 显示视频广告
    /// </summary>
    public void showVideoAd(AdReward a_Reward = null)
    {
        string jsonStr = (a_Reward != null) ? JsonUtility.ToJson(a_Reward) : string.Empty;
        nativeBridge.showVideoAd(jsonStr);
    }
    //==============================================

    //================= 通用方法 =================
    /// <summary>
    /// 显示带提示框的文本
    /// </summary>
    /// <param name="a_Str">需要显示的文字</param>
    /// <param name="a_IsLongTime">是否长时间显示</param>
    public void toastShow(string a_Str, bool a_IsLongTime = false)
    {
        nativeBridge.toastShow(a_Str, a_IsLongTime);
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void exitGame()
    {
        nativeBridge.exitGame();
    }
    //===========================================

    //========= 使用友盟统计相关方法 =========
    /// <summary>
    /// 开始一个关卡
    /// </summary>
    /// <param name="a_Level">关卡字符串，可以是数字</param>
    /// <remarks>搭配 finishLevel 方法一起使用</remarks>
    public void startLevel(string a_Level)
    {
        nativeBridge.startLevel(a_Level);
    }

    /// <summary>
    /// 完成一个关卡
    /// </summary>
    public void finishLevel(string a_Level)
    {
        nativeBridge.finishLevel(a_Level);
    }

    /// <summary>
    /// 关卡失败
    /// </summary>
    /// <param name="a_Level"></param>
    public void failLevel(string a_Level)
    {
        nativeBridge.failLevel(a_Level);
    }
    //========================================

    //============ 广告回调方法 ============
    /// <summary>
    /// 广告展示成功
    /// </summary>
    public void onAdShow(string a_Json)
    {
        onAdResult(AdCallbackType.OnAdShow, a_Json);
    }

    /// <summary>
    /// 广告展示失败
    /// </summary>
    public void onAdFailed(string a_Json)
    {
        onAdResult(AdCallbackType.OnAdFailed, a_Json);
    }

    /// <summary>
    /// 广告准备完成
    /// </summary>
    public void onAdReady(string a_Json)
    {
        onAdResult(AdCallbackType.OnAdReady, a_Json);
    }

    /// <summary>
    /// 广告被点击
    /// </summary>
    public void onAdClick(string a_Json)
    {
        onAdResult(AdCallbackType.OnAdClick, a_Json);
    }

    /// <summary>
    /// 视频播放完成
    /// </summary>
    public void onVideoPlayComplete(string a_Json)
    {
        onAdResult(AdCallbackType.OnVideoPlayComplete, a_Json);
    }

    /// <summary>
    /// 广告关闭
    /// </summary>
    /// <param name="a_Json"></param>
    public void onAdClose(string a_Json)
    {
        onAdResult(AdCallbackType.OnAdClose, a_Json);
    }

    // 处理广告回调结果
    private void onAdResult(AdCallbackType a_EventType, string a_Json)
    {
        // The method names of the on* callbacks are what the native side targets by name, so
        // renaming them breaks delivery.
        AdReward evt = null;
        // An empty JSON dispatches nothing but still sweeps null listeners. A null a_Json would
        // throw here.
        if (a_Json.Length > 0)
        {
            evt = JsonUtility.FromJson<AdReward>(a_Json);
            // A missing or empty uuid skips dispatch, so every listener must use a non-empty uuid.
            if (null != evt && evt.uuid.Length > 0)
            {
                // A copy is walked, so a listener that adds or removes listeners during its
                // callback shifts no index of this loop.
                IAdverListener[] current = listeners.ToArray();
                for (int i = 0; i < current.Length; i++)
                {
                    // Several listeners sharing one uuid all receive the result.
                    if (null != current[i] && current[i].uuid == evt.uuid)
                    {
                        current[i].onAdverResult(a_EventType, evt);
                    }
                }
            }
        }

        // Removes entries that are null references; destroyed Unity objects that only compare
        // equal to null through Unity's == operator are not caught by this test.
        listeners.RemoveAll((item) => { return null == item; });
    }
    //====================================
}
