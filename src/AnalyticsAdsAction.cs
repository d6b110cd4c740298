/// <summary>
/// What happened to an ad, as sent to analytics.
/// </summary>
public enum AnalyticsAdsAction
{
    Impression,
    Completed,
    Skip
}
