/*
 * Buys and restores store products through NPBinding.Billing. Both the purchase callback and the
 * restore callback end in Unlock, which acts only on ProductIDs[0]: it sets RemoveAds, saves
 * progress and removes the banner, so AdsManager shows no more ads. ProductIDs must be filled
 * before any purchase, and BuyInAppProduct's index picks one of its entries.
 */
using UnityEngine;

namespace BrireLio.GameDevKit
{
    /// <summary>
    /// Persistent singleton buying the game's products from the store. Product 0 removes ads.
    /// </summary>
    public class InAppController : MonoBehaviour
    {
        public string[] ProductIDs;

        public static InAppController Instance { get; private set; }

        void Awake()
        {
            if (Instance != null)
            {
                DestroyImmediate(gameObject);
                return;
            }
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public void BuyInAppProduct(int index)
        {
            NPBinding.Billing.BuyProduct(ProductIDs[index], PurchaseFinished);
        }

        public void RestorePurchases()
        {
            NPBinding.Billing.RestorePurchases(RestoreFinished);
        }

        void PurchaseFinished(string productID, bool paid)
        {
            if (paid)
            {
                Unlock(productID);
            }
            else
            {
                Debug.LogWarning("Purchase of " + productID + " was not completed.");
            }
        }

        void RestoreFinished(string[] productIDs)
        {
            // An empty restore only logs a warning; the loop below then unlocks nothing.
            if (productIDs.Length == 0)
            {
                Debug.LogWarning("No purchases to restore.");
            }
            foreach (string productID in productIDs)
            {
                Unlock(productID);
            }
        }

        /// <summary>
        /// Any other product ID is ignored, and unlocking the same product twice just sets and
        /// saves the flag again.
        /// </summary>
        void Unlock(string productID)
        {
            if (productID == ProductIDs[0])
            {
                SaveData.Instance.RemoveAds = true;
                SaveLoad.SaveProgress();
                AdsManager.DestroyBanner();
            }
        }
    }
}
