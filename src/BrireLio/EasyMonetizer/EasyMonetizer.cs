/*
 * Runs the ad networks at runtime as one persistent component. On Awake it keeps only the first
 * instance, reads test mode and the platform's ID set from EMSettings, then adds and initialises a
 * component for each enabled network on the same GameObject. Callers show or check ads by an index
 * into the EMSettings ad sequences: the primary network is tried first, and when showing, the
 * secondary is tried if the primary reports failure. Banner calls go straight to AdMob, and
 * rewarded-video completion is passed to subscribers through a static event.
 */
using UnityEngine;

namespace BrireLio.EasyMonetizer
{
	public class EasyMonetizer : MonoBehaviour
	{
		/// <summary>
		/// Copied from EMSettings once, in CacheNetworkIDs; later changes to the setting do not
		/// reach the networks that are already initialised.
		/// </summary>
		private bool testMode;
		
		//Admob
		private string AdMobBannerID;
		private string AdMobInterstitialID;
		private string AdMobRewardedInterstitialID;
		//Adcolony
		private string AdcolonyAppID;
		private string AdcolonyZoneID;
		//Applovin
		private string AppLovinSDKKey;
		//Chartboost
		private string ChartboostappID;
		private string Chartboostsignature;
		//Unityads
		private string UnityAdsID;
		//State if network is available
		bool networkstate;
		/// <summary>
		/// Scratch results that are reset at the start of DisplayAdNetwork and CheckAdAvailability;
		/// IsAdvertAvailable also writes and returns availablestate.
		/// </summary>
		bool availablestate;

		//Ad networks
		private	EM_AdMob				_Admob;
		/// <summary>
		/// Each field stays null unless its network was enabled at startup, and the show and check
		/// methods treat null as a disabled network.
		/// </summary>
		private	EM_AdColony				_AdColony;
		private	EM_AppLovin				_AppLovin;
		private	EM_Chartboost			_Chartboost;
		private	EM_UnityAds				_UnityAds;

		public delegate void OnRewardedVideoComplete();
		/// <summary>
		/// Event that is called when rewarded video ad is finished.
		/// </summary>
		public static event OnRewardedVideoComplete OnRewardedVideoCompleted;

		/// <summary>
		/// Set by the first Awake; any later copy destroys itself, so this keeps pointing at the
		/// original.
		/// </summary>
		public static EasyMonetizer Instance { get; private set; }

		#region Initialize
		/// <summary>
		/// The order matters, because CacheNetworkIDs fills the ID fields that InitializeNetworks
		/// passes on. DestroyImmediate removes a duplicate's whole GameObject at once, and the
		/// return stops it from overwriting Instance or initialising the networks a second time.
		/// </summary>
		void Awake()
		{
			if(Instance != null) {
				DestroyImmediate(gameObject);
				return;
			}
			Instance = this;
			DontDestroyOnLoad(gameObject);
			CacheNetworkIDs();
			InitializeNetworks();
		}

		/// <summary>
		/// Reads the Apple set of IDs on an Apple device and the Google Play set everywhere else.
		/// </summary>
		void CacheNetworkIDs()
		{
			//Gets test mode
			testMode					= EMSettings.TestMode();

			// Only the iPhone player counts as Apple here; the editor and every other platform get
			// the Google Play IDs.
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				//Admob
				AdMobBannerID				= EMSettings.GetAdMobAppleBannerID();
				AdMobInterstitialID			= EMSettings.GetAdMobAppleInterstitialID();
				AdMobRewardedInterstitialID = EMSettings.GetAdMobAppleRewardedInterstitialID();

				//Adcolony
				AdcolonyAppID				= EMSettings.GetAdColonyAppleAppID();
				AdcolonyZoneID				= EMSettings.GetAdColonyAppleZoneID();

				//Applovin
				AppLovinSDKKey				= EMSettings.GetAppLovinSDKKeyApple();

				//Chartboost
				ChartboostappID				= EMSettings.GetChartboostAppleAppID();
				Chartboostsignature			= EMSettings.GetChartboostAppleAppSignature();

				//Unityads
				UnityAdsID					= EMSettings.GetUnityAdsAppleID();
			} else {
				//Admob
				AdMobBannerID				= EMSettings.GetAdMobAndroidBannerID();
				AdMobInterstitialID			= EMSettings.GetAdMobAndroidInterstitialID();
				AdMobRewardedInterstitialID = EMSettings.GetAdMobAndroidRewardedInterstitialID();

				//Adcolony
				AdcolonyAppID				= EMSettings.GetAdColonyAndroidAppID();
				AdcolonyZoneID				= EMSettings.GetAdColonyAndroidZoneID();

				//Applovin
				AppLovinSDKKey				= EMSettings.GetAppLovinSDKKeyAndroid();

				//Chartboost
				ChartboostappID				= EMSettings.GetChartboostAndroidAppID();
				Chartboostsignature			= EMSettings.GetChartboostAndroidAppSignature();

				//Unityads
				UnityAdsID					= EMSettings.GetUnityAdsAndroidID();
			}
		}

		void InitializeNetworks()
		{
			//Admob
			if (EMSettings.AdMob()) {
				// The component is added only if the GameObject lacks one, so an existing
				// component is reused rather than duplicated; it is then fetched and initialised.
				if (!gameObject.GetComponent<EM_AdMob>()) {
					gameObject.AddComponent<EM_AdMob>();
				}
				_Admob = GetComponent<EM_AdMob>();
				// Banner size and position are read from EMSettings at this point, not from the
				// cached fields, and are passed as plain indices.
				_Admob.InitializeAdMob(AdMobBannerID, AdMobInterstitialID, AdMobRewardedInterstitialID, EMSettings.GetBannerSizeIndex(), EMSettings.GetBannerPositionIndex(), testMode);
			}

			//Adcolony
			if (EMSettings.AdColony()) {
				if (!gameObject.GetComponent<EM_AdColony>()) {
					gameObject.AddComponent<EM_AdColony>();
				}
				_AdColony = GetComponent<EM_AdColony>();
				_AdColony.InitializeAdColony(AdcolonyAppID, AdcolonyZoneID);
			}

			//Applovin
			if (EMSettings.Applovin()) {
				if (!gameObject.GetComponent<EM_AppLovin>()) {
					gameObject.AddComponent<EM_AppLovin>();
				}
				_AppLovin = GetComponent<EM_AppLovin>();
				_AppLovin.InitializeAppLovin(AppLovinSDKKey);
			}

			//Chartboost
			if (EMSettings.chartboost()) {
				if (!gameObject.GetComponent<EM_Chartboost>()) {
					gameObject.AddComponent<EM_Chartboost>();
				}
				_Chartboost = GetComponent<EM_Chartboost>();
				_Chartboost.InitializeChartboost(ChartboostappID, Chartboostsignature);
			}

			//Unityads
			if (EMSettings.Unityads()) {
				if (!gameObject.GetComponent<EM_UnityAds>()) {
					gameObject.AddComponent<EM_UnityAds>();
				}
				_UnityAds = GetComponent<EM_UnityAds>();
				_UnityAds.InitializeUnityAds(UnityAdsID, testMode);
			}
		}

		#endregion

		#region Display interstitials and check their availability
		/// <summary>
		/// Returns whether the network reported that it showed an ad. A disabled network only logs
		/// an error and counts as a failure.
		/// </summary>
		private bool DisplayAdNetwork(AdNetworkSequence.AdvertType network)
		{
			// Reset first so that any path that does not assign it, such as a missing network,
			// returns false.
			networkstate = false;
			switch (network)
			{
			case AdNetworkSequence.AdvertType.NONE:
				networkstate = false;
				break;
			case AdNetworkSequence.AdvertType.ADMOBINTERSTITIAL:
				if (_Admob != null) {
					networkstate = _Admob.ShowAdMobInterstitial();
				} else {
					DisplayWarning("AdMob");
				}
				break;		
			case AdNetworkSequence.AdvertType.ADMOBREWARDEDINTERSTITIAL:
				if (_Admob != null) {
					networkstate = _Admob.ShowAdMobRewardedInterstitial();
				} else {
					DisplayWarning("AdMob");
				}
				break;
			case AdNetworkSequence.AdvertType.ADCOLONYINTERSTITIAL:
				if (_AdColony != null) {
					networkstate = _AdColony.ShowAdColonyInterstitial();
				} else {
					DisplayWarning("AdColony");
				}
				break;
			case AdNetworkSequence.AdvertType.APPLOVININTERSTITIAL:
				if (_AppLovin != null) {
					networkstate = _AppLovin.ShowApplovinInterstitial();
				} else {
					DisplayWarning("AppLovin");
				}
				break;
			case AdNetworkSequence.AdvertType.APPLOVINREWARDEDINTERSTITIAL:
				if (_AppLovin != null) {
					networkstate = _AppLovin.ShowApplovinRewardedInterstitial();
				} else {
					DisplayWarning("AppLovin");
				}
				break;
			case AdNetworkSequence.AdvertType.CHARTBOOSTINTERSTITIAL:
				if (_Chartboost != null) {
					networkstate = _Chartboost.ShowChartboostInterstitial();
				} else {
					DisplayWarning("Chartboost");
				}
				break;
			case AdNetworkSequence.AdvertType.CHARTBOOSTMOREAPPS:
				if (_Chartboost != null) {
					networkstate = _Chartboost.ShowChartboostMoreApps();
				} else {
					DisplayWarning("Chartboost");
				}
				break;
			case AdNetworkSequence.AdvertType.CHARTBOOSTREWARDEDVIDEO:
				if (_Chartboost != null) {
					networkstate = _Chartboost.ShowChartboostRewardedVideo();
				} else {
					DisplayWarning("Chartboost");
				}
				break;
			case AdNetworkSequence.AdvertType.UNITYINTERSTITIAL:
				if (_UnityAds != null) {
					networkstate = _UnityAds.ShowUnityInterstitial();
				} else {
					DisplayWarning("UnityAds");
				}
				break;
			case AdNetworkSequence.AdvertType.UNITYREWARDEDVIDEO:
				if (_UnityAds != null) {
					networkstate = _UnityAds.ShowUnityRewardedVideo();
				} else {
					DisplayWarning("UnityAds");
				}
				break;
			}
			return networkstate;
		}

		/// <summary>
		/// As with DisplayAdNetwork, a missing network reports no ad available.
		/// </summary>
		private bool CheckAdAvailability(AdNetworkSequence.AdvertType network)
		{
			availablestate = false;
			switch (network)
			{
			case AdNetworkSequence.AdvertType.NONE:
				availablestate = false;
				break;
			case AdNetworkSequence.AdvertType.ADMOBINTERSTITIAL:
			case AdNetworkSequence.AdvertType.ADMOBREWARDEDINTERSTITIAL:
				if (_Admob != null) {
					// The enum value is passed through, so one network method can tell, for
					// example, an interstitial from a rewarded interstitial.
					availablestate = _Admob.CheckAdmobAdAvailability(network);
				} else {
					DisplayWarning("Admob");
				}
				break;
			case AdNetworkSequence.AdvertType.ADCOLONYINTERSTITIAL:
				if (_AdColony != null) {
					availablestate = _AdColony.CheckAdColonyAdAvailability(network);
				} else {
					DisplayWarning("AdColony");
				}
				break;
			case AdNetworkSequence.AdvertType.APPLOVININTERSTITIAL:
			case AdNetworkSequence.AdvertType.APPLOVINREWARDEDINTERSTITIAL:
				if (_AppLovin != null) {
					availablestate = _AppLovin.CheckAppLovinAdAvailability(network);
				} else {
					DisplayWarning("AppLovin");
				}
				break;
			case AdNetworkSequence.AdvertType.CHARTBOOSTINTERSTITIAL:
			case AdNetworkSequence.AdvertType.CHARTBOOSTMOREAPPS:
			case AdNetworkSequence.AdvertType.CHARTBOOSTREWARDEDVIDEO:
				if (_Chartboost != null) {
					availablestate = _Chartboost.CheckChartboostAdAvailability(network);
				} else {
					DisplayWarning("Chartboost");
				}
				break;
			case AdNetworkSequence.AdvertType.UNITYINTERSTITIAL:
			case AdNetworkSequence.AdvertType.UNITYREWARDEDVIDEO:
				if (_UnityAds != null) {
					availablestate = _UnityAds.CheckUnityAdAvailability(network);
				} else {
					DisplayWarning("UnityAds");
				}
				break;
			}
			return availablestate;
		}

		/// <summary>
		/// index must be less than the sequence count, or the List indexer throws. For example, if
		/// sequence 0 is ADMOBINTERSTITIAL then UNITYINTERSTITIAL and AdMob returns false, a
		/// warning is logged and Unity Ads is tried; the fallback's result is not checked. If no
		/// sequences are configured, nothing is shown.
		/// </summary>
		public void ShowAdvertisement(int index)
		{
			if (EMSettings.GetAdsequencesLength() > 0) {
				if (!DisplayAdNetwork(EMSettings.GetPrimaryAdSequence(index))) {
					Debug.LogWarning("Failed to load primary network. Displaying secondary ad network.");
					DisplayAdNetwork(EMSettings.GetSecondaryAdSequence(index)); 
				}
			}
		}
		
		/// <summary>
		/// Checks only the primary network of the chosen sequence, not the secondary that
		/// ShowAdvertisement would fall back to.
		/// </summary>
		public bool IsAdvertAvailable(int index)
		{
			if (EMSettings.GetAdsequencesLength() > 0) {
				if (CheckAdAvailability(EMSettings.GetPrimaryAdSequence(index))) {
					availablestate = true;
				} else {
					availablestate = false;
				}
			}

			return availablestate;
		}
		#endregion

		#region Admob banner
		/// <summary>
		/// These banner calls do nothing when AdMob was not enabled at startup.
		/// </summary>
		public void ShowBannerAd()
		{
			if (_Admob != null) {
				_Admob.ShowBanner();
			}  
		}

		public void HideBannerAd()
		{
			if (_Admob != null) {
				_Admob.HideBanner();
			}  
		}

		public void DestroyBannerAd()
		{
			if (_Admob != null) {
				_Admob.DestroyBanner();
			}  
		}
		#endregion

		/// <summary>
		/// Handlers take no arguments, so they cannot tell which network finished. The null check
		/// skips the raise when nothing is subscribed, since an event with no handlers is null.
		/// </summary>
		public void RewardedVideoCompleteCallBack(string adNetwork)
		{
			if (OnRewardedVideoCompleted != null) {
				OnRewardedVideoCompleted();
			}
		}	

		/// <summary>
		/// Logged as an error rather than thrown, so the calling method carries on and reports
		/// false.
		/// </summary>
		private void DisplayWarning(string network)
		{
			Debug.LogError("Please enable " + network + " in EMSettings before using this network in a sequence.");
		}
	}
}
