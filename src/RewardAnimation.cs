using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward animation: shows the gems won, then removes itself.
/// </summary>
public class RewardAnimation : MonoBehaviour
{
    public Text textReward;

    /// <summary>
    /// Shows "+gems" growing in on unscaled time, then destroys its object.
    /// </summary>
    /// <param name="gems">Gems.</param>
    public void SetData(int gems)
    {
        textReward.text = "+" + gems;
        transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        LeanTween.scale(gameObject, new Vector3(1, 1, 1), 0.5f).setEase(LeanTweenType.easeOutElastic).setIgnoreTimeScale(true);
        LeanTween.delayedCall(1.5f, FinishedAnimation).setIgnoreTimeScale(true);
    }

    private void FinishedAnimation()
    {
        Destroy(gameObject);
    }
}
