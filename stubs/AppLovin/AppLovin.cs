// Stand-in for the AppLovin SDK: ads are ready once preloaded; showing one logs a line and clears
// it, and a rewarded one sends "REWARDAPPROVEDINFO" to the registered listener object.
using UnityEngine;

public static class AppLovin
{
    private static string listener;
    private static bool interstitial;
    private static bool rewardedInterstitial;

    public static void SetSdkKey(string sdkKey)
    {
    }

    public static void InitializeSdk()
    {
    }

    // Events go by SendMessage to onAppLovinEventReceived on the GameObject of this name.
    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static void PreloadInterstitial()
    {
        interstitial = true;
    }

    public static bool HasPreloadedInterstitial()
    {
        return interstitial;
    }

    public static void ShowInterstitial()
    {
        Debug.Log("AppLovin: interstitial shown");
        interstitial = false;
    }

    public static void LoadRewardedInterstitial()
    {
        rewardedInterstitial = true;
    }

    public static bool IsIncentInterstitialReady()
    {
        return rewardedInterstitial;
    }

    public static void ShowRewardedInterstitial()
    {
        Debug.Log("AppLovin: rewarded interstitial shown");
        rewardedInterstitial = false;
        GameObject target = GameObject.Find(listener);
        if (target != null)
        {
            target.SendMessage("onAppLovinEventReceived", "REWARDAPPROVEDINFO");
        }
    }
}
