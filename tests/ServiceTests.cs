/*
 * Checks EasyMonetizer's ad sequences by the console lines each network writes: which network
 * shows an interstitial, a banner or a rewarded video for each sequence index, the fall from a
 * primary network that fails to a secondary one, the availability flags, and the rewarded-video
 * completion event. One test replaces the static Instance through reflection to build a fresh
 * EasyMonetizer. Its finally block restores that instance and the network switches, because later
 * tests share the same static world.
 */
using System.Reflection;
using BrireLio.EasyMonetizer;
using BrireLio.GameDevKit;
using UnityEngine;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void AdSequencesShowThePrimaryOrFallToTheSecondary()
    {
        Play.Open(Scenes.MainMenu);
        EasyMonetizer ads = EasyMonetizer.Instance;
        Assert.Contains("AdMob: interstitial shown", Play.Output(() => ads.ShowAdvertisement(0)));
        string fallback = Play.Output(() => ads.ShowAdvertisement(1));
        // Sequence 1's primary network fails to load, and Chartboost fills in.
        Assert.Contains("Failed to load primary network", fallback);
        Assert.Contains("Chartboost: interstitial shown", fallback);
        Assert.Contains("AppLovin: interstitial shown", Play.Output(() => ads.ShowAdvertisement(3)));
        Assert.True(ads.IsAdvertAvailable(0));
        Assert.False(ads.IsAdvertAvailable(1));
        Assert.True(ads.GetComponent<EM_AdColony>().ShowAdColonyInterstitial());
        // Checked after AdColony has shown an interstitial directly.
        Assert.True(ads.IsAdvertAvailable(2));
        Assert.Contains("AdMob: banner shown", Play.Output(() =>
        {
            ads.HideBannerAd();
            ads.ShowBannerAd();
        }));
    }

    /// <summary>
    /// A fresh EasyMonetizer on an object that already carries AdColony's adapter, as a scene may
    /// hold it. AdMob, AppLovin and Chartboost are off for it: their SDKs would keep its handlers.
    /// </summary>
    [Fact]
    public void ANetworkAlreadyOnTheObjectIsInitializedAndShown()
    {
        Play.Open(Scenes.MainMenu);
        PropertyInfo instance = typeof(EasyMonetizer).GetProperty("Instance");
        EasyMonetizer game = EasyMonetizer.Instance;
        var scene = new GameObject("SceneAds");
        scene.AddComponent<EM_AdColony>();
        EMSettings.enableAdmob(false);
        EMSettings.enableApplovin(false);
        EMSettings.enableChartboost(false);
        // Clears the static Instance through reflection before the new component is added. The
        // finally block puts the game's instance back.
        instance.SetValue(null, null);
        try
        {
            EasyMonetizer ads = scene.AddComponent<EasyMonetizer>();
            Assert.Contains("AdColony: interstitial shown", Play.Output(() => ads.ShowAdvertisement(2)));
        }
        finally
        {
            instance.SetValue(null, game);
            Object.DestroyImmediate(scene);
            EMSettings.enableAdmob(true);
            EMSettings.enableApplovin(true);
            EMSettings.enableChartboost(true);
        }
    }

    [Fact]
    public void EveryNetworksRewardedVideoRaisesTheCompletionEvent()
    {
        Play.Open(Scenes.MainMenu);
        int completed = 0;
        EasyMonetizer.OnRewardedVideoComplete count = () => completed++;
        EasyMonetizer.OnRewardedVideoCompleted += count;
        try
        {
            // Sequences 4 to 7 use one network each, so the count after each one is sequence - 3,
            // from 1 up to 4.
            for (int sequence = 4; sequence <= 7; sequence++)
            {
                EasyMonetizer.Instance.ShowAdvertisement(sequence);
                Assert.Equal(sequence - 3, completed);
            }
        }
        finally
        {
            // Removed so the counter does not stay on the static event after the test.
            EasyMonetizer.OnRewardedVideoCompleted -= count;
        }
    }
}
