/*
 * Exercises the victories panel and the chest through Host commands, reading the results back from
 * PlayerPrefs, static controller fields and objects found in the scene. Host.Wait advances
 * simulated time, so the waits follow each panel's and chest's timeline. In MapScene the victory
 * trigger opens a chest instead of granting gems.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Through the start's scene and prefab layouts: the victories panel and the chest.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Looked up on every access, so it yields null once the panel is destroyed.
    /// </summary>
    static VictoriesUI Panel => Object.FindObjectOfType<VictoriesUI>();

    [Fact]
    public void VictoriesInMainSceneGiveGemsAtTheThreshold()
    {
        Host.Begin();
        Host.Run("set playerGems 5");
        Host.Run("set playerVictories 10");
        Host.Run("victories add");
        Host.Wait(2.1f);

        // Starting from 5 gems, one reward gives 5 + rewardWavesGems, and the victory counter is
        // reset to 0.
        int gems = 5 + ConfigPrefsController.rewardWavesGems;
        Assert.Equal(gems, PlayerPrefs.GetInt("playerGems"));
        Assert.Equal(0, PlayerPrefs.GetInt("playerVictories"));
        Assert.Equal("+" + ConfigPrefsController.rewardWavesGems, Object.FindObjectOfType<RewardAnimation>().textReward.text);
        Assert.Equal(gems.ToString(), Object.FindObjectOfType<UIController>().textGems.text);
        // At 5.3 seconds all slots are off. By 7.0 seconds the panel and the reward animation are
        // gone.
        Host.Wait(3.2f);
        Assert.All(Panel.imageSlot, image => Assert.Equal("SlotOff", image.sprite.name));
        Host.Wait(1.7f);
        Assert.Null(Panel);
        Assert.Null(Object.FindObjectOfType<RewardAnimation>());
    }

    [Fact]
    public void VictoriesInMapSceneOpenTheBronzeChest()
    {
        Host.Begin();
        Host.Run("scene MapScene");
        Host.Run("set playerVictoriesMap 6");
        Host.Run("victories add");
        Host.Wait(2.1f);

        Assert.Equal(0, PlayerPrefs.GetInt("playerVictoriesMap"));
        Assert.NotNull(Object.FindObjectOfType<ChestController>());
        // A time scale of 0 shows that the open chest pauses the game.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void VictoriesBelowTheThresholdGiveNoReward()
    {
        Host.Begin();
        Host.Run("set playerVictories 3");
        Host.Run("victories add");

        // With 3 stored, only the first two of the ten slots are lit. After the full 7 seconds
        // nothing is rewarded.
        Assert.Equal(new[] { "SlotOn", "SlotOn" }.Concat(Enumerable.Repeat("SlotOff", 8)),
            Panel.imageSlot.Select(image => image.sprite.name));
        Host.Wait(7);
        Assert.Equal(3, PlayerPrefs.GetInt("playerVictories"));
        Assert.Equal(0, PlayerPrefs.GetInt("playerGems"));
    }

    [Fact]
    public void VictoriesShownAtTheThresholdStillGiveTheRewardOnce()
    {
        Host.Begin();
        Host.Run("set playerVictories 10");
        Host.Run("victories show");
        Host.Wait(7);
        // The second showing finds the counter already at 0, so the gems hold a single reward.
        Host.Run("victories show");
        Host.Wait(7);

        Assert.Equal(ConfigPrefsController.rewardWavesGems, PlayerPrefs.GetInt("playerGems"));
        Assert.Equal(0, PlayerPrefs.GetInt("playerVictories"));
    }

    [Fact]
    public void ChestDrawsSavesAndShowsEachCardOnce()
    {
        Host.Begin();
        Host.Run("scene MapScene");
        // The chest is built from its prefab and initialized by hand rather than through a
        // victory.
        GameObject chest = Object.Instantiate(Resources.Load("Canvas/Chest/BronzeChest")) as GameObject;
        chest.GetComponent<ChestController>().Initialize();
        ChestUI chestUI = Object.FindObjectOfType<ChestUI>();
        int cards = PlayerPrefsController.cardEffectArray.Count;

        // A tap before the 2.6-second wait draws nothing.
        Host.Run("tap 0");
        Assert.Equal(cards, PlayerPrefsController.cardEffectArray.Count);
        Host.Wait(2.6f);
        Host.Run("tap 0");
        // The grade list grows along with the effect list. Both are saved as comma-joined
        // PlayerPrefs strings.
        Assert.Equal(cards + 1, PlayerPrefsController.cardGradeArray.Count);
        Assert.Equal(string.Join(",", PlayerPrefsController.cardEffectArray), PlayerPrefs.GetString("cardEffectArray"));
        Assert.Equal(string.Join(",", PlayerPrefsController.cardGradeArray), PlayerPrefs.GetString("cardGradeArray"));
        Host.Wait(0.8f);
        // After 0.8 seconds the drawn card sits under the left slot with the last effect and the
        // Bronze grade, and the slot background is hidden.
        CardUI face = Object.FindObjectOfType<CardUI>();
        Assert.Same(chestUI.transformCardLeft, face.transform.parent);
        Assert.Equal(PlayerPrefsController.cardEffectArray.Last().ToString(), face.textEffect.text);
        Assert.Equal("Bronze", face.textGrade.text);
        Assert.False(chestUI.imageBackgroundCardLeft.enabled);
        // Each slot draws once: tapping 0 again adds nothing, while tapping 1 draws the second
        // card.
        Host.Run("tap 0");
        Assert.Equal(cards + 1, PlayerPrefsController.cardEffectArray.Count);
        Host.Run("tap 1");
        Assert.Equal(cards + 2, PlayerPrefsController.cardEffectArray.Count);

        Host.Wait(4.1f);
        // Unity's == reports destroyed objects as null. Closing also restores the time scale and
        // closes the store sub-window.
        Assert.True(chest == null);
        Assert.True(chestUI == null);
        Assert.Equal(1, Time.timeScale);
        Assert.False(UIStoreMenu.IsSubWindowOpen);
    }
}
