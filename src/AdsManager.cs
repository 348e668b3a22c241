using UnityEngine;
using UnityEngine.Monetization;
using GoogleMobileAds.Api;

/// <summary>
/// Ads for the whole game: two AdMob banners, an AdMob interstitial and the Unity Ads video. It
/// lives in the first scene and is kept across scene loads.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public string bannerId = "admob-banner";
    public string interstitialId = "admob-interstitial";
    public string unityGameId = "unity-game";
    public string videoPlacement = "video";
    public bool testMode = true;

    BannerView bannerTopLeft, bannerBottomLeft;
    InterstitialAd interstitial;

    private static AdsManager instance;
    public static AdsManager Instance { get { return instance; } }

    void Awake()
    {
        // Home loads the first scene again; the manager kept from the first load stays the only one.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        Monetization.Initialize(unityGameId, testMode);
        bannerTopLeft = RequestBanner(AdPosition.TopLeft);
        bannerBottomLeft = RequestBanner(AdPosition.BottomLeft);
        RequestInterstitial();
    }

    BannerView RequestBanner(AdPosition position)
    {
        BannerView banner = new BannerView(bannerId, AdSize.Banner, position);
        banner.LoadAd(new AdRequest.Builder().Build());
        return banner;
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowBanner_TopLeft()
    {
        bannerTopLeft.Show();
    }

    public void ShowBanner_BottomLeft()
    {
        bannerBottomLeft.Show();
    }

    public void HideAdmobBanner_TopLeft()
    {
        bannerTopLeft.Hide();
    }

    public void HideAdmobBanner_BottomLeft()
    {
        bannerBottomLeft.Hide();
    }

    /// <summary>
    /// Shows the interstitial when it has loaded, then requests the next one.
    /// </summary>
    public void ShowAdmobInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }

    public void ShowUnityInterstitial()
    {
        if (Monetization.IsReady(videoPlacement))
        {
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(videoPlacement) as ShowAdPlacementContent;
            ad.Show();
        }
    }

    /// <summary>
    /// The Unity video when it is ready, else the AdMob interstitial.
    /// </summary>
    public void GamePlayAd()
    {
        if (Monetization.IsReady(videoPlacement))
        {
            ShowUnityInterstitial();
        }
        else
        {
            ShowAdmobInterstitial();
        }
    }
}
