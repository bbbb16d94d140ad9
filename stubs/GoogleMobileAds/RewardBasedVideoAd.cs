// Stand-in for the ad network's rewarded video: no network. Showing it prints that the video of
// that unit id was shown and hands the reward back at once.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        public event Action OnAdRewarded;

        public void Show(string adUnitId)
        {
            Console.WriteLine("rewarded video " + adUnitId + " shown");
            OnAdRewarded?.Invoke();
        }
    }
}
