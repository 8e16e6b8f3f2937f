using BrireLio.EasyMonetizer;
using BrireLio.GameDevKit;
using ScreenFaderComponents.Enumerators;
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
        Assert.Contains("Failed to load primary network", fallback);
        Assert.Contains("Chartboost: interstitial shown", fallback);
        Assert.Contains("AppLovin: interstitial shown", Play.Output(() => ads.ShowAdvertisement(3)));
        Assert.True(ads.IsAdvertAvaible(0));
        Assert.False(ads.IsAdvertAvaible(1));
        Assert.True(ads.GetComponent<EM_AdColony>().ShowAdColonyInterstitial());
        Assert.True(ads.IsAdvertAvaible(2));
        Assert.Contains("AdMob: banner shown", Play.Output(() =>
        {
            ads.HideBannerAd();
            ads.ShowBannerAd();
        }));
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
            for (int sequence = 4; sequence <= 7; sequence++)
            {
                EasyMonetizer.Instance.ShowAdvertisement(sequence);
                Assert.Equal(sequence - 3, completed);
            }
        }
        finally
        {
            EasyMonetizer.OnRewardedVideoCompleted -= count;
        }
    }

    [Fact]
    public void ProgressIsSavedLoadedAndDeleted()
    {
        Play.Start();
        SaveData.Instance = new SaveData { Level = 4, RemoveAds = true };
        SaveLoad.SaveProgress();
        SaveData.Instance = new SaveData();
        SaveLoad.LoadProgress();
        Assert.Equal(4, SaveData.Instance.Level);
        Assert.True(SaveData.Instance.RemoveAds);
        SaveLoad.DeleteProgress();
        SaveData.Instance = new SaveData();
        SaveLoad.LoadProgress();
        Assert.Equal(1, SaveData.Instance.Level);
    }

    [Fact]
    public void FaderRunsItsStepsInOrder()
    {
        Play.Open(Scenes.MainMenu);
        Fader fader = Fader.Instance.FadeIn(0.5f).Pause(0.5f).LoadLevel("LevelSelection").FadeOut(0.5f);
        Host.Run(0.25f);
        Assert.Equal(FadeState.In, fader.State);
        Assert.Equal(0.5f, fader.Alpha, 1);
        Host.Run(0.5f);
        Assert.Equal(FadeState.InEnd, fader.State);
        Assert.Equal("MainMenu", Host.CurrentScene);
        Host.Run(0.5f);
        Assert.Equal("LevelSelection", Host.CurrentScene);
        Assert.Equal(FadeState.Out, fader.State);
        Host.Run(0.5f);
        Assert.Equal(FadeState.OutEnd, fader.State);
        Assert.Equal(0, fader.Alpha);
    }
}
