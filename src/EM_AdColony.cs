using UnityEngine;

/// <summary>
/// AdColony adapter for one interstitial zone; an interstitial is requested at init and again
/// after each show or miss.
/// </summary>
public class EM_AdColony : MonoBehaviour {

	private string AppID;
	private string ZoneID;
	private bool adAvailability;

	public void InitializeAdColony (string appID, string zoneID) {
		AppID = appID;
		ZoneID = zoneID;
		AdColony.Configure (AppID, ZoneID);
		AdColony.RequestInterstitial (ZoneID);
	}

	public bool ShowAdColonyInterstitial()
	{
		if (AdColony.IsInterstitialReady ()) {
			AdColony.ShowInterstitial ();
			AdColony.RequestInterstitial (ZoneID);
			return true;
		} else {
			AdColony.RequestInterstitial (ZoneID);
			return false;
		}
	}

	/// <summary>
	/// An ad type not listed here returns the previous result held in the field.
	/// </summary>
	public bool CheckAdColonyAdAvailability (BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType network) {
		switch (network) {
		case BrireLio.EasyMonetizer.AdNetworkSequence.AdvertType.ADCOLONYINTERSTITIAL:
			adAvailability = AdColony.IsInterstitialReady ();
			break;
		}
		return adAvailability;
	}
}
