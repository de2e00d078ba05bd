using System;
using UnityEngine;
using GoogleMobileAds.Api;
using System.Collections.Generic;

public class GoogleAdsBalHit : MonoBehaviour
{
    public MainMenu mainMenu;

    private BannerView bannerView;
    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Ad callbacks may arrive outside Unity's main thread, so their work is queued here and run
    /// from Update. The queue is static and shared by every instance, and locked where used.
    /// </summary>
    public static readonly Queue<Action> ExecuteOnMainThread = new Queue<Action>();

    //Flag to tell that video has been viewed
    bool videoHasBeenWatched;

    void Start()
    {
        string appUID = "YOUR_ADMOB_APP_ID";

        MobileAds.Initialize(appUID);

        //BannerView
        RequestBanner();

        //RewardBasedVideo
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        RequestRewardBasedVideo();
    }



    // Update is called once per frame
    void Update()
    {

        //Runs the actions queued by the ad callbacks, such as granting the reward
        lock (ExecuteOnMainThread)
        while(ExecuteOnMainThread.Count > 0)
        {
			// The queue is drained completely each frame, so actions run in the order they were
			// queued.
			ExecuteOnMainThread.Dequeue().Invoke();
        }

        

    }

    #region BannerView
    private void RequestBanner()
    {
        string unitBannerUID = "YOUR_BANNER_AD_UNIT_ID";

        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(unitBannerUID, AdSize.Banner, AdPosition.Bottom);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Devices listed here receive test ads instead of live ones.
        request.TestDevices.Add("YOUR_TEST_DEVICE_ID_1");
        request.TestDevices.Add("YOUR_TEST_DEVICE_ID_2");

        // Load the banner with the request.
        bannerView.LoadAd(request);
    }
    #endregion

    #region RewardBasedVideo

    private void RequestRewardPointBasedVideo()
    {

    }

    private void RequestRewardBasedVideo()
    {
		string unitUID = "YOUR_REWARDED_AD_UNIT_ID";

        // Using the initialized AdMob app.
		AdRequest request = new AdRequest.Builder().Build();
		request.TestDevices.Add ("YOUR_TEST_DEVICE_ID_1");
		request.TestDevices.Add ("YOUR_TEST_DEVICE_ID_2");

		rewardBasedVideo.LoadAd (request, unitUID);

    }

    public void ShowRewardedAd()
    {
        // When no video has loaded yet, the call does nothing and no reward can follow.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");

		// The reward is granted only when the rewarded callback fired before closing. Closing
		// early grants nothing.
		if(videoHasBeenWatched){
			lock (ExecuteOnMainThread)
			ExecuteOnMainThread.Enqueue ( () => {
				StartCoroutine(NotifyAdViewed ());
			});
		}

		// Reset so that the next video must earn its reward again.
		videoHasBeenWatched = false;

        // Loading the next video here lets a later ShowRewardedAd find one ready.
        RequestRewardBasedVideo();
    }

	private System.Collections.IEnumerator NotifyAdViewed()
	{
		// Waits one frame before notifying the menu.
		yield return null;

		mainMenu.OnRewardForWatchAd();


	}


    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount + " " + type);

		// Amount and type are only logged. The bonus itself comes from mainMenu.OnRewardForWatchAd
		// once the ad closes.
		videoHasBeenWatched = true;

    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion
}
