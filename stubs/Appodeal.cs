// Stand-in for the Appodeal Unity plugin and its ad service. Each ad type (3 interstitial,
// 128 rewarded video) is loaded at start; show of a loaded ad uses it up and calls the listener as
// the service does on a watched ad (or, when the viewer closes it early, without the reward);
// show with none loaded shows nothing; isLoaded loads the next.
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded(bool isPrecache);
        void onInterstitialFailedToLoad();
        void onInterstitialShown();
        void onInterstitialClicked();
        void onInterstitialClosed();
    }

    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        void onRewardedVideoFinished(int amount, string name);
        void onRewardedVideoClosed(bool isFinished);
    }
}

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public const int INTERSTITIAL = 3;
        public const int REWARDED_VIDEO = 128;
        // The reward set for the placement on the service's dashboard.
        const int RewardAmount = 1;
        const string RewardName = "coins";

        static readonly HashSet<int> loaded = new HashSet<int> { INTERSTITIAL, REWARDED_VIDEO };
        static IInterstitialAdListener interstitialListener;
        static IRewardedVideoAdListener rewardedVideoListener;
        // The viewer's part: set by the example when the viewer closes each video before its end.
        public static bool viewerClosesEarly;

        public static void setInterstitialCallbacks(IInterstitialAdListener listener) => interstitialListener = listener;

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => rewardedVideoListener = listener;

        public static bool isLoaded(int adTypes)
        {
            if (loaded.Add(adTypes))
            {
                if (adTypes == INTERSTITIAL) interstitialListener?.onInterstitialLoaded(false);
                if (adTypes == REWARDED_VIDEO) rewardedVideoListener?.onRewardedVideoLoaded();
            }
            return true;
        }

        public static bool show(int adTypes)
        {
            if (!loaded.Remove(adTypes)) return false;
            if (adTypes == INTERSTITIAL)
            {
                interstitialListener?.onInterstitialShown();
                interstitialListener?.onInterstitialClosed();
            }
            if (adTypes == REWARDED_VIDEO)
            {
                rewardedVideoListener?.onRewardedVideoShown();
                if (!viewerClosesEarly) rewardedVideoListener?.onRewardedVideoFinished(RewardAmount, RewardName);
                rewardedVideoListener?.onRewardedVideoClosed(!viewerClosesEarly);
            }
            return true;
        }
    }
}
