/*
 * Wraps AppLovin rewarded-video calls for the station engine. InitializeVideoReward links the
 * listener back to this provider, starts the SDK once and requests an ad. ShowVideoReward records
 * the placement, marks the video as playing, shows it and requests the next ad, and the listener
 * later reads LastPosition for analytics. InitializeVideoReward must run first, since the other
 * methods use stationEngine.
 */
using UnityEngine;

public class AppLovinProvider {

	bool alreadyInitialized = false;
	StationEngine stationEngine;
	public AppLovinListener appLovinListener;
	AnalyticsAdsPosition lastPosition;

	public AnalyticsAdsPosition LastPosition {
		get {return lastPosition;}
	}

	void Start () {

	}
	

	public void InitializeVideoReward (StationEngine _stationEngine, AppLovinListener _appLovinListener) {
		appLovinListener = _appLovinListener;
		appLovinListener.Initialize (this);

		stationEngine = _stationEngine;

		stationEngine.PostDebugInfo ("APPLOVIN - Initializing Video Reward");
		
		// Later calls skip the SDK start but still rewire the listener and request an ad.
		if (!alreadyInitialized) {
			AppLovin.InitializeSdk ();
			alreadyInitialized = true;
		}

		RequestVideoReward ();
	}
	
	
	public bool CheckVideoRewardReady () {
		return AppLovin.IsIncentInterstitialReady ();
	}

	
	public void ShowVideoReward (AnalyticsAdsPosition _position) {
		stationEngine.PostDebugInfo ("APPLOVIN - Showing Video Reward");

		// With no ad ready nothing happens, so position and status keep their old values.
		if (AppLovin.IsIncentInterstitialReady ()) {
			lastPosition = _position;
			stationEngine.SendAnalyticAd(AnalyticsAdsType.VideoReward, AnalyticsAdsAction.Impression, 
				lastPosition, AnalyticsAdsProvider.AppLovin);
			
			stationEngine.stationEngineAds.StatusVideo = VideoRewardStatus.Playing;
			AppLovin.ShowRewardedInterstitial ();
			RequestVideoReward ();
		}
	}

	
	public void CheckRoutineVideoReward () {
		bool isVideoReady = CheckVideoRewardReady ();
		if (!isVideoReady) {
			RequestVideoReward ();
		}
		
		stationEngine.PostDebugInfo ("APPLOVIN - Routine check (VIDEO REWARD): " + isVideoReady.ToString ());
	}


	void RequestVideoReward () {
		AppLovin.LoadRewardedInterstitial ();
	}
}
