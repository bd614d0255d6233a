// Stand-in for the game's ad layer (AD_tools2) over the ad networks, and the ad SDK's zone-type enum
// (ADCVideoZoneType). No ad network is rebuilt: it prints what it would show. No rewarded video is
// ever ready unless a test makes one ready, and no reward comes from here: a test calls the game's
// own reward handler.
using UnityEngine;

public enum ADCVideoZoneType { None, Interstitial, Rewarded }

public class AD_tools2 : MonoBehaviour
{
    public static bool canShowBanner = true;
    public static string aktivan_deo_igre = string.Empty;
    public static bool reklamaUToku;

    // What the stand-in shows, for the host to read.
    public static bool bannerShown;
    public static string lastInterstitial;
    public static bool videoReady;
    public static int rewardedVideoRequests;

    public static void ShowBanner()
    {
        if (!canShowBanner) return;
        bannerShown = true;
        System.Console.WriteLine("[ads] banner shown");
    }

    public static void HideBanner()
    {
        bannerShown = false;
        System.Console.WriteLine("[ads] banner hidden");
    }

    public static void showInterstitial(string location)
    {
        lastInterstitial = location;
        System.Console.WriteLine("[ads] interstitial " + location);
    }

    public static bool DaLiImaVideo() => videoReady;

    public void PrikaziRewardVideo()
    {
        rewardedVideoRequests++;
        System.Console.WriteLine("[ads] rewarded video requested");
    }

    internal static void ResetStandIn()
    {
        canShowBanner = true;
        aktivan_deo_igre = string.Empty;
        reklamaUToku = bannerShown = videoReady = false;
        lastInterstitial = null;
        rewardedVideoRequests = 0;
    }
}
