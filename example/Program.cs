using System;
using com.unity3d.player;
using UnityEngine;

/// <summary>
/// A game's listener: prints each ad result with its reward.
/// </summary>
public class GameListener : IAdverListener
{
    public string uuid { get; set; }

    public void onAdverResult(AdCallbackType a_Result, AdReward a_Reward)
    {
        Console.WriteLine("{0}: {1} {2}", uuid, a_Result, JsonUtility.ToJson(a_Reward));
    }
}

/// <summary>
/// Does the engine's part: makes the GameObject that holds NativeBridge, then plays a game's calls.
/// With the argument "android" it plays the Android player, which starts the game's activity first.
/// </summary>
public static class Program
{
    public static void Main(string[] a_Args)
    {
        if (a_Args.Length > 0 && "android" == a_Args[0])
        {
            Application.platform = RuntimePlatform.Android;
            UnityPlayer.currentActivity = new GameActivity(1, "1.4.2", "org.game.demo", "5e8c1f0a2b", "GooglePlay");
        }
        GameObject bridgeObject = new GameObject("NativeBridge");
        bridgeObject.AddComponent<ad.DDOL>();
        NativeBridge bridge = bridgeObject.AddComponent<NativeBridge>();
        Console.WriteLine("adverStrategy={0} gameVersion={1} UMAppId={2} UMChannel={3} packageName={4}",
            bridge.adverStrategy, bridge.gameVersion, bridge.UMAppId, bridge.UMChannel, bridge.packageName);

        GameListener listener = new GameListener { uuid = "chest-of-level-3" };
        bridge.addListener(listener);
        bridge.showVideoAd(new AdReward(listener.uuid, 1, 2, 100, "100 coins!", "No coins this time"));
        bridge.showInsertAd();
        bridge.showBannerAd(new AdReward(listener.uuid, 2, 1, 5, "5 gems!", "No gems this time"));
        bridge.toastShow("Level 3 unlocked", true);
        bridge.startLevel("3");
        bridge.finishLevel("3");
        bridge.failLevel("4");
        bridge.exitGame();
    }
}
