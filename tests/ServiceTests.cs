using BrireLio.EasyMonetizer;
using BrireLio.GameDevKit;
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
}
