/// <summary>
/// Banner networks; no banner network is written yet.
/// </summary>
public enum AdsBannerProvider
{
}
