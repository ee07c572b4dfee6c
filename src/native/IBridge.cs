namespace native
{
    /// <summary>
    /// Platform calls that NativeBridge forwards to. The ad methods take the AdReward JSON, or an
    /// empty string when no reward is attached, and results come back through NativeBridge's on*
    /// callbacks.
    /// </summary>
    public interface IBridge
    {
        //=============== 广告相关方法 ===============
        void showInsertAd(string a_Json);
        /// <summary>
        /// Implementations must eventually report through a NativeBridge callback carrying the same
        /// JSON, or the listener never hears back.
        /// </summary>
        void showBannerAd(string a_Json);
        void showVideoAd(string a_Json);
        //=============================================

        //================= 常用方法 =================
        /// <summary>
        /// 无按钮提示
        /// </summary>
        /// <param name="a_Str">提示文字</param>
        /// <param name="a_IsLongTime">是否长时间显示</param>
        void toastShow(string a_Str, bool a_IsLongTime = false);
        /// <summary>
        /// 获取广告策略
        /// </summary>
        /// <returns>0 激进策略， 1 保守策略， 2 正常策略</returns>
        int getAderStrategy();
        /// <summary>
        /// 获取游戏版本号
        /// </summary>
        /// <returns></returns>
        string getGameVersion();
        /// <summary>
        /// 获取友盟AppId
        /// </summary>
        /// <returns></returns>
        string getUMKey();
        /// <summary>
        /// 获取友盟渠道号
        /// </summary>
        /// <returns></returns>
        string getUMChannel();
        /// <summary>
        /// 获取游戏包名
        /// </summary>
        /// <returns></returns>
        string getPackageName();
        /// <summary>
        /// 退出游戏
        /// </summary>
        void exitGame();
        //=============================================

        //=========== 使用友盟统计相关方法 ===========
        /// <summary>
        /// 开始一个关卡
        /// </summary>
        void startLevel(string a_Level);
        /// <summary>
        /// 结束一个关卡
        /// </summary>
        void finishLevel(string a_Level);
        /// <summary>
        /// 关卡失败
        /// </summary>
        /// <param name="a_Level"></param>
        void failLevel(string a_Level);
        //============================================
    }
}
