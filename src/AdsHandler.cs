/*
 * Loads two banners and a full-screen ad using the ad unit IDs set in the public fields, and gives
 * access to the single scene instance. Start requests all three ads, and each banner shows itself
 * through its loaded handler. Each time the full-screen ad closes a new one is made and loaded,
 * so one stays ready for ShowInterstitialAd. The banners are destroyed with the scene.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsHandler : MonoBehaviour
{
    public string KEY_ANDROID_ADMOB_TOPBANNER;
    public string KEY_ANDROID_ADMOB_BOTTOMBANNER;
    public string KEY_ANDROID_ADMOB_INTERSITIAL;
    public string KEY_ANDROID_ADMOB_VIDEO;
    public string AppLovin_SDK_Key;

    private BannerView topBannerView;
    private BannerView bottomBannerView;

    public static System.Action onStartAppLoaded;

    private static AdsHandler instance;

    /// <summary>
    /// Finds the instance in the scene on the first call and caches it. Returns null while none
    /// exists.
    /// </summary>
    public static AdsHandler GetInstance()
    {
        if (instance == null)
        {
            instance = (AdsHandler)FindObjectOfType(typeof(AdsHandler));
        }

        return instance;
    }

    private InterstitialAd interstitial { get; set; }
    /// <summary>
    /// Set by RequestInterstitial, which the closed handler calls too, with a fresh request each
    /// time.
    /// </summary>
    private AdRequest request { get; set; }
    void Start()
    {
        RequestTopBanner();
        RequestBottomBanner();
        RequestInterstitial();
    }

    void RequestTopBanner()
    {
        string id = KEY_ANDROID_ADMOB_TOPBANNER;
        topBannerView = new BannerView(id, AdSize.SmartBanner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        topBannerView.OnAdLoaded += HandleOnTopAdLoaded;
        topBannerView.LoadAd(request);
    }
    void RequestBottomBanner()
    {
        string id = KEY_ANDROID_ADMOB_BOTTOMBANNER;
        bottomBannerView = new BannerView(id, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bottomBannerView.OnAdLoaded += HandleOnBottomAdLoaded;
        bottomBannerView.LoadAd(request);
    }
    void RequestInterstitial()
    {
        string id = KEY_ANDROID_ADMOB_INTERSITIAL;
        interstitial = new InterstitialAd(id);
        request = new AdRequest.Builder().Build();
        // Subscribed once per ad object. The closed handler calls this again for a new object, as a
        // shown one loads no other ad.
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLoaded += HandleOnAdLoadedInter;
        interstitial.LoadAd(request);
    }

    private void HandleOnAdLoadedInter(object sender, EventArgs e)
    {
    }

    private void HandleOnAdClosed(object sender, EventArgs e)
    {
        // A new ad on close keeps a full-screen ad ready for the next ShowInterstitialAd call.
        interstitial.Destroy();
        RequestInterstitial();
    }

    private void OnDestroy()
    {
        topBannerView.Destroy();
        bottomBannerView.Destroy();
    }
    
    public void HandleOnBottomAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("Banner loded");
        bottomBannerView.Show();
    }

    public void HandleOnTopAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("Banner loded");
        topBannerView.Show();
    }

    //show  ads
    public void ShowInterstitialAd()
    {
        // Does nothing when no ad has loaded. No new ad is started here, because that is left to
        // the closed handler.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    private RewardBasedVideoAd rewardBasedVideo;
}
