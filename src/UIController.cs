using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI controller of MainScene.
/// </summary>
public class UIController : MonoBehaviour
{
    public Text textGems;

    /// <summary>
    /// Shows the stored gems; isAnimated also pulses the counter.
    /// </summary>
    /// <param name="isAnimated">Pulse the counter.</param>
    public void UpdateUIGems(bool isAnimated)
    {
        textGems.text = PlayerPrefs.GetInt("playerGems").ToString();
        if (isAnimated == true)
        {
            LeanTween.scale(textGems.rectTransform, new Vector3(1.3f, 1.3f, 1.3f), 0.25f).setLoopPingPong(1).setIgnoreTimeScale(true);
        }
    }
}
