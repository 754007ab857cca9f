/*
 * Stand-in for the types of the Google Mobile Ads SDK that IBannerClient names, not the SDK
 * itself: only what the game's code uses. No ad service is reached.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }

    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
