/// <summary>
/// Interstitial networks; no interstitial network is written yet.
/// </summary>
public enum AdsInterstitialProvider
{
}
