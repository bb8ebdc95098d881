using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

using System;
using UnityEngine.Networking;
using IEnumerator = System.Collections.IEnumerator;

/// <summary>
/// Persistent singleton that starts AdMob and Unity Ads, loads banners, interstitials and rewarded
/// videos, and shows them on request. Most show paths skip showing when the AdsRemoved pref is 1.
/// </summary>
public class GoogleMobileAdsManager : MonoBehaviour
{
    [Space(5f)]
    public string appID = "ca-app-pub-0000000000000000~0000000000";

    [Space(20f)]
    [Header("Banner")]
    public string bannerID = "ca-app-pub-0000000000000000/0000000000";
    public AdPosition bannerSmallPosition;
    public AdPosition bannerLargePosition = AdPosition.TopLeft;

    [Space(20f)]
    [Header("Interstitial")]
    public string interstitialID = "ca-app-pub-0000000000000000/0000000001";

    [Space(20f)]
    [Header("Admob Rewarded")]
    public string rewardBasedVideoID = "ca-app-pub-0000000000000000/0000000002";

    [Space(20f)]
    [Header("Unity")]
    [SerializeField]
    public string androidGameID = "UNITY_GAME_ID";
    public string AD_IDType;

    public static GoogleMobileAdsManager Instance;

    public bool showBannerOnStart;

    private BannerView smallbannerView;
    private BannerView largebannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Each flag is set on a banner's first successful load. Show, Hide and Destroy for that banner
    /// do nothing until it is set, so they only touch a view that has loaded.
    /// </summary>
    private bool SmallBannerOnceLoaded;
    private bool LargeBannerOnceLoaded;
    /// <summary>
    /// Guards the once-only SDK initialization and rewarded video handlers.
    /// </summary>
    private bool IsAdsInitaize = false;
    public bool AdsDestroyed = false;

    void Awake()
    {
        AdsDestroyed = false;
        // The first instance survives scene loads. Any later copy placed in a scene destroys
        // itself, so only one set of ad objects and handlers exists.
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    void Start()
    {
        SmallBannerOnceLoaded = LargeBannerOnceLoaded = false;
        CheckInternetAndRequestForBannersIfNotRequestedBefore();
    }

    IEnumerator CheckInternet(string uri)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            if (webRequest.isNetworkError)
            {
            }
        }
    }
    /// <summary>
    /// Can be called again later, for example when connectivity returns. SDK init and the
    /// rewarded video's handlers are set up once, even when AdsRemoved is 1, as rewarded videos
    /// stay available. A full-screen ad whose load failed is requested again, and unless
    /// AdsRemoved is 1 the interstitial and each banner are requested until they have loaded.
    /// Nothing happens offline.
    /// </summary>
    public void CheckInternetAndRequestForBannersIfNotRequestedBefore()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (!IsAdsInitaize)
            {
                // Exceptions from SDK startup are swallowed so the requests below still run.
                try
                {
                    InitUnityAds();
                    MobileAds.Initialize(appID);
                }
                catch (System.Exception e)
                {
                }
                RequestRewardBasedVideo();
                // Set even if initialization threw, so init and the handlers are not set up again.
                IsAdsInitaize = true;
            }
            else if (this.rewardBasedVideo == null)
            {
                // A failed load cleared it; the handlers are still on the shared instance.
                this.rewardBasedVideo = RewardBasedVideoAd.Instance;
                this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), this.rewardBasedVideoID);
            }
            if (PlayerPrefs.GetInt("AdsRemoved") != 1)
            {
                // Null at first, after a failed load and after DestroyAds.
                if (interstitial == null)
                {
                    RequestInterstitial();
                }

                // RequestBanner builds a view only when none exists, so a banner still loading is
                // not requested twice.
                if (!SmallBannerOnceLoaded)
                {
                    RequestBanner();
                }

                if (!LargeBannerOnceLoaded)
                {
                    RequestLargeBanner();
                }
            }
        }
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }
    #region SMALL BANNER ADMOB
    /// <summary>
    /// DestroySmallBanner and a failed first load null the view, which lets a later connectivity
    /// check build a new one here.
    /// </summary>
    private void RequestBanner()
    {
        try
        {
            if (smallbannerView == null)
            {

                // Create a 320x50 banner at the configured position.
                smallbannerView = new BannerView(bannerID, AdSize.Banner, bannerSmallPosition);
                // Called when an ad request has successfully loaded.
                smallbannerView.OnAdLoaded += HandleAdLoaded;
                // Called when an ad request failed to load.
                smallbannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
                // Called when an ad is clicked.
                smallbannerView.OnAdOpening += HandleAdOpened;
                // Called when the user returned from the app after an ad click.
                smallbannerView.OnAdClosed += HandleAdClosed;
                // Called when the ad click caused the user to leave the application.
                smallbannerView.OnAdLeavingApplication += HandleAdLeftApplication;

                // Load a banner ad.
                smallbannerView.LoadAd(CreateAdRequest());
            }

        }
        catch (System.Exception exc) { }
    }

    public void ShowSmallAdmobBanner()
    {
        if (SmallBannerOnceLoaded)
        {
            if (PlayerPrefs.GetInt("AdsRemoved") != 1)
            {
                this.smallbannerView.Show();
            }
        }

    }
    public void HideSmallAdmobBanner()
    {
        if (SmallBannerOnceLoaded)
        {
            this.smallbannerView.Hide();
        }
    }
    /// <summary>
    /// Handlers are removed before Destroy. The view and flag are then cleared so the next check
    /// requests a fresh banner.
    /// </summary>
    public void DestroySmallBanner()
    {
        if (SmallBannerOnceLoaded)
        {
            this.smallbannerView.Hide();
            // Unsubscribe from events
            smallbannerView.OnAdLoaded -= HandleAdLoaded;
            smallbannerView.OnAdFailedToLoad -= HandleAdFailedToLoad;
            smallbannerView.OnAdOpening -= HandleAdOpened;
            smallbannerView.OnAdClosed -= HandleAdClosed;
            smallbannerView.OnAdLeavingApplication -= HandleAdLeftApplication;
            // Destroy
            smallbannerView.Destroy();
            smallbannerView = null;
            SmallBannerOnceLoaded = false;
        }
    }
    /// <summary>
    /// The first successful load hides the banner, so it appears only when ShowSmallAdmobBanner is
    /// called. Later loads leave visibility unchanged.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        if (!SmallBannerOnceLoaded)
        {
            this.smallbannerView.Hide();
        }
        SmallBannerOnceLoaded = true;
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        if (!SmallBannerOnceLoaded)
        {
            smallbannerView.Destroy();
            smallbannerView = null;
        }
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
    }
    public void HandleAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    }
    #endregion
    #region LARGE BANNER ADMOB
    private void RequestLargeBanner()
    {
        try
        {
            // Same once-only rule as the small banner. DestroyLargeBanner and a failed first load
            // null the view to allow a new request.
            if (largebannerView == null)
            {

                // Create a medium rectangle banner at position (0, 50).
                largebannerView = new BannerView(bannerID, AdSize.MediumRectangle, 0, 50);
                // Called when an ad request has successfully loaded.
                largebannerView.OnAdLoaded += HandleLargeBannerAdLoaded;
                // Called when an ad request failed to load.
                largebannerView.OnAdFailedToLoad += HandleLargeBannerAdFailedToLoad;
                // Called when an ad is clicked.
                largebannerView.OnAdOpening += HandleLargeBannerAdOpened;
                // Called when the user returned from the app after an ad click.
                largebannerView.OnAdClosed += HandleLargeBannerAdClosed;
                // Called when the ad click caused the user to leave the application.
                largebannerView.OnAdLeavingApplication += HandleLargeBannerAdLeftApplication;


                // Load a banner ad.
                largebannerView.LoadAd(CreateAdRequest());
            }

        }
        catch (System.Exception exc) { }
    }
    public void ShowLargeAdmobBanner()
    {
        if (LargeBannerOnceLoaded)
        {
            if (PlayerPrefs.GetInt("AdsRemoved") != 1)
            {
                this.largebannerView.Show();
            }
        }

    }
    public void HideLargeAdmobBanner()
    {
        if (LargeBannerOnceLoaded)
        {
            this.largebannerView.Hide();
        }
    }
    /// <summary>
    /// Mirrors DestroySmallBanner: unsubscribe, destroy, then clear the view and flag.
    /// </summary>
    public void DestroyLargeBanner()
    {
        if (LargeBannerOnceLoaded)
        {
            this.largebannerView.Hide();
            // Unsubscribe from events
            largebannerView.OnAdLoaded -= HandleLargeBannerAdLoaded;
            largebannerView.OnAdFailedToLoad -= HandleLargeBannerAdFailedToLoad;
            largebannerView.OnAdOpening -= HandleLargeBannerAdOpened;
            largebannerView.OnAdClosed -= HandleLargeBannerAdClosed;
            largebannerView.OnAdLeavingApplication -= HandleLargeBannerAdLeftApplication;
            // Destroy
            largebannerView.Destroy();
            largebannerView = null;
            LargeBannerOnceLoaded = false;
        }
    }
    /// <summary>
    /// Hidden on first load, as with the small banner, so it waits for ShowLargeAdmobBanner.
    /// </summary>
    public void HandleLargeBannerAdLoaded(object sender, EventArgs args)
    {
        if (!LargeBannerOnceLoaded)
        {
            this.largebannerView.Hide();
        }
        LargeBannerOnceLoaded = true;
    }

    public void HandleLargeBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        if (!LargeBannerOnceLoaded)
        {
            largebannerView.Destroy();
            largebannerView = null;
        }
    }

    public void HandleLargeBannerAdOpened(object sender, EventArgs args)
    {
    }
    public void HandleLargeBannerAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleLargeBannerAdLeftApplication(object sender, EventArgs args)
    {
    }

    #endregion
    #region ADMOB INTERSTITIAL
    /// <summary>
    /// Called from the connectivity check while no interstitial exists, and when one closes, as
    /// each interstitial shows only once.
    /// </summary>
    private void RequestInterstitial()
    {
        try
        {
            // Initialize an InterstitialAd.
            interstitial = new InterstitialAd(interstitialID);
            // Called when an ad request has successfully loaded.
            interstitial.OnAdLoaded += HandleInterstitialLoaded;
            // Called when an ad request failed to load.
            interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
            // Called when an ad is clicked.
            interstitial.OnAdOpening += HandleInterstitialOpened;
            // Called when the user returned from the app after an ad click.
            interstitial.OnAdClosed += HandleInterstitialClosed;
            // Called when the ad click caused the user to leave the application.
            interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
            // Load an interstitial ad.
            interstitial.LoadAd(CreateAdRequest());
        }
        catch (System.Exception exc) { }

    }

    /// <summary>
    /// Shows only when ads are not destroyed, an instance exists, it has loaded, and AdsRemoved is
    /// not 1.
    /// </summary>
    public void ShowInterstitial()
    {
        if (!AdsDestroyed)
        {
            if (interstitial != null)
            {
                if (interstitial.IsLoaded())
                {
                    if (PlayerPrefs.GetInt("AdsRemoved") != 1)
                    {
                        this.interstitial.Show();
                    }
                }
            }
        }
    }
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        interstitial.Destroy();
        interstitial = null;
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        interstitial.Destroy();
        RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
    }
    #endregion
    #region REWARDED VIDEO ADMOB
    /// <summary>
    /// RewardBasedVideoAd is shared, so each extra call would add another set of handlers, and
    /// GiveReward would then run once per registration.
    /// </summary>
    public void RequestRewardBasedVideo()
    {
         try
         {
        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), this.rewardBasedVideoID);
            }
            catch (System.Exception exc) { }
    }
    /// <summary>
    /// Checks neither AdsDestroyed nor AdsRemoved, so this rewarded video stays available.
    /// </summary>
    public void ShowAdmobRewardedVideo()
    {
        if (this.rewardBasedVideo != null && this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
    }
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
    }
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        this.rewardBasedVideo = null;
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // A loaded video plays once, so the next one is loaded now.
        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), this.rewardBasedVideoID);
    }

    /// <summary>
    /// The reward amount and type are ignored; GiveReward decides by the active scene.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        GiveReward();
    }
    #endregion
    #region ADMOB AND UNITY SHOW
    /// <summary>
    /// Each guard logs and returns early. The Android game ID is passed on every platform.
    /// </summary>
    public void InitUnityAds()
    {
        string gameId = null;
        gameId = androidGameID;
        if (string.IsNullOrEmpty(gameId))
        {
            Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
            return;
        }
        if (!UnityEngine.Advertisements.Advertisement.isSupported)
        {
            Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
            return;
        }
        if (UnityEngine.Advertisements.Advertisement.isInitialized)
        {
            Debug.Log("Unity Ads is already initialized.");
            return;
        }

        UnityEngine.Advertisements.Advertisement.Initialize(gameId);
    }

    public void ShowUnityVideoAd()
    {
        if (!AdsDestroyed)
        {
            // IsReady without a placement checks the default placement.
            if (UnityEngine.Advertisements.Advertisement.IsReady())
            {
                if (PlayerPrefs.GetInt("AdsRemoved") != 1)
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
            }
        }
    }
    public void ShowUnityRewardedVideoAd()
    {
        try
        {
            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            // The callback is attached before Show so that a finished view reaches GiveReward;
            // skipped or failed views only log.
            options.resultCallback = HandleShowResult;
            if (!AdsDestroyed)
            {
                if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
                {
                    UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
                }
            }
        }
        catch (System.Exception exc) { }
    }
    /// <summary>
    /// Only Finished grants the reward. Exceptions thrown from GiveReward are swallowed inside the
    /// ad callback.
    /// </summary>
    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        try
        {
            switch (result)
            {
                case UnityEngine.Advertisements.ShowResult.Finished:
                    GiveReward();
                    break;
                case UnityEngine.Advertisements.ShowResult.Skipped:
                    Debug.LogWarning("Video was skipped.");
                    break;
                case UnityEngine.Advertisements.ShowResult.Failed:
                    Debug.LogError("Video failed to show.");
                    break;
            }
        }
        catch (System.Exception exc) { }
    }
    public void Show_Unity()
    {
        ShowUnityVideoAd();
    }
    /// <summary>
    /// Prefers a ready Unity ad unless AdsRemoved is 1, and falls back to the AdMob interstitial,
    /// which applies its own checks.
    /// </summary>
    public void Show_Unity_Admob()
    {
        if (!AdsDestroyed)
        {
            if (UnityEngine.Advertisements.Advertisement.IsReady() && PlayerPrefs.GetInt("AdsRemoved") != 1)
            {
                UnityEngine.Advertisements.Advertisement.Show();
            }
            else
            {
                ShowInterstitial();
            }
        }
    }
    /// <summary>
    /// Tries the Unity rewarded placement first. If ads are destroyed or that placement is not
    /// ready, it falls back to the AdMob rewarded video.
    /// </summary>
    public void Show_RewardedVideo_Unity_Admob()
    {
        try
        {
            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            options.resultCallback = HandleShowResult;
            if (!AdsDestroyed && UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
            {
                UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                ShowAdmobRewardedVideo();
            }
        }
        catch (System.Exception exc) { }
    }
    #endregion

    /// <summary>
    /// Releases only the small banner and the interstitial; the large banner and rewarded video
    /// remain.
    /// </summary>
    public void DestroyAds()
    {
        DestroySmallBanner();
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = null;
    }
    /// <summary>
    /// Reached from both networks' reward callbacks. The outcome depends on the active scene,
    /// matched by exact, case-sensitive name.
    /// </summary>
    public void GiveReward()
    {
        Scene scene = SceneManager.GetActiveScene();
        if (scene.name.Equals("complete"))
        {
        }
        else if (SceneManager.GetActiveScene().name.Equals("main_menu"))
        {
        }
    }
}
