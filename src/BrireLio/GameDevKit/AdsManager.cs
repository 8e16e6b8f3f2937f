using UnityEngine;

namespace BrireLio.GameDevKit
{
    /// <summary>
    /// The screens' way to EasyMonetizer. Nothing is shown once the player has removed ads.
    /// </summary>
    public static class AdsManager
    {
        /// <summary>
        /// Shows the ad sequence at id; placement names the screen asking.
        /// </summary>
        public static void ShowAdvertisement(int id, string placement)
        {
            if (!SaveData.Instance.RemoveAds)
            {
                Debug.Log("Ad sequence " + id + " at " + placement);
                BrireLio.EasyMonetizer.EasyMonetizer.Instance.ShowAdvertisement(id);
            }
        }

        public static void ShowBanner()
        {
            if (!SaveData.Instance.RemoveAds)
            {
                BrireLio.EasyMonetizer.EasyMonetizer.Instance.ShowBannerAd();
            }
        }

        public static void DestroyBanner()
        {
            BrireLio.EasyMonetizer.EasyMonetizer.Instance.DestroyBannerAd();
        }
    }
}
