/*
 * Wraps the Unity Ads Advertisement API for an interstitial and a rewarded video.
 * InitializeUnityAds starts the SDK only when the platform supports it and it is not running yet.
 * The rewarded video is shown with a result callback, and only a Finished result reports a reward
 * to the EasyMonetizer component.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using BrireLio.EasyMonetizer;

public class EM_UnityAds : MonoBehaviour {

	private string unityAds_ID;
	private string unityAds_ZoneID;
	private bool testMode;
	private bool adAvailability;


	public void InitializeUnityAds (string Ad_ID, bool testmode) {
		unityAds_ID = Ad_ID;
		testMode = testmode;
		if (Advertisement.isSupported && !Advertisement.isInitialized) {
			Advertisement.Initialize (unityAds_ID, testMode);
		}
	}
		
	/// <summary>
	/// The default placement is shown with no result callback, so this path never reports a reward.
	/// </summary>
	public bool ShowUnityInterstitial()
	{
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			return true;
		} else
			return false;
	}

	public bool ShowUnityRewardedVideo()
	{
		// An empty zone ID is passed on as null, the same as no ID.
		if (string.IsNullOrEmpty (unityAds_ZoneID))
			unityAds_ZoneID = null;
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		if (Advertisement.IsReady (unityAds_ZoneID)) 
		{
		Advertisement.Show (unityAds_ZoneID, options);
			return true;
		} else
			return false;
	}

	public bool CheckUnityAdAvailability (AdNetworkSequence.AdvertType network) {
		switch (network) {
		case BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType.UNITYINTERSTITIAL:
			adAvailability = Advertisement.IsReady ();
			break;
		case BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType.UNITYREWARDEDVIDEO:
			adAvailability = Advertisement.IsReady (unityAds_ZoneID);
			break;
		}
		return adAvailability;
	}

		
	/// <summary>
	/// Skipped and Failed are only logged, so EasyMonetizer is told "UnityAds" only when the video
	/// plays to the end.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			gameObject.GetComponent<BrireLio.EasyMonetizer.EasyMonetizer>().RewardedVideoCompleteCallBack("UnityAds");
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			break;
		}
	}
}
