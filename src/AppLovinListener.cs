using UnityEngine;

public class AppLovinListener : MonoBehaviour {
	
	public StationEngine stationEngine;
	AppLovinProvider appLovinProvider;
	
	void Start () {
		
	}
	
	public void Initialize (AppLovinProvider _appLovinProvider) {
		appLovinProvider = _appLovinProvider;
		
		// The SDK sends events to this GameObject by name, so keep its name unchanged.
		AppLovin.SetUnityAdListener (gameObject.name);
	}
	
	void onAppLovinEventReceived (string ev) {
		if (ev.Contains ("REWARDAPPROVEDINFO")) {
			stationEngine.stationEngineAds.StatusVideo = VideoRewardStatus.Completed;
			stationEngine.SendAnalyticAd(AnalyticsAdsType.VideoReward, AnalyticsAdsAction.Completed, 
				appLovinProvider.LastPosition, AnalyticsAdsProvider.AppLovin);
			
        } else if (ev.Contains("LOADEDREWARDED")) {
            // An ad was successfully loaded.  The ad is now cached for showing later.
        } else if (ev.Contains("LOADREWARDEDFAILED")) {
            // A rewarded video failed to load.
        } else if (ev.Contains("HIDDENREWARDED")) {
			// Only a video still Playing when hidden counts as skipped; an approved reward has
			// already set Completed.
			if (stationEngine.stationEngineAds.StatusVideo == VideoRewardStatus.Playing) {
				stationEngine.stationEngineAds.StatusVideo = VideoRewardStatus.Skipped;
				stationEngine.SendAnalyticAd(AnalyticsAdsType.VideoReward, AnalyticsAdsAction.Skip, 
					appLovinProvider.LastPosition, AnalyticsAdsProvider.AppLovin);
			}

			// Reload after every hide so another video is cached.
			AppLovin.LoadRewardedInterstitial();
            // An ad was shown, and has now been hidden from the user's view.
        }
	}

}
