using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ad manager that exposes itself through a static instance; Awake assigns it, so with several
/// copies the last one to wake wins.
/// </summary>
public class AdsManagerLandelio : MonoBehaviour
{
    public static AdsManagerLandelio instance;
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private int counter = 0;

    [Header("Admob")]
    [Space(1)]
    [Header("--------------------------------------------------------------------")]
    [Header("Android")]
    public string androidAdmobAppId;
    public string androidAdmobBanner;
    public string androidAdmobInterstitial;
    public string androidAdmobRewardedVideoID;
    string androidAdmobTestAppId;
    string androidAdmobTestBanner;
    string androidAdmobTestInterstitial;
    string androidAdmobRewardedVideoTest;
    [Header("iOS")]
    public string iosAdmobAppId;
    public string iosAdmobBanner;
    public string iosAdmobInterstitial;
    public string IosAdmobRewardedVideoID;
    string iosAdmobTestAppId;
    string iosAdmobTestBanner;
    string iosAdmobTestInterstitial;
    string iosAdmobRewardedVideoTest;

    public enum TestingDevice { galaxyE7, J7, galaxyTabA };
    AdsManagerLandelio.Mode gameMode;
    public TestingDevice device;

    [Header("--------------------------------------------------------------------")]
    [Space(5)]
    private string appId;
    private bool isTestMode;

    private string adUnitIdBanner;
    private string adUnitIdInterstitial;
    private string adUnitIDRewardedVideo;

    public enum Mode
    {
        Live, Test
    };
    string deviceID;

    /// <summary>
    /// Test ids and the device id are set here so they are ready before Start picks ids and
    /// requests ads.
    /// </summary>
    void Awake()
    {
        instance = this;

        SetUpTestIds();
        SetTestDeviceID();

        if (gameMode == Mode.Test)
            isTestMode = true;
        else
            isTestMode = false;

        isTestMode = false;

    }

    /// <summary>
    /// Initialization comes before the first banner and interstitial requests, which use the app id
    /// chosen here.
    /// </summary>
    void Start()
    {

        if (isTestMode)
        {
            appId = androidAdmobTestAppId;
        }
        else
        {
            appId = androidAdmobAppId;
        }

        MobileAds.Initialize(appId);
        RequestBanner();
        RequestInterstitial();
    }
    #region AdMob

    /// <summary> 
    /// Set Test Admob Ids
    /// </summary>

    private void SetUpTestIds()
    {
        #region Test AdMob IDs

        androidAdmobTestAppId = "ca-app-pub-3940256099942544~3347511713";
        androidAdmobTestBanner = "ca-app-pub-3940256099942544/6300978111";
        androidAdmobTestInterstitial = "ca-app-pub-3940256099942544/1033173712";
        androidAdmobRewardedVideoTest = "ca-app-pub-3940256099942544/5224354917";

        //Test iOS ( Be Only Added for Completeness )
        iosAdmobTestAppId = "ca-app-pub-3940256099942544~1458002511";
        iosAdmobTestBanner = "ca-app-pub-3940256099942544/2934735716";
        iosAdmobTestInterstitial = "ca-app-pub-3940256099942544/4411468910";
        iosAdmobRewardedVideoTest = "ca-app-pub-3940256099942544/1712485313";
        #endregion
    }


    /// <summary>
    /// Set Test Devide For emulator, we can also Add Physical devices if we need.
    /// </summary>
    private void SetTestDeviceID()
    {
        // Maps the device chosen in the inspector to the id passed to AddTestDevice in every
        // request.
        if (device == TestingDevice.galaxyE7)
            deviceID = "YOUR_TEST_DEVICE_ID_1";
        else if (device == TestingDevice.J7)
            deviceID = "YOUR_TEST_DEVICE_ID_2";
        else if (device == TestingDevice.galaxyTabA)
            deviceID = "YOUR_TEST_DEVICE_ID_3";
        else
            deviceID = "0123456789ABCDEF0123456789ABCDEF";
    }



    /// <summary>
    /// Create Ad Request To display Ads, its more Flexibile to cahnge targeting frequently
    /// </summary>
    /// <returns>returns created Ad Request</returns>
    private AdRequest CreateAdRequest()
    {
        // A new request is built on each call, so banner and interstitial loads share the same
        // targeting settings.
        return new AdRequest.Builder()
        .AddTestDevice(AdRequest.TestDeviceSimulator)
        .AddTestDevice(deviceID)
        .AddKeyword("game")
        .SetGender(Gender.Male)
        .SetBirthday(new DateTime(1985, 1, 1))
        .TagForChildDirectedTreatment(false)
        .AddExtra("color_bg", "9B30FF")
        .Build();
    }


    /// <summary>
    /// Request Banner for Admob Manager
    /// </summary>
    public void RequestBanner()
    {

        // Only the Android ids are chosen here, whatever the platform.
        if (isTestMode)
        {
            adUnitIdBanner = androidAdmobTestBanner;            
        }
        else
        {
            adUnitIdBanner = androidAdmobBanner;
        }



        // The old banner is destroyed before it is replaced, so repeated calls do not leave an
        // earlier native view on screen.
        if (bannerView != null)
            bannerView.Destroy();


        // Smart banner anchored at the top of the screen; the handlers are attached before LoadAd
        // so no load event is missed.
        bannerView = new BannerView(adUnitIdBanner, AdSize.SmartBanner, AdPosition.Top);

        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerView.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        //   Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load the banner with the request.
        bannerView.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// Builds a fresh interstitial on each call and destroys the previous one first.
    /// </summary>
    public void RequestInterstitial()
    {
        
        if (isTestMode)
        {
            adUnitIdInterstitial = androidAdmobTestInterstitial;            
        }
        else
        {
            adUnitIdInterstitial = androidAdmobInterstitial;
        }


        if (interstitial != null)
            interstitial.Destroy();

        interstitial = new InterstitialAd(adUnitIdInterstitial);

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

        // Load the interstitial with the request.
        interstitial.LoadAd(CreateAdRequest());
    }




    public void ShowInterstitial()
    {
        // If no ad is loaded yet, nothing is shown and a new load starts instead, so a later call
        // may succeed.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            RequestInterstitial();
        }

    }
    public void ShowBanner()
    {
        // These three use bannerView directly and assume RequestBanner has already run; bannerView
        // is null until Start.
        bannerView.Show();
    }
    public void HideBanner()
    {
        bannerView.Hide();
    }
    public void DesroyBanner()
    {
        bannerView.Destroy();
    }
#endregion
    /// <summary>
    /// Method For External Classes to Show Interstitial Ad
    /// </summary>
    public void ShowAd()
    {
        ShowInterstitial();
    }

    /// <summary>
    /// Shows a Unity Ads ad, for the store's back button.
    /// </summary>
    public void ShowUnityAd()
    {
        Advertisement.Show();
    }


    #region Ad Callbacks

    /// <summary>
    /// The callbacks only log; no reload happens after a failure or a close.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
    #endregion
}
