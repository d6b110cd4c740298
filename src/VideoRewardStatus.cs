/// <summary>
/// State of the last rewarded video: None until one plays.
/// </summary>
public enum VideoRewardStatus
{
    None,
    Playing,
    Completed,
    Skipped
}
