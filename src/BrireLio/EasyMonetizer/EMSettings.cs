/*
 * Holds the project's ad setup in a ScriptableObject: which ad networks are on, test mode, the
 * AdMob banner size and position choice, one ID set per store for each network, and an ordered
 * list of primary/secondary ad sequences. The static members all go through the lazily loaded
 * Instance, so callers share one object without holding a reference to it. Each setter writes a
 * field and then calls DirtyEditor; most do so only when the value actually changes. At startup
 * the EasyMonetizer component reads the flags and IDs from here, and it reads the sequence list on
 * every show or availability check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrireLio.EasyMonetizer
{
	public class EMSettings : ScriptableObject
	{
		const string EMSettingsAssetName	 = "EMSettings";
		const string EMSettingsPath			 = "Resources/BrireLio/EasyMonetizer";
		const string EMSettingsAssetExtension	 = ".asset";

		/// <summary>
		/// Cached result of the Instance getter; stays null until the first static member is used.
		/// </summary>
		static EMSettings instance;
		
		/// <summary>
		/// Label arrays exposed through BannerSizeLabels and BannerPositionLabels; the chosen size
		/// and position are stored separately as plain ints.
		/// </summary>
		public string[] AdMobBannerSizes			 = new string[] { "Banner", "Medium Rectangle", "IAB Banner", "Leaderboard", "Smart Banner" };
		public string[] AdMobBannerPositions			 = new string[] { "Top", "Bottom", "Top Left", "Top Right", "Bottom Left", "Bottom Right", "Center" };

		/// <summary>
		/// For AdMob, AdColony, AppLovin, Chartboost and Unity Ads, EasyMonetizer adds and
		/// initialises a network's component only when its switch here is set at startup.
		/// </summary>
		public bool		GoogleAdmob;
		public bool		Adcolony;
		public bool		AppLovin;
		public bool		Chartboost;
		public bool		UnityAds;
		public bool		Vungle;
		/// <summary>
		/// Read through TestMode(); EasyMonetizer passes it on to the AdMob and Unity Ads
		/// initialisation calls.
		/// </summary>
		public bool		Testmode;

		public bool		AdMobBanner;
		/// <summary>
		/// These indices are handed unchanged to EM_AdMob.InitializeAdMob; nothing here checks them
		/// against the length of the label arrays.
		/// </summary>
		public int		selectedAdMobBannerSize;
		public int		selectedAdMobBannerPosition;

		/// <summary>
		/// The getters and setters below read and write the fields of these two ID sets by store.
		/// </summary>
		public NetworkIDs	GooglePlayStoreIds;

		public NetworkIDs	AppleStoreIds;

		/// <summary>
		/// Ordered primary/secondary pairs; ShowAdvertisement and IsAdvertAvailable pick one pair
		/// by its position in this list.
		/// </summary>
		public List<AdNetworkSequence> AdSequences = new List<AdNetworkSequence>();

		/// <summary>
		/// On first use, loads the EMSettings asset from a Resources folder at
		/// BrireLio/EasyMonetizer and caches it. If no asset is found, it falls back to a new
		/// in-memory instance holding the field defaults. That instance is not an asset on disk, so
		/// every flag starts false and the sequence list starts empty.
		/// </summary>
		static EMSettings Instance
		{
			get
			{
				if (instance == null)
				{
					instance = Resources.Load("BrireLio/EasyMonetizer/" + EMSettingsAssetName) as EMSettings;

					if (instance == null)
					{
						instance = ScriptableObject.CreateInstance<EMSettings>();
					}
				}

				return instance;
			}
		}

		/// <summary>
		/// Unlike most setters here, this one calls DirtyEditor even when the value is unchanged.
		/// </summary>
		public static void enableTestMode(bool enabled)
		{
			Instance.Testmode = enabled;
			DirtyEditor();
		}

		public static bool TestMode()
		{
			return Instance.Testmode;
		}

		/// <summary>
		/// Callers check this before indexing AdSequences; an empty list gives 0.
		/// </summary>
		public static int GetAdsequencesLength ()
		{
			return Instance.AdSequences.Count;
		}

		/// <summary>
		/// index must run from 0 to GetAdsequencesLength() - 1, otherwise List&lt;T&gt; throws
		/// ArgumentOutOfRangeException; for a list of 2 sequences, only 0 and 1 are valid.
		/// </summary>
		public static AdNetworkSequence.AdvertType GetPrimaryAdSequence(int index)
		{
			return Instance.AdSequences[index].PrimaryAdNetwork;
		}
		
		/// <summary>
		/// Same index rule as GetPrimaryAdSequence; ShowAdvertisement falls back to this network
		/// when the primary reports failure.
		/// </summary>
		public static AdNetworkSequence.AdvertType GetSecondaryAdSequence(int index)
		{
			return Instance.AdSequences[index].SecondaryAdNetwork;
		}

		/// <summary>
		/// Writes and dirties only when the flag changes. Every other enable method follows this
		/// pattern except enableTestMode and enableAdmobBanner.
		/// </summary>
		public static void enableAdmob(bool enabled)
		{
			if (Instance.GoogleAdmob != enabled)
			{
				Instance.GoogleAdmob = enabled;
				DirtyEditor();
			}
		}

		public static bool AdMob()
		{
			return Instance.GoogleAdmob;
		}

		public static void enableAdmobBanner(bool enabled)
		{
			Instance.AdMobBanner = enabled;
			DirtyEditor();
		}

		public static bool AdMobbanner()
		{
			return Instance.AdMobBanner;
		}

		/// <summary>
		/// Acts on this object's own field, while GetBannerSizeIndex reads the field from Instance;
		/// the two agree when this object is the cached Instance.
		/// </summary>
		public void SetBannerSize(int index)
		{
			if (selectedAdMobBannerSize != index)
			{
				selectedAdMobBannerSize = index;
				DirtyEditor();
			}
		}
		
		public void SetBannerPosition(int index)
		{
			if (selectedAdMobBannerPosition != index)
			{
				selectedAdMobBannerPosition = index;
				DirtyEditor();
			}
		}

		public int BannerSizeIndex
		{
			get { return selectedAdMobBannerSize; }
		}

		public static int GetBannerSizeIndex()
		{
			return Instance.selectedAdMobBannerSize;
		}

		public static int GetBannerPositionIndex()
		{
			return Instance.selectedAdMobBannerPosition;
		}

		public int BannerPositionIndex
		{
			get { return selectedAdMobBannerPosition; }
		}

		/// <summary>
		/// Equals on an array compares references. Assigning any other array, even one with the
		/// same labels, therefore replaces the field and dirties it, while assigning the same array
		/// does nothing.
		/// </summary>
		public string[] BannerSizeLabels
		{
			get { return AdMobBannerSizes; }

			set
			{
				if (!AdMobBannerSizes.Equals(value))
				{
					AdMobBannerSizes = value;
					DirtyEditor();
				}
			}
		}

		public string[] BannerPositionLabels
		{
			get { return AdMobBannerPositions; }
			set
			{
				if (!AdMobBannerPositions.Equals(value))
				{
					AdMobBannerPositions = value;
					DirtyEditor();
				}
			}
		}

		/// <summary>
		/// Although this is an instance method, it writes through the shared Instance. The string
		/// Equals used here is ordinal and case-sensitive, so "abc" and "ABC" count as different
		/// and the new value is stored. The later ID setters repeat this compare-then-write
		/// pattern.
		/// </summary>
		public void SetAdMobAndroidBannerID(string BannerID)
		{
			if (!Instance.GooglePlayStoreIds.AdMobBanner.Equals(BannerID))
			{
				Instance.GooglePlayStoreIds.AdMobBanner = BannerID;
				DirtyEditor();
			}
		}

		public static string GetAdMobAndroidBannerID()
		{
			return Instance.GooglePlayStoreIds.AdMobBanner;
		}

		public void SetAdMobAndroidInterstitialID(string InterstitialID)
		{
			if (!Instance.GooglePlayStoreIds.AdMobInterstitial.Equals(InterstitialID))
			{
				Instance.GooglePlayStoreIds.AdMobInterstitial = InterstitialID;
				DirtyEditor();
			}
		}
		
		public static string GetAdMobAndroidInterstitialID()
		{
			return Instance.GooglePlayStoreIds.AdMobInterstitial;
		}

		public void SetAdMobAndroidRewardedInterstitialID(string RewardedInterstitialID)
		{
			if (!Instance.GooglePlayStoreIds.AdMobRewardedInterstitial.Equals(RewardedInterstitialID))
			{
				Instance.GooglePlayStoreIds.AdMobRewardedInterstitial = RewardedInterstitialID;
				DirtyEditor();
			}
		}

		public static string GetAdMobAndroidRewardedInterstitialID()
		{
			return Instance.GooglePlayStoreIds.AdMobRewardedInterstitial;
		}

		public void SetAdMobAppleBannerID(string BannerID)
		{
			if (!Instance.AppleStoreIds.AdMobBanner.Equals(BannerID))
			{
				Instance.AppleStoreIds.AdMobBanner = BannerID;
				DirtyEditor();
			}
		}

		public static string GetAdMobAppleBannerID()
		{
			return Instance.AppleStoreIds.AdMobBanner;
		}

		public void SetAdMobAppleInterstitialID(string InterstitialID)
		{
			if (!Instance.AppleStoreIds.AdMobInterstitial.Equals(InterstitialID))
			{
				Instance.AppleStoreIds.AdMobInterstitial = InterstitialID;
				DirtyEditor();
			}
		}

		public static string GetAdMobAppleInterstitialID()
		{
			return Instance.AppleStoreIds.AdMobInterstitial;
		}

		public void SetAdMobAppleRewardedInterstitialID(string RewardedInterstitialID)
		{
			if (!Instance.AppleStoreIds.AdMobRewardedInterstitial.Equals(RewardedInterstitialID))
			{
				Instance.AppleStoreIds.AdMobRewardedInterstitial = RewardedInterstitialID;
				DirtyEditor();
			}
		}

		public static string GetAdMobAppleRewardedInterstitialID()
		{
			return Instance.AppleStoreIds.AdMobRewardedInterstitial;
		}

		/// <summary>
		/// AdColony uses an app ID and a zone ID per store, and EasyMonetizer passes both together
		/// to InitializeAdColony.
		/// </summary>
		public static void enableAdcolony(bool enabled)
		{
			if (Instance.Adcolony != enabled)
			{
				Instance.Adcolony = enabled;
				DirtyEditor();
			}
		}

		public static bool AdColony()
		{
			return Instance.Adcolony;
		}

		public void SetAdcolonyAndroidAppID(string Appid)
		{
			if (!Instance.GooglePlayStoreIds.AdColonyAppID.Equals(Appid))
			{
				Instance.GooglePlayStoreIds.AdColonyAppID = Appid;
				DirtyEditor();
			}
		}

		public static string GetAdColonyAndroidAppID()
		{
			return Instance.GooglePlayStoreIds.AdColonyAppID;
		}

		public void SetAdColonyAndroidZoneID(string Zoneid)
		{
			if (!Instance.GooglePlayStoreIds.AdColonyZoneID.Equals(Zoneid))
			{
				Instance.GooglePlayStoreIds.AdColonyZoneID = Zoneid;
				DirtyEditor();
			}
		}

		public static string GetAdColonyAndroidZoneID()
		{
			return Instance.GooglePlayStoreIds.AdColonyZoneID;
		}

		public void SetAdcolonyAppleAppID(string Appid)
		{
			if (!Instance.AppleStoreIds.AdColonyAppID.Equals(Appid))
			{
				Instance.AppleStoreIds.AdColonyAppID = Appid;
				DirtyEditor();
			}
		}

		public static string GetAdColonyAppleAppID()
		{
			return Instance.AppleStoreIds.AdColonyAppID;
		}

		public void SetAdColonyAppleZoneID(string Zoneid)
		{
			if (!Instance.AppleStoreIds.AdColonyZoneID.Equals(Zoneid))
			{
				Instance.AppleStoreIds.AdColonyZoneID = Zoneid;
				DirtyEditor();
			}
		}

		public static string GetAdColonyAppleZoneID()
		{
			return Instance.AppleStoreIds.AdColonyZoneID;
		}

		public static void enableApplovin(bool enabled)
		{
			if (Instance.AppLovin != enabled)
			{
				Instance.AppLovin = enabled;
				DirtyEditor();
			}
		}

		public static bool Applovin()
		{
			return Instance.AppLovin;
		}

		/// <summary>
		/// AppLovin takes only this SDK key per store, passed alone to InitializeAppLovin.
		/// </summary>
		public void SetAppLovinSDKKeyAndroid(string Key)
		{
			if (!Instance.GooglePlayStoreIds.AppLovinSDKKey.Equals(Key))
			{
				Instance.GooglePlayStoreIds.AppLovinSDKKey = Key;
				DirtyEditor();
			}
		}

		public static string GetAppLovinSDKKeyAndroid()
		{
			return Instance.GooglePlayStoreIds.AppLovinSDKKey;
		}

		public void SetAppLovinSDKKeyApple(string Key)
		{
			if (!Instance.AppleStoreIds.AppLovinSDKKey.Equals(Key))
			{
				Instance.AppleStoreIds.AppLovinSDKKey = Key;
				DirtyEditor();
			}
		}

		public static string GetAppLovinSDKKeyApple()
		{
			return Instance.AppleStoreIds.AppLovinSDKKey;
		}

		public static void enableChartboost(bool enabled)
		{
			if (Instance.Chartboost != enabled)
			{
				Instance.Chartboost = enabled;
				DirtyEditor();
			}
		}

		public static bool chartboost()
		{
			return Instance.Chartboost;
		}

		public void SetChartboostAndroidAppID(string Appid)
		{
			if (!Instance.GooglePlayStoreIds.ChartboostAppID.Equals(Appid))
			{
				Instance.GooglePlayStoreIds.ChartboostAppID = Appid;
				DirtyEditor();
			}
		}

		public static string GetChartboostAndroidAppID()
		{
			return Instance.GooglePlayStoreIds.ChartboostAppID;
		}

		/// <summary>
		/// Chartboost needs an app ID plus a signature per store, handed as a pair to
		/// InitializeChartboost.
		/// </summary>
		public void SetChartboostAndroidAppSignature(string Appsignature)
		{
			if (!Instance.GooglePlayStoreIds.ChartboostSignature.Equals(Appsignature))
			{
				Instance.GooglePlayStoreIds.ChartboostSignature = Appsignature;
				DirtyEditor();
			}
		}

		public static string GetChartboostAndroidAppSignature()
		{
			return Instance.GooglePlayStoreIds.ChartboostSignature;
		}

		public void SetChartboostAppleAppID(string Appid)
		{
			if (!Instance.AppleStoreIds.ChartboostAppID.Equals(Appid))
			{
				Instance.AppleStoreIds.ChartboostAppID = Appid;
				DirtyEditor();
			}
		}

		public static string GetChartboostAppleAppID()
		{
			return Instance.AppleStoreIds.ChartboostAppID;
		}

		public void SetChartboostAppleAppSignature(string Appsignature)
		{
			if (!Instance.AppleStoreIds.ChartboostSignature.Equals(Appsignature))
			{
				Instance.AppleStoreIds.ChartboostSignature = Appsignature;
				DirtyEditor();
			}
		}

		public static string GetChartboostAppleAppSignature()
		{
			return Instance.AppleStoreIds.ChartboostSignature;
		}

		public static void enableUnityads(bool enabled)
		{
			if (Instance.UnityAds != enabled)
			{
				Instance.UnityAds = enabled;
				DirtyEditor();
			}
		}

		public static bool Unityads()
		{
			return Instance.UnityAds;
		}

		/// <summary>
		/// Unity Ads takes a single ID per store, which EasyMonetizer passes to InitializeUnityAds
		/// together with the test mode flag.
		/// </summary>
		public void SetUnityAdsAndroidID(string id)
		{
			if (!Instance.GooglePlayStoreIds.UnityAdsID.Equals(id))
			{
				Instance.GooglePlayStoreIds.UnityAdsID = id;
				DirtyEditor();
			}
		}

		public static string GetUnityAdsAndroidID()
		{
			return Instance.GooglePlayStoreIds.UnityAdsID;
		}

		public void SetUnityAdsAppleID(string id)
		{
			if (!Instance.AppleStoreIds.UnityAdsID.Equals(id))
			{
				Instance.AppleStoreIds.UnityAdsID = id;
				DirtyEditor();
			}
		}

		public static string GetUnityAdsAppleID()
		{
			return Instance.AppleStoreIds.UnityAdsID;
		}

		public static void enableVungle(bool enabled)
		{
			if (Instance.Vungle != enabled)
			{
				Instance.Vungle = enabled;
				DirtyEditor();
			}
		}

		public static bool VungleAds()
		{
			return Instance.Vungle;
		}

		public void SetVungleAndroidID(string id)
		{
			if (!Instance.GooglePlayStoreIds.VungleAppid.Equals(id))
			{
				Instance.GooglePlayStoreIds.VungleAppid = id;
				DirtyEditor();
			}
		}

		public static string GetVungleAdsAndroidID()
		{
			return Instance.GooglePlayStoreIds.VungleAppid;
		}

		public void SetVungleAppleID(string id)
		{
			if (!Instance.AppleStoreIds.VungleAppid.Equals(id))
			{
				Instance.AppleStoreIds.VungleAppid = id;
				DirtyEditor();
			}
		}

		public static string GetVungleAppleID()
		{
			return Instance.AppleStoreIds.VungleAppid;
		}

		static void DirtyEditor()
		{
		}
	}
}
