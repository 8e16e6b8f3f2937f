/*
 * Wraps the Google Mobile Ads plugin for a banner, an interstitial and a reward-based video.
 * InitializeAdMob must run first: it turns the integer size and position into banner settings,
 * stores the three unit IDs and requests all three ads, and the later methods use the objects it
 * creates. The banner loads hidden and is shown or hidden on demand. A closed or unready
 * interstitial is replaced by a new one. A granted reward is passed to the EasyMonetizer component
 * on the same GameObject and the next video is loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class EM_AdMob : MonoBehaviour {

	private BannerView bannerView;
	private InterstitialAd interstitial;
	/// <summary>
	/// Holds the shared RewardBasedVideoAd.Instance, so every reload works on the same object.
	/// </summary>
	private RewardBasedVideoAd rewardBasedVideo;	
	private bool TestMode;
	private string BannerAdUnit;
	private string InterstitialAdUnit;
	private string RewardedInterstitialAdUnit;
	private string BannerSize;
	private AdPosition BannerPosition;
	/// <summary>
	/// In test mode this becomes the device's unique identifier; banner and interstitial requests
	/// register it as a test device.
	/// </summary>
	private string Device_ID = "YOUR_TEST_DEVICE_ID";
	/// <summary>
	/// Set once the reward handler is attached, because RequestRewardBasedVideo runs again after
	/// every reward and a second subscription on the shared instance would report each reward
	/// twice.
	/// </summary>
	private bool rewardBasedEventHandlersSet = false;
	private bool adAvailability;

	/// <summary>
	/// Banner values and the test device ID are set before the requests because RequestBanner reads
	/// BannerSize, BannerPosition and Device_ID; for example bannersize 4 and bannerposition 1 give
	/// a SmartBanner at the bottom.
	/// </summary>
	public void InitializeAdMob (string BannerID, string InterstitialID, string RewardedInterstitialID, int bannersize, int bannerposition, bool testmode) {
		SetBannerValues (bannersize, bannerposition);
		this.TestMode = testmode;
		if (TestMode) {
			TestDeviceInfo ();
		}
		this.BannerAdUnit = BannerID;
		this.InterstitialAdUnit = InterstitialID;
		this.RewardedInterstitialAdUnit = RewardedInterstitialID;
		RequestBanner ();
		RequestInterstitial ();
		RequestRewardBasedVideo ();
	}

	void TestDeviceInfo() {
		Device_ID = SystemInfo.deviceUniqueIdentifier;
	}

	/// <summary>
	/// Maps positions 0 to 6 and sizes 0 to 4 onto the plugin's values; an index outside these
	/// ranges leaves that field as it was.
	/// </summary>
	void SetBannerValues (int size, int position) {
		switch (position) {
		case 0:
			BannerPosition = AdPosition.Top;
			break;
		case 1:
			BannerPosition = AdPosition.Bottom;
			break;
		case 2:
			BannerPosition = AdPosition.TopLeft;
			break;
		case 3:
			BannerPosition = AdPosition.TopRight;
			break;
		case 4:
			BannerPosition = AdPosition.BottomLeft;
			break;
		case 5:
			BannerPosition = AdPosition.BottomRight;
			break;
		case 6:
			BannerPosition = AdPosition.Center;
			break;
		}

		switch (size) {
		case 0:
			BannerSize = "Banner";
			break;
		case 1:
			BannerSize = "MediumRectangle";
			break;
		case 2:
			BannerSize = "IABBanner";
			break;
		case 3:
			BannerSize = "Leaderboard";
			break;
		case 4:
			BannerSize = "SmartBanner";
			break;
		}
	}

	/// <summary>
	/// Builds the view for the stored size name, loads it with the simulator and Device_ID as test
	/// devices, then hides it so nothing appears until ShowBanner.
	/// </summary>
	void RequestBanner() {
		switch (BannerSize) {
		case "Banner":
			this.bannerView = new BannerView (BannerAdUnit, AdSize.Banner, BannerPosition);
			break;
		case "MediumRectangle":
			this.bannerView = new BannerView (BannerAdUnit,  AdSize.MediumRectangle, BannerPosition);
			break;
		case "IABBanner":
			this.bannerView = new BannerView (BannerAdUnit, AdSize.IABBanner, BannerPosition);
			break;
		case "Leaderboard":
			this.bannerView = new BannerView (BannerAdUnit, AdSize.Leaderboard, BannerPosition);
			break;
		case "SmartBanner":
			this.bannerView = new BannerView (BannerAdUnit, AdSize.SmartBanner, BannerPosition);
			break;
		} AdRequest request = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice(Device_ID)                     
			.Build();

		this.bannerView.LoadAd (request);
		this.bannerView.Hide ();
	}

	/// <summary>
	/// Only the two AdMob full-screen types are checked here; the banner has no availability check.
	/// </summary>
	public bool CheckAdmobAdAvailability (BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType network) {
		switch (network) {
		case BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType.ADMOBINTERSTITIAL:
			adAvailability = this.interstitial.IsLoaded ();
			break;
		case BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType.ADMOBREWARDEDINTERSTITIAL:
			adAvailability = this.rewardBasedVideo.IsLoaded ();
			break;
		}
		return adAvailability;
	}

	/// <summary>
	/// A new InterstitialAd is built on each call, and the close handler is attached to that new
	/// object.
	/// </summary>
	void RequestInterstitial()
	{
		this.interstitial = new InterstitialAd (InterstitialAdUnit);

		AdRequest request = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice(Device_ID)                    
			.Build();
		this.interstitial.OnAdClosed += HandleInterstitialClosed;

		this.interstitial.LoadAd (request);
	}

	void RequestRewardBasedVideo()
	{
		this.rewardBasedVideo = RewardBasedVideoAd.Instance;

		// Unlike the banner and interstitial requests, this request registers no test devices.
		AdRequest request = new AdRequest.Builder().Build();

		if (!rewardBasedEventHandlersSet) {
			this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
			rewardBasedEventHandlersSet = true;
		}

		this.rewardBasedVideo.LoadAd (request, RewardedInterstitialAdUnit);
	}

	public void ShowBanner() {
		if (bannerView == null) {
			RequestBanner ();
		}
		this.bannerView.Show ();
	}

	/// <summary>
	/// With no banner yet, one is requested, and RequestBanner leaves it hidden.
	/// </summary>
	public void HideBanner() {
		if (bannerView != null) {
			this.bannerView.Hide ();
		} else {
			RequestBanner ();
		}
	}

	/// <summary>
	/// The destroyed view is replaced at once by a new hidden banner, so later ShowBanner and
	/// HideBanner calls have a live view.
	/// </summary>
	public void DestroyBanner() {
		if (bannerView != null)
		{
			this.bannerView.Destroy ();
			RequestBanner ();
		}
	}

	/// <summary>
	/// Returns whether an ad was shown; when none is loaded the object is destroyed and a new one
	/// requested, and false is returned.
	/// </summary>
	public bool ShowAdMobInterstitial() {
		if (this.interstitial.IsLoaded ()) {
			this.interstitial.Show ();
			return true;
		} else {
			this.interstitial.Destroy ();
			RequestInterstitial ();
			return false;
		}
	}

	/// <summary>
	/// The shared reward-based instance is never destroyed, only asked to load again when no video
	/// is ready.
	/// </summary>
	public bool ShowAdMobRewardedInterstitial() {
		if (this.rewardBasedVideo.IsLoaded ()) {
			this.rewardBasedVideo.Show ();
			return true;
		} else {
			RequestRewardBasedVideo ();
			return false;
		}
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		this.interstitial.Destroy ();
		RequestInterstitial ();
	}

	/// <summary>
	/// Logs the reward type and amount, tells EasyMonetizer the reward came from "AdMob", then
	/// loads the next video.
	/// </summary>
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		MonoBehaviour.print("User rewarded with: " + amount.ToString() + " " + type);
		gameObject.GetComponent<BrireLio.EasyMonetizer.EasyMonetizer>().RewardedVideoCompleteCallBack("AdMob");
		this.RequestRewardBasedVideo ();
	}
}
