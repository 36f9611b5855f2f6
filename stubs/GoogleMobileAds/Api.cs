// A stand-in for the ad service's Api classes (not the service): no network, no real ads.
// An interstitial is loaded at once by LoadAd; Show writes a log line and leaves it unloaded.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            Debug.Log("Interstitial ad shown: " + adUnitId);
            loaded = false;
        }
    }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
