/*
 * Stand-in for the ad service's banner client, not the service: it implements IBannerClient,
 * says in the log what it was asked, raises OnAdLoaded when it has loaded, and reaches no network.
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

        private string adUnitId;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Debug.Log("Banner created: " + adUnitId + ", " + adSize.Width + "x" + adSize.Height + ", " + position);
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("Banner loaded: " + adUnitId);
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void ShowBannerView()
        {
        }

        public void HideBannerView()
        {
        }

        public void DestroyBannerView()
        {
        }
    }
}
