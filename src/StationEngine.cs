using UnityEngine;

/// <summary>
/// Station engine: holds the engine's parts and starts them as its configuration says.
/// </summary>
public class StationEngine : MonoBehaviour
{
    public StationEngineConfiguration stationEngineConfiguration;
    public StationEngineAds stationEngineAds;
    public StationEngineLocalNotifications stationEngineLocalNotifications;
    public GoogleAnalyticsV4 googleAnalytics;

    void Start()
    {
        stationEngineAds.Initialize(this);

        if (stationEngineConfiguration.enableLocalNotifications)
        {
            stationEngineLocalNotifications.Initialize();
        }
    }

    /// <summary>
    /// Posts the debug info to the console, only when enableDebug is ticked.
    /// </summary>
    /// <param name="info">Info.</param>
    public void PostDebugInfo(string info)
    {
        if (stationEngineConfiguration.enableDebug)
        {
            Debug.Log(info);
        }
    }

    /// <summary>
    /// Sends an ad event to Google Analytics, only when enableGoogleAnalytics is ticked.
    /// </summary>
    public void SendAnalyticAd(AnalyticsAdsType type, AnalyticsAdsAction action, AnalyticsAdsPosition position, AnalyticsAdsProvider provider)
    {
        if (stationEngineConfiguration.enableGoogleAnalytics)
        {
            googleAnalytics.LogEvent(type.ToString(), action.ToString(), provider + " - " + position, 0);
        }
    }
}
