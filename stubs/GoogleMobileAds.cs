// Stand-in for the Google Mobile Ads plug-in, with no network: every load succeeds at once, and what the
// screen would show (a banner shown or hidden, an interstitial) is one line on standard output. A shown
// interstitial is closed straight away and, an object for one use, loads no other ad.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class BannerView
    {
        readonly AdPosition position;
        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => this.position = position;

        public void LoadAd(AdRequest request) => OnAdLoaded?.Invoke(this, EventArgs.Empty);
        public void Show() => Console.WriteLine($"Ad: {position} banner shown");
        public void Hide() => Console.WriteLine($"Ad: {position} banner hidden");
        public void Destroy() => Console.WriteLine($"Ad: {position} banner destroyed");
    }

    public class InterstitialAd
    {
        bool loaded, shown;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            if (!shown)
            {
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("Ad: interstitial shown");
            loaded = false;
            shown = true;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => loaded = false;
    }

    public class RewardBasedVideoAd
    {
    }

    public class CustomNativeTemplateAd
    {
    }
}
