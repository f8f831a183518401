/*
 * Starts the ad service on Awake, then on Start creates and loads a top banner, a bottom banner
 * and a full-screen ad, each held in a field. Each banner shows itself through its own loaded
 * handler. The public show and hide methods use those fields, so they depend on Start having run.
 * The banners are destroyed with the scene.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMobHandler : MonoBehaviour
{
    private InterstitialAd interstitial;
    private BannerView bannerViewTop;
    private BannerView bannerViewBottom;

    void RequestTopBanner()
    {
        Debug.Log("Banner Ad");
        string id = "YOUR_ADMOB_TOP_BANNER_ID";

        bannerViewTop = new BannerView(id, AdSize.SmartBanner, AdPosition.Top);
        bannerViewTop.OnAdLoaded += HandleOnAdLoadedTop;
        AdRequest request = new AdRequest.Builder().Build();
        bannerViewTop.LoadAd(request);
    }

    public void HandleOnAdLoadedTop(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
        bannerViewTop.Show();
    }

    public void HandleOnAdLoadedBottom(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
        bannerViewBottom.Show();
    }
    
    void RequestBottomBanner()
    {
        string id = "YOUR_ADMOB_BOTTOM_BANNER_ID";

        bannerViewBottom = new BannerView(id, AdSize.SmartBanner, AdPosition.Bottom);
        bannerViewBottom.OnAdLoaded += HandleOnAdLoadedBottom;
        AdRequest request = new AdRequest.Builder().Build();
        bannerViewBottom.LoadAd(request);
    }
    void RequestInterstitial()
    {
        string id = "YOUR_ADMOB_INTERSTITIAL_ID";

        interstitial = new InterstitialAd(id);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// Awake runs before Start, so the service is initialized before any ad is requested.
    /// </summary>
    private void Awake()
    {
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
    }
    // Use this for initialization
    void Start()
    {
        RequestTopBanner();
        RequestBottomBanner();
        RequestInterstitial();
        
    }

    //show  ads
    public void ShowInterstitialAd()
    {
        // If nothing has loaded yet, nothing is shown, but a new load is still started below.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        // Replaces the field with a fresh ad object every call, so the next call has a new ad
        // loading.
        RequestInterstitial();
    }
    public void ShowAds()
    {
        bannerViewTop.Show();
        bannerViewBottom.Show();
    }

    public void HideAds()
    {
        bannerViewTop.Hide();
        bannerViewBottom.Hide();
        // Hiding the banners also tries to show the full-screen ad and starts a new one loading.
        ShowInterstitialAd();
    }

    private void OnDestroy()
    {
        bannerViewTop.Destroy();
        bannerViewBottom.Destroy();
    }
}
