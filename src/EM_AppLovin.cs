/*
 * Wraps the static AppLovin SDK for interstitial and rewarded interstitial ads. InitializeAppLovin
 * sets the key, starts the SDK, registers this GameObject as the event receiver and preloads both
 * ad kinds. Each Show method requests the next ad whether or not one played, and returns true only
 * when one was shown.
 */
using UnityEngine;
using System;
using BrireLio.EasyMonetizer;

public class EM_AppLovin : MonoBehaviour {

	private string ApplovinSDKKey;
	private bool adAvailability;

	public void InitializeAppLovin (string SDK_Key) {
		ApplovinSDKKey = SDK_Key;
		AppLovin.SetSdkKey (ApplovinSDKKey);
		AppLovin.InitializeSdk ();
		// The receiver is named by the GameObject's name; SDK events reach
		// onAppLovinEventReceived.
		AppLovin.SetUnityAdListener (gameObject.name);
		AppLovin.PreloadInterstitial ();
		AppLovin.LoadRewardedInterstitial ();
	}

	public bool CheckAppLovinAdAvailability (BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType network) {
		switch (network) {
		case BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType.APPLOVININTERSTITIAL:
			adAvailability = AppLovin.HasPreloadedInterstitial ();
			break;
		case BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType.APPLOVINREWARDEDINTERSTITIAL:
			adAvailability = AppLovin.IsIncentInterstitialReady ();
			break;
		}
		return adAvailability;
	}

	public bool ShowApplovinInterstitial()
	{
		if (AppLovin.HasPreloadedInterstitial ()) {
			AppLovin.ShowInterstitial ();
			AppLovin.PreloadInterstitial ();
			return true;
		} else {
			AppLovin.PreloadInterstitial ();
			return false;
		}
	}

	public bool ShowApplovinRewardedInterstitial()
	{
		if (AppLovin.IsIncentInterstitialReady ()) {
			AppLovin.ShowRewardedInterstitial ();
			AppLovin.LoadRewardedInterstitial ();
			return true;
		} else {
			AppLovin.LoadRewardedInterstitial ();
			return false;
		}
	}

	/// <summary>
	/// Only an event string containing REWARDAPPROVEDINFO reports a reward to EasyMonetizer; all
	/// other events are ignored.
	/// </summary>
	void onAppLovinEventReceived(string ev) 
	{
		if (ev.Contains("REWARDAPPROVEDINFO"))
		{
			gameObject.GetComponent<BrireLio.EasyMonetizer.EasyMonetizer>().RewardedVideoCompleteCallBack("AppLovin");
		}
	}
}
