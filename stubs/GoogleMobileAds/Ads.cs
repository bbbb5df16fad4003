// Stands in for the Google Mobile Ads SDK (namespace GoogleMobileAds.Api). There is no ad service
// here: every load fails with "no ad service" and nothing is ever loaded. Only a test sets the
// hooks TestLoaded (then a load succeeds and the ad can be shown); ShownCount and Shown record
// what was shown.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public readonly List<string> TestDevices = new List<string>();

        public class Builder
        {
            readonly AdRequest m_Request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                m_Request.TestDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                return m_Request;
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize IABBanner = new AdSize(468, 60);

        public int Width { get; private set; }
        public int Height { get; private set; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    /// <summary> What the three ad kinds share: loading, and the load's outcome events. </summary>
    public abstract class AdBase
    {
        const string NoService = "no ad service";

        /// <summary> Test hook: the ad counts as loaded. </summary>
        public bool TestLoaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected void Load()
        {
            if (TestLoaded)
            {
                Raise(OnAdLoaded);
            }
            else if (OnAdFailedToLoad != null)
            {
                OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = NoService });
            }
        }

        /// <summary> An ad shown opens and closes at once. </summary>
        protected void RaiseShown()
        {
            Raise(OnAdOpening);
            Raise(OnAdClosed);
        }

        void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary> A banner; Shown follows Show and Hide. </summary>
    public class BannerView : AdBase
    {
        public bool Shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request) { Load(); }
        public void Show() { Shown = true; }
        public void Hide() { Shown = false; }
    }

    /// <summary> A full-screen ad: Show, when loaded, counts it and opens and closes it at once. </summary>
    public abstract class FullScreenAd : AdBase
    {
        public int ShownCount;

        public bool IsLoaded() { return TestLoaded; }

        public void Show()
        {
            if (!TestLoaded)
            {
                return;
            }
            ShownCount++;
            RaiseShown();
        }
    }

    public class InterstitialAd : FullScreenAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request) { Load(); }
    }

    /// <summary> The one rewarded video (Instance). </summary>
    public class RewardBasedVideoAd : FullScreenAd
    {
        static RewardBasedVideoAd s_Instance;

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new RewardBasedVideoAd();
                }
                return s_Instance;
            }
        }

        RewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId) { Load(); }
    }
}
