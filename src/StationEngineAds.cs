using UnityEngine;

/// <summary>
/// Station engine ads: starts the video reward networks chosen in the configuration.
/// </summary>
public class StationEngineAds : MonoBehaviour
{
    public AppLovinListener appLovinListener;
    public AppLovinProvider appLovinProvider;

    /// <summary>
    /// Status of the last video reward; None until a video plays.
    /// </summary>
    public VideoRewardStatus StatusVideo { get; set; }

    /// <summary>
    /// Initialize the ads.
    /// </summary>
    /// <param name="stationEngine">Station engine.</param>
    public void Initialize(StationEngine stationEngine)
    {
        if (stationEngine.stationEngineConfiguration.videoRewardsProviders.Contains(AdsVideoRewardProvider.AppLovin))
        {
            appLovinProvider = new AppLovinProvider();
            appLovinProvider.InitializeVideoReward(stationEngine, appLovinListener);
        }
    }
}
