/// <summary>
/// Config prefs controller: the game's settings.
/// </summary>
public class ConfigPrefsController
{
    /// <summary>
    /// Gems given when the victories of MainScene reach their threshold.
    /// </summary>
    public static int rewardWavesGems = 10;
}
