using UnityEngine;

/// <summary>
/// 广告奖励类
/// </summary>
[System.Serializable]
public class AdReward
{
    /// <summary> uuid </summary>
    public string uuid;
    /// <summary> 领取奖励的方式 </summary>
    public int source;
    /// <summary> 领取类型 </summary>
    public int type;
    /// <summary> 领取数量 </summary>
    public int count;
    /// <summary> 成功提示语 </summary>
    public string promptSucc;
    /// <summary> 失败提示语 </summary>
    public string promptFail;

    /// <summary>
    /// JsonUtility serializes the public fields; the reward's uuid is what onAdResult matches
    /// against listener uuids, so it must equal the uuid of the listener that should receive the
    /// result.
    /// </summary>
    public AdReward(string a_uuid, int a_Source, int a_Type, int a_Count, string a_Succ, string a_Fail)
    {
        uuid = a_uuid;
        source = a_Source;
        count = a_Count;
        type = a_Type;
        promptSucc = a_Succ;
        promptFail = a_Fail;
    }
}
