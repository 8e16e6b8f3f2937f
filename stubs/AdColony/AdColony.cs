// Stand-in for the AdColony SDK: one interstitial, ready once requested; showing it logs one line
// and clears it.
using UnityEngine;

public static class AdColony
{
    private static string zone;
    private static bool ready;

    // Nothing to set up: every zone serves an ad when asked.
    public static void Configure(string appId, string zoneId)
    {
    }

    public static void RequestInterstitial(string zoneId)
    {
        zone = zoneId;
        ready = true;
    }

    public static bool IsInterstitialReady()
    {
        return ready;
    }

    public static void ShowInterstitial()
    {
        Debug.Log("AdColony: interstitial shown (" + zone + ")");
        ready = false;
    }
}
