/*
 * Tests NativeBridge by playing the engine around it. Each test sets the platform and an optional
 * GameActivity, then adds a bridge to a new GameObject named "NativeBridge". It registers
 * listeners on NativeBridge.Instance, drives ads, toasts, levels and exit, and checks which
 * callback types reach which listeners or which console lines are printed. GameObject's scene list
 * is static, so objects from earlier tests remain, and GameObject.Find returns the first one of a
 * given name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.unity3d.player;
using UnityEngine;
using Xunit;

/// <summary>
/// NativeBridge as the engine joins it. Instance is the first NativeBridge started, and both the
/// bridges and the Android side report to it, so listeners are added there.
/// </summary>
public class NativeBridgeTests
{
    /// <summary>
    /// Records each result and its reward in arrival order. With removeOnResult set, it removes
    /// itself from NativeBridge.Instance inside its own callback, which tests removal while results
    /// are being dispatched.
    /// </summary>
    private class Listener : IAdverListener
    {
        public string uuid { get; set; }
        public List<AdCallbackType> results = new List<AdCallbackType>();
        public List<AdReward> rewards = new List<AdReward>();
        public bool removeOnResult;

        public void onAdverResult(AdCallbackType a_Result, AdReward a_Reward)
        {
            results.Add(a_Result);
            rewards.Add(a_Reward);
            if (removeOnResult)
            {
                NativeBridge.Instance.removeListener(this);
            }
        }
    }

    /// <summary>
    /// The platform and activity are set before AddComponent because AddComponent invokes Awake at
    /// once. With no activity passed, currentActivity is left null.
    /// </summary>
    private static NativeBridge Start(RuntimePlatform a_Platform, GameActivity a_Activity = null)
    {
        Application.platform = a_Platform;
        UnityPlayer.currentActivity = a_Activity;
        return new GameObject("NativeBridge").AddComponent<NativeBridge>();
    }

    private static GameActivity Activity()
    {
        return new GameActivity(1, "1.2.3", "org.game.device", "KEY", "CHANNEL");
    }

    /// <summary>
    /// The default uuid is a fresh GUID, so a listener left on the shared Instance by an earlier
    /// test never matches this test's rewards. Passing a uuid lets two listeners share one.
    /// </summary>
    private static Listener Listen(string a_Uuid = null)
    {
        Listener listener = new Listener { uuid = a_Uuid ?? Guid.NewGuid().ToString() };
        NativeBridge.Instance.addListener(listener);
        return listener;
    }

    /// <summary>
    /// These field values (1, 2, 30, "succ", "fail") are the ones AssertReward checks.
    /// </summary>
    private static AdReward Reward(Listener a_Listener)
    {
        return new AdReward(a_Listener.uuid, 1, 2, 30, "succ", "fail");
    }

    /// <summary>
    /// Console.Out is put back in finally even when the action throws, so later tests still print
    /// to the real console.
    /// </summary>
    private static string Output(Action a_Action)
    {
        TextWriter console = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            a_Action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return writer.ToString();
    }

    private static object[] Values(NativeBridge a_Bridge)
    {
        return new object[] { a_Bridge.adverStrategy, a_Bridge.gameVersion, a_Bridge.UMAppId, a_Bridge.UMChannel, a_Bridge.packageName };
    }

    private static string[] Lines(string a_Output)
    {
        // Empty entries are dropped, so the newline after the last WriteLine adds no trailing "".
        // For example, "a" + NewLine + "b" + NewLine gives ["a", "b"].
        return a_Output.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    private static void AssertReward(AdReward a_Reward, string a_Uuid)
    {
        Assert.Equal(new object[] { a_Uuid, 1, 2, 30, "succ", "fail" },
            new object[] { a_Reward.uuid, a_Reward.source, a_Reward.type, a_Reward.count, a_Reward.promptSucc, a_Reward.promptFail });
    }

    [Fact]
    public void StartOffDeviceReadsBridgePC()
    {
        NativeBridge bridge = Start(RuntimePlatform.LinuxEditor);

        Assert.Equal(new object[] { 2, "0.0.0", "00000000", "Demo", "org.game.test" }, Values(bridge));
    }

    [Fact]
    public void AdsOffDeviceReachOnlyTheListenersOfTheirUuid()
    {
        NativeBridge bridge = Start(RuntimePlatform.LinuxEditor);
        Listener listener = Listen();
        Listener sameUuid = Listen(listener.uuid);
        Listener other = Listen();

        bridge.showVideoAd(Reward(listener));
        bridge.showInsertAd(Reward(listener));
        bridge.showBannerAd(Reward(listener));

        // The order follows the three calls: video, then insert, then banner. The test expects an
        // insert ad to report OnAdClick.
        AdCallbackType[] expected = { AdCallbackType.OnVideoPlayComplete, AdCallbackType.OnAdClick, AdCallbackType.OnAdShow };
        Assert.Equal(expected, listener.results);
        Assert.Equal(expected, sameUuid.results);
        Assert.All(listener.rewards, (reward) => AssertReward(reward, listener.uuid));
        Assert.Empty(other.results);
    }

    [Fact]
    public void RemoveListenerStopsDelivery()
    {
        NativeBridge bridge = Start(RuntimePlatform.LinuxEditor);
        Listener listener = Listen();

        NativeBridge.Instance.removeListener(listener);
        bridge.showVideoAd(Reward(listener));

        Assert.Empty(listener.results);

        // A listener that removes itself in its callback leaves the next one its result.
        Listener leaving = Listen();
        leaving.removeOnResult = true;
        Listener staying = Listen(leaving.uuid);
        bridge.showVideoAd(Reward(leaving));

        // Single means staying got exactly one result: its turn was neither skipped nor repeated
        // after leaving removed itself.
        Assert.Single(staying.results);
    }

    [Fact]
    public void CallbacksSentByNameGiveTheirType()
    {
        Start(RuntimePlatform.LinuxEditor);
        Listener listener = Listen();
        string json = JsonUtility.ToJson(Reward(listener));

        // Enum.GetValues returns the values sorted by value, so the results must arrive in that
        // same order.
        foreach (AdCallbackType type in Enum.GetValues<AdCallbackType>())
        {
            // onAdShow for OnAdShow, and so on.
            GameObject.Find("NativeBridge").SendMessage("o" + type.ToString().Substring(1), json);
        }

        Assert.Equal(Enum.GetValues<AdCallbackType>(), listener.results);
    }

    [Fact]
    public void EmptyJsonOrEmptyUuidDispatchesNothing()
    {
        NativeBridge bridge = Start(RuntimePlatform.LinuxEditor);
        Listener listener = Listen("");

        // Three inputs with no usable uuid: no reward at all, a reward whose uuid is "", and JSON
        // with no uuid field, which FromJson fills in as "".
        bridge.showVideoAd();
        bridge.showVideoAd(Reward(listener));
        GameObject.Find("NativeBridge").SendMessage("onAdShow", "{\"count\":1}");
        // Removing the "" listener keeps it off the shared Instance for later tests.
        NativeBridge.Instance.removeListener(listener);

        Assert.Empty(listener.results);
    }

    [Fact]
    public void ToastExitAndLevelsOffDeviceAreLogged()
    {
        NativeBridge bridge = Start(RuntimePlatform.LinuxEditor);

        string output = Output(() =>
        {
            bridge.toastShow("hello", true);
            bridge.startLevel("3");
            bridge.finishLevel("3");
            bridge.failLevel("4");
            bridge.exitGame();
        });

        // Off device, each call gives one log line; the toast prints its text and flag joined by a
        // comma.
        Assert.Equal(new[] { "hello,True", "startLevel() 3", "finishLevel() 3", "failLevel() 4", "exitGame" },
            Lines(output));
    }

    [Fact]
    public void DDOLKeepsItsGameObjectOnLoad()
    {
        // No bridge is involved. Because AddComponent runs Awake, the flag is already set when it
        // returns.
        GameObject kept = new GameObject("Kept");

        kept.AddComponent<ad.DDOL>();

        Assert.True(kept.dontDestroyOnLoad);
        Assert.False(new GameObject("Other").dontDestroyOnLoad);
    }

    [Fact]
    public void StartOnDeviceReadsTheActivity()
    {
        NativeBridge bridge = Start(RuntimePlatform.Android, Activity());

        // Values lists adverStrategy, gameVersion, UMAppId, UMChannel, packageName. "KEY" in third
        // place shows that UMAppId comes from getUMKey.
        Assert.Equal(new object[] { 1, "1.2.3", "KEY", "CHANNEL", "org.game.device" }, Values(bridge));
    }

    [Fact]
    public void VideoAdOnDeviceComesBackThroughUnitySendMessage()
    {
        NativeBridge bridge = Start(RuntimePlatform.Android, Activity());
        Listener listener = Listen();

        // The result travels through GameActivity.showVideoAd, then UnitySendMessage with
        // "onVideoPlayComplete", then the first GameObject named NativeBridge, then SendMessage to
        // its components.
        bridge.showVideoAd(Reward(listener));

        Assert.Equal(new[] { AdCallbackType.OnVideoPlayComplete }, listener.results);
        AssertReward(listener.rewards[0], listener.uuid);
    }

    [Fact]
    public void WithNoActivityTheGettersDefaultAndEveryAdFails()
    {
        // Android with a null activity: the test expects default values and OnAdFailed for each
        // ad, with the reward still passed back.
        NativeBridge bridge = Start(RuntimePlatform.Android);
        Listener listener = Listen();

        bridge.showVideoAd(Reward(listener));
        bridge.showInsertAd(Reward(listener));
        bridge.showBannerAd(Reward(listener));

        Assert.Equal(new object[] { 0, "0.0.0", "000000000", "DEMO", "org.game.example" }, Values(bridge));
        Assert.Equal(new[] { AdCallbackType.OnAdFailed, AdCallbackType.OnAdFailed, AdCallbackType.OnAdFailed }, listener.results);
        Assert.All(listener.rewards, (reward) => AssertReward(reward, listener.uuid));
    }

    [Fact]
    public void ToastExitAndLevelsOnDeviceReachTheActivityAndUmeng()
    {
        NativeBridge bridge = Start(RuntimePlatform.Android, Activity());

        string output = Output(() =>
        {
            bridge.toastShow("long", true);
            // With no duration given the activity prints 0; true printed 1 on the line before.
            bridge.toastShow("short");
            bridge.startLevel("3");
            bridge.finishLevel("3");
            bridge.failLevel("4");
            bridge.exitGame();
        });

        Assert.Equal(new[] { "GameActivity toast (1): long", "GameActivity toast (0): short", "UMGameAgent startLevel: 3",
            "UMGameAgent finishLevel: 3", "UMGameAgent failLevel: 4", "GameActivity finish()" }, Lines(output));
    }
}
