// Stand-in for the Google Mobile Ads plug-in: no ad service is reached. The banner writes what it
// would show; the rewarded video loads at once and, when shown, plays through to its reward.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>
        /// Does nothing here, while the plug-in's Initialize starts the Mobile Ads SDK.
        /// </summary>
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public List<string> TestDevices = new List<string>();

        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize { Width = 320, Height = 50 };
        public int Width, Height;
    }

    public enum AdPosition { Top, Bottom }

    public class BannerView
    {
        readonly string shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) =>
            shown = $"banner {adUnitId} {adSize.Width}x{adSize.Height} at {position}";

        public void LoadAd(AdRequest request) => Debug.Log(shown);
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward is fixed here at type Reward, amount 1, whereas a real ad pays what its
            // ad unit is set to give.
            OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
