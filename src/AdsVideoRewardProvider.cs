/// <summary>
/// Video reward networks that the engine can start.
/// </summary>
public enum AdsVideoRewardProvider
{
    AppLovin
}
