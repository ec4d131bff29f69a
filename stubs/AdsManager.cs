// Stand-in for the ad networks behind the banner, interstitial and native ads, not those networks:
// it keeps which ads are showing and every call it was asked, and prints each call.
using System.Collections.Generic;
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public readonly List<string> calls = new List<string>();
    public bool banner, nativeAd;

    void Asked(string call)
    {
        calls.Add(call);
        Debug.Log("ads: " + call);
    }

    public void ShowBanner()
    {
        banner = true;
        Asked("ShowBanner");
    }

    public void HideBanner()
    {
        banner = false;
        Asked("HideBanner");
    }

    public void ShowInterstitial() => Asked("ShowInterstitial");

    public void QuitApplovinHeyzappUnity() => Asked("QuitApplovinHeyzappUnity");

    public void showNativeAds()
    {
        nativeAd = true;
        Asked("showNativeAds");
    }

    public void hideNativeAd()
    {
        nativeAd = false;
        Asked("hideNativeAd");
    }
}
