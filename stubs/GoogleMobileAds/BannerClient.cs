/*
 * Stand-in for the ad service's banner client, not the service: it implements IBannerClient,
 * keeps what it was asked, says so in the log, raises OnAdLoaded when it has loaded, and reaches
 * no network.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;
    using UnityEngine;

    internal class BannerClient : IBannerClient
    {
        public event EventHandler<EventArgs> OnAdLoaded;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public event EventHandler<EventArgs> OnAdOpening;

        public event EventHandler<EventArgs> OnAdClosed;

        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public string AdUnitId { get; private set; }

        public AdSize Size { get; private set; }

        public AdPosition Position { get; private set; }

        public bool Loaded { get; private set; }

        public bool Shown { get; private set; }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            AdUnitId = adUnitId;
            Size = adSize;
            Position = position;
            Shown = true;
            Debug.Log("Banner created: " + adUnitId + ", " + adSize.Width + "x" + adSize.Height + ", " + position);
        }

        public void LoadAd(AdRequest request)
        {
            Loaded = true;
            Debug.Log("Banner loaded: " + AdUnitId);
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void ShowBannerView()
        {
            Shown = true;
        }

        public void HideBannerView()
        {
            Shown = false;
        }

        public void DestroyBannerView()
        {
            Loaded = false;
            Shown = false;
        }
    }
}
