/*
 * Keeps a single ad-managing object alive across scene loads and drives Google Mobile Ads through
 * it: a bottom banner, two separate interstitials and the SDK's shared rewarded video. Start
 * creates the banner and loads both interstitials using ad unit id strings that must already be
 * set on the object. Every load reuses one AdRequest built at field initialisation. Each show
 * method displays its ad when loaded and then requests a replacement either way. isShowingBanner
 * records banner visibility so hide and show calls are forwarded only on a change, and the event
 * handlers do nothing beyond printing to the console.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GG : MonoBehaviour
{

    /// <summary>
    /// Created in RequestBanner, which Start calls, so OnHideBanner and OnShowBanner need Start to
    /// have run first or they dereference null.
    /// </summary>
    private BannerView bannerView;
    /// <summary>
    /// Reassigned to a fresh InterstitialAd by every RequestInterstitial_GameOver call, so a
    /// reference taken earlier keeps pointing at the previous ad object.
    /// </summary>
    public InterstitialAd interstitial_gameover;
    public InterstitialAd interstitial_other;
    /// <summary>
    /// Taken from the SDK-wide RewardBasedVideoAd.Instance in Start rather than constructed, so it
    /// is the same object on every call.
    /// </summary>
    public RewardBasedVideoAd rewardBasedVideo;

    private static string outputMessage = string.Empty;
    /// <summary>
    /// Points at the first GG to wake; any later copy destroys its own GameObject in Awake.
    /// </summary>
    public static GG Instance = null;

    /// <summary>
    /// Smoothed frame time, updated each frame by Update; it starts at zero and climbs toward the
    /// real frame time.
    /// </summary>
    private float deltaTime = 0.0f;

    public bool hasRequestBanner;

    /// <summary>
    /// Set true by RequestBanner as soon as the banner is created, before any Show call.
    /// </summary>
    public bool isShowingBanner;

    [HideInInspector]
    public string adUntId;
    [HideInInspector]
    public string adUnitid;
    [HideInInspector]
    public string adUnitid2;
    [HideInInspector]
    public string adUnItId;
    [HideInInspector]
    public string adUnItId2;
    [HideInInspector]
    public string adUnItid;
    [HideInInspector]
    public string str =  "ca-app-pub-";

    /// <summary>
    /// Built once when the component is instantiated and shared by the banner, both interstitials
    /// and the rewarded video; AddTestDevice marks the listed devices to receive test ads.
    /// </summary>
    AdRequest request = new AdRequest.Builder()
           .AddTestDevice("SIMULATOR")
           .AddTestDevice("6d78a93a45bc742c")
   .Build();

    void Awake()
    {
        // The first instance claims the static slot, so scripts reaching ads through GG.Instance
        // get the survivor even after reloading a scene that holds another copy.
        if (Instance == null)
        {
            Instance = this;

            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // The whole GameObject is destroyed, not just this component, so nothing else on a
            // duplicate object survives either.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Setter only: callers can store a message in the static field, but this property has no way
    /// to read it back.
    /// </summary>
    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    // Use this for initialization
    public void Start()
    {
       // The rewarded video is only bound here, not loaded; the first OnShowRewardBasedVideo call
       // finds it not loaded and requests it.
       rewardBasedVideo = RewardBasedVideoAd.Instance;
       RequestBanner();
       RequestInterstitial_Other();
       RequestInterstitial_GameOver();
    }

    public void Update()
    {
        // Exponential moving average with factor 0.1: if deltaTime is 0.016 and this frame took
        // 0.026, it becomes 0.016 + 0.010 × 0.1 = 0.017.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    public void OnHideBanner()
    {
        // The flag guard keeps repeated hide calls from reaching the banner, and the matching show
        // guard does the same for show calls.
        if (isShowingBanner)
        {
            bannerView.Hide();
            isShowingBanner = false;
        }
    }

    public void OnShowBanner()
    {
        if (!isShowingBanner)
        {
            bannerView.Show();
            isShowingBanner = true;
        }
    }

    public void OnShowInterstitial_GameOver()
    {
        // When no ad has loaded, nothing is shown and the call only starts a new load, so a later
        // call may succeed.
        if (interstitial_gameover.IsLoaded())
        {
            interstitial_gameover.Show();

            // Requesting straight after Show replaces interstitial_gameover, so the field now
            // holds the next ad while the current one is on screen.
            RequestInterstitial_GameOver();
        }
        else
        {
            RequestInterstitial_GameOver();
        }
    }

    public void OnShowInterstitial_Other()
    {
        if (interstitial_other.IsLoaded())
        {
            interstitial_other.Show();

            RequestInterstitial_Other();
        }
        else
        {
            RequestInterstitial_Other();
        }
    }

    public void OnShowRewardBasedVideo()
    {
        // Both branches end in a new load, so the first call after Start always takes the
        // not-loaded branch and begins the first load.
        if (rewardBasedVideo.IsLoaded())
        {
            Debug.Log("111");
            rewardBasedVideo.Show();

            RequestRewardBasedVideo();
        }
        else
        {
            Debug.Log("222");
            RequestRewardBasedVideo();
        }
    }

    /// <summary>
    /// Each call constructs a new BannerView at the bottom of the screen in IAB banner size and
    /// resets the visibility flags to shown.
    /// </summary>
    void RequestBanner()
    {
        // Create a banner at the bottom of the screen.
        bannerView = new BannerView(adUntId, AdSize.IABBanner, AdPosition.Bottom);

        // Load a banner ad.
        bannerView.LoadAd(request);

        hasRequestBanner = true;
        isShowingBanner = true;
    }

    /// <summary>
    /// A new InterstitialAd is built per call because the handlers are attached to that instance;
    /// they are subscribed before LoadAd so the load result reaches them.
    /// </summary>
    public void RequestInterstitial_GameOver()
    {
        // Initialize an InterstitialAd.
        interstitial_gameover = new InterstitialAd(adUnItId);
        // Called when an ad request has successfully loaded.
        interstitial_gameover.OnAdLoaded += this.HandleGameOverInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial_gameover.OnAdFailedToLoad += this.HandleGameOverInterstitialFailedToLoad;
        // Called when an ad is shown.
        interstitial_gameover.OnAdOpening += this.HandleGameOverInterstitialOpened;
        // Called when the ad is closed.
        interstitial_gameover.OnAdClosed += this.HandleGameOverInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial_gameover.OnAdLeavingApplication += this.HandleGameOverInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial_gameover.LoadAd(request);
    }

    /// <summary>
    /// Same sequence as the game-over request, but using adUnitid and the Other handlers.
    /// </summary>
    public void RequestInterstitial_Other()
    {
        // Initialize an InterstitialAd.
        interstitial_other = new InterstitialAd(adUnitid);
        // Called when an ad request has successfully loaded.
        interstitial_other.OnAdLoaded += this.HandleOtherInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial_other.OnAdFailedToLoad += this.HandleOtherInterstitialFailedToLoad;
        // Called when an ad is shown.
        interstitial_other.OnAdOpening += this.HandleOtherInterstitialOpened;
        // Called when the ad is closed.
        interstitial_other.OnAdClosed += this.HandleOtherInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial_other.OnAdLeavingApplication += this.HandleOtherInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial_other.LoadAd(request);
    }

    /// <summary>
    /// Loads into the shared rewarded video object with adUnItid; the same request object is reused
    /// here.
    /// </summary>
    public void RequestRewardBasedVideo()
    {
        // Load the rewarded video ad with the request.
        rewardBasedVideo.LoadAd(request, adUnItid);
    }

    /// <summary>
    /// Unlike OnShowRewardBasedVideo, this shows without requesting a replacement and only prints a
    /// message when nothing is loaded.
    /// </summary>
    private void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet");
        }
    }

    //--------------------------------
    #region Banner callback handlers

    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // args.Message carries the SDK's reason for the failed load.
        MonoBehaviour.print("HandleFailedToReceiveAd event received" + " with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    /// <summary>
    /// These handlers are attached in RequestInterstitial_GameOver; they print the same text as the
    /// Other handlers, so console output does not tell the two interstitials apart.
    /// </summary>
    public void HandleGameOverInterstitialLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");

    }

    public void HandleGameOverInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received" + " with message: " + args.Message);
    }

    public void HandleGameOverInterstitialOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    public void HandleGameOverInterstitialClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleGameOverInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    /// <summary>
    /// Attached in RequestInterstitial_Other to each newly created interstitial_other.
    /// </summary>
    public void HandleOtherInterstitialLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");

    }

    public void HandleOtherInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received" + " with message: " + args.Message);
    }

    public void HandleOtherInterstitialOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    public void HandleOtherInterstitialClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleOtherInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region NativeExpress callback handlers

    public void HandleNativeExpressAdLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpresseAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdFailedToReceiveAd event received" + " with message: " + args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLeftApplication event received");
    }
    #endregion

    #region RewardBasedVideo callback handlers

    /// <summary>
    /// Signatures match the RewardBasedVideoAd events, with Reward in place of EventArgs for the
    /// reward event.
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion
}
