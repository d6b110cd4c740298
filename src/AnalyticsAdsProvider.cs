/// <summary>
/// Ad network, as sent to analytics.
/// </summary>
public enum AnalyticsAdsProvider
{
    AppLovin
}
