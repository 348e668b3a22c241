// Stand-in for the AdMob plugin's ad classes: serves no ads, only prints what is shown or hidden.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        /// <summary>
        /// A loaded banner shows itself, as the plugin's does.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Show();
        }

        public void Show()
        {
            Player.Print("ad: banner " + position + " shown");
        }

        public void Hide()
        {
            Player.Print("ad: banner " + position + " hidden");
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// An interstitial is shown once; another must be loaded after it.
        /// </summary>
        public void Show()
        {
            loaded = false;
            Player.Print("ad: interstitial shown");
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
