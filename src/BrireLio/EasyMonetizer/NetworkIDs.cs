using UnityEngine;

namespace BrireLio.EasyMonetizer
{
	/// <summary>
	/// Serializable so the IDs can be filled in the Unity inspector; one string per network
	/// setting.
	/// </summary>
	[System.Serializable]
	public class NetworkIDs
	{
		public string AdMobBanner;			// Replace with your own banner Ad Unit ID

		public string AdMobInterstitial;		// Replace with your own interstitial Ad Unit ID

		public string AdMobRewardedInterstitial;

		public string AdColonyAppID;

		public string AdColonyZoneID;

		public string AppLovinSDKKey;

		public string ChartboostAppID;

		public string ChartboostSignature;

		public string UnityAdsID;

		public string VungleAppid;
	}
}
