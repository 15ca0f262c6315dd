// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad network. An empty ad unit
// id fails to load, any other loads at once; a shown ad is closed at once by the viewer. Each call
// and event writes a line naming the ad unit id.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("ads initialize " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                Console.WriteLine("ad failed to load " + adUnitId);
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
                return;
            }
            loaded = true;
            Console.WriteLine("ad loaded " + adUnitId);
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            Console.WriteLine("ad opening " + adUnitId);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Console.WriteLine("ad closed " + adUnitId);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
            Console.WriteLine("ad destroyed " + adUnitId);
        }
    }

    public class AdSize
    {
        readonly int width, height;

        public AdSize(int width, int height) { this.width = width; this.height = height; }

        public override string ToString() => width + "x" + height;
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition adPosition)
        {
            this.adUnitId = adUnitId;
            Console.WriteLine("banner " + adUnitId + " " + adSize + " at " + adPosition);
        }

        /// <summary>
        /// Loading a banner only prints a line. This stub's BannerView has no events, while the
        /// real one reports loading and failure through events.
        /// </summary>
        public void LoadAd(AdRequest request) => Console.WriteLine("banner loaded " + adUnitId);
        public void Show() => Console.WriteLine("banner shown " + adUnitId);
        public void Destroy() => Console.WriteLine("banner destroyed " + adUnitId);
    }
}
