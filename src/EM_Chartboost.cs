/*
 * Wraps the static Chartboost SDK for interstitials, More Apps pages and rewarded videos, all at
 * CBLocation.Default. InitializeChartboost attaches the SDK event handlers, creates the SDK with
 * the app ID and signature, and caches one ad of each kind. The Show methods play a cached ad and
 * return true, or request a cache and return false. After a failed load, a dismiss or a close, the
 * handlers cache the same kind again so the next Show call can find an ad. A completed rewarded
 * video is reported to the EasyMonetizer component on the same GameObject.
 */
using UnityEngine;
using ChartboostSDK;
using BrireLio.EasyMonetizer;

public class EM_Chartboost : MonoBehaviour {

	private string AppID;
	private string Signature;
	private bool adAvailability;

	public void InitializeChartboost (string appID, string signature) {
		AppID = appID;
		Signature = signature;
		// Handlers are attached before the SDK is created and asked to cache, so they are in place
		// for the first load results.
		SetupDelegates ();
		Chartboost.CreateWithAppId (AppID, Signature);
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.cacheMoreApps (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
	}

	public bool ShowChartboostInterstitial()
	{
		// Showing does not re-cache here; the dismiss and close handlers request the next
		// interstitial.
		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
			return true;
		} else {
			Chartboost.cacheInterstitial (CBLocation.Default);
			return false;
		}
	}

	public bool ShowChartboostMoreApps()
	{
		if (Chartboost.hasMoreApps (CBLocation.Default)) {
			Chartboost.showMoreApps (CBLocation.Default);
			return true;
		} else {
			Chartboost.cacheMoreApps (CBLocation.Default);
			return false;
		}
	}

	public bool ShowChartboostRewardedVideo()
	{
		if (Chartboost.hasRewardedVideo (CBLocation.Default)) {
			Chartboost.showRewardedVideo (CBLocation.Default);
			return true;
		} else {
			Chartboost.cacheRewardedVideo (CBLocation.Default);
			return false;
		}
	}

	/// <summary>
	/// Answers from the SDK cache for the three Chartboost types, without loading anything.
	/// </summary>
	public bool CheckChartboostAdAvailability (AdNetworkSequence.AdvertType network) {
		switch (network) {
		case AdNetworkSequence.AdvertType.CHARTBOOSTINTERSTITIAL:
			adAvailability = Chartboost.hasInterstitial (CBLocation.Default);
			break;
		case AdNetworkSequence.AdvertType.CHARTBOOSTMOREAPPS:
			adAvailability = Chartboost.hasMoreApps (CBLocation.Default);
			break;
		case AdNetworkSequence.AdvertType.CHARTBOOSTREWARDEDVIDEO:
			adAvailability = Chartboost.hasRewardedVideo (CBLocation.Default);
			break;
		}
		return adAvailability;
	}


	/// <summary>
	/// The SDK events are static, so each call adds one more subscription; running
	/// InitializeChartboost twice would make every handler run twice per event.
	/// </summary>
	void SetupDelegates() {
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;

		Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps += didDismissMoreApps;
		Chartboost.didCloseMoreApps += didCloseMoreApps;

		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}

	/// <summary>
	/// A failed load asks for another cache at once, so availability can come back without a Show
	/// call.
	/// </summary>
	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	/// <summary>
	/// Dismiss and close each request a new cache.
	/// </summary>
	void didDismissInterstitial(CBLocation location) {
		Debug.Log("didDismissInterstitial: " + location);
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	void didCloseInterstitial(CBLocation location) {
		Debug.Log("didCloseInterstitial: " + location);
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	void didClickInterstitial(CBLocation location) {
		Debug.Log("didClickInterstitial: " + location);
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	/// <summary>
	/// The More Apps handlers follow the same failure, dismiss and close pattern as the
	/// interstitial ones.
	/// </summary>
	void didFailToLoadMoreApps(CBLocation location, CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location));
		Chartboost.cacheMoreApps (CBLocation.Default);
	}

	void didDismissMoreApps(CBLocation location) {
		Debug.Log(string.Format("didDismissMoreApps at location: {0}", location));
		Chartboost.cacheMoreApps (CBLocation.Default);
	}

	void didCloseMoreApps(CBLocation location) {
		Debug.Log(string.Format("didCloseMoreApps at location: {0}", location));
		Chartboost.cacheMoreApps(CBLocation.Default);
	}

	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
		Chartboost.cacheRewardedVideo (CBLocation.Default);
	}

	void didDismissRewardedVideo(CBLocation location) {
		Debug.Log("didDismissRewardedVideo: " + location);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
	}

	void didCloseRewardedVideo(CBLocation location) {
		Debug.Log("didCloseRewardedVideo: " + location);
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}

	/// <summary>
	/// EasyMonetizer is told the reward came from "Chartboost"; the reward amount is only logged,
	/// and another video is cached afterward.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward) {
		gameObject.GetComponent<BrireLio.EasyMonetizer.EasyMonetizer>().RewardedVideoCompleteCallBack("Chartboost");
		Debug.Log(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
		Chartboost.cacheRewardedVideo(CBLocation.Default);
	}
}
