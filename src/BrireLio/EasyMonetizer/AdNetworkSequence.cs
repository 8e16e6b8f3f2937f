/*
 * Serializable record pairing an index with a primary and a secondary ad network choice.
 * AdvertType lists interstitial, rewarded and more-apps formats from several networks.
 */
using System;
using UnityEngine;

namespace BrireLio.EasyMonetizer
{
    [Serializable]
    public struct AdNetworkSequence
    {
        public enum AdvertType
        {
            /// <summary>
            /// NONE is the zero value, so a default sequence has no network in either slot.
            /// </summary>
            NONE,
            ADMOBINTERSTITIAL,
            ADMOBREWARDEDINTERSTITIAL,
            ADCOLONYINTERSTITIAL,
            APPLOVININTERSTITIAL,
            APPLOVINREWARDEDINTERSTITIAL,
            CHARTBOOSTINTERSTITIAL,
            CHARTBOOSTMOREAPPS,
            CHARTBOOSTREWARDEDVIDEO,
            UNITYINTERSTITIAL,
            UNITYREWARDEDVIDEO
        }

        public int Index;
        public AdvertType PrimaryAdNetwork;
        public AdvertType SecondaryAdNetwork;
    }
}
