// Stand-in for the game's Android activity with its ad SDKs: no device or ad network runs here.
// Each ad is shown at once and reported back to NativeBridge by name.
using System;
using com.unity3d.player;

public class GameActivity
{
    private const string BRIDGE_OBJECT_NAME = "NativeBridge";

    private int adverStrategy;
    private string gameVersion;
    private string packageName;
    private string umKey;
    private string umChannel;

    public GameActivity(int a_AdverStrategy, string a_GameVersion, string a_PackageName, string a_UMKey, string a_UMChannel)
    {
        adverStrategy = a_AdverStrategy;
        gameVersion = a_GameVersion;
        packageName = a_PackageName;
        umKey = a_UMKey;
        umChannel = a_UMChannel;
    }

    public int getAdverStratety()
    {
        return adverStrategy;
    }

    public string getGameVersion()
    {
        return gameVersion;
    }

    public string getPackageName()
    {
        return packageName;
    }

    public string getUMKey()
    {
        return umKey;
    }

    public string getUMChannel()
    {
        return umChannel;
    }

    public void showBannerAd(string a_Json)
    {
        UnityPlayer.UnitySendMessage(BRIDGE_OBJECT_NAME, "onAdShow", a_Json);
    }

    public void showInsertAd(string a_Json)
    {
        UnityPlayer.UnitySendMessage(BRIDGE_OBJECT_NAME, "onAdShow", a_Json);
    }

    public void showVideoAd(string a_Json)
    {
        UnityPlayer.UnitySendMessage(BRIDGE_OBJECT_NAME, "onVideoPlayComplete", a_Json);
    }

    /// <param name="a_Duration">1 for long, 0 for short</param>
    public void toastShow(string a_Str, int a_Duration)
    {
        Console.WriteLine("GameActivity toast ({0}): {1}", a_Duration, a_Str);
    }

    public void exitGame()
    {
        Console.WriteLine("GameActivity finish()");
    }
}
