/// <summary>
/// Place in the game where an ad is shown.
/// </summary>
public enum AnalyticsAdsPosition
{
    Store
}
