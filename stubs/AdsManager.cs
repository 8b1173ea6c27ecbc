// Stand-in for the game's ad service (AdsManager), which is not rebuilt: each method prints which
// ad was asked for and shows nothing; there is no network.
using System;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void ShowInterstitial() { Ask("ShowInterstitial"); }
    public void ShowHeyzapAdmobUnityStartapp() { Ask("ShowHeyzapAdmobUnityStartapp"); }
    public void ShowHeyzapAdmobUnityApplovin() { Ask("ShowHeyzapAdmobUnityApplovin"); }
    public void DestroyNativeSmallTopLeft() { Ask("DestroyNativeSmallTopLeft"); }
    public void DestroyNativeSmallTopRight() { Ask("DestroyNativeSmallTopRight"); }
    public void ShownativeaddLargeTopLeft() { Ask("ShownativeaddLargeTopLeft"); }
    public void ShownativeaddsmallBottomLeft() { Ask("ShownativeaddsmallBottomLeft"); }

    void Ask(string ad)
    {
        Console.WriteLine("ad: " + ad);
    }
}
