/// <summary>
/// Kind of ad, as sent to analytics.
/// </summary>
public enum AnalyticsAdsType
{
    VideoReward
}
