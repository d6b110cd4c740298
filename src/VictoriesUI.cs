/*
 * Shows a slide-in panel of victory slots for the active scene, can animate a newly won victory
 * into its slot, and pays a reward once the required count is reached. Initialize reads the saved
 * count and the required total for MainScene or MapScene and lights the slots. Show slides the
 * panel in. On completion it either runs the victory icon animation or only checks the reward.
 * When the row is full, CheckSpawnChest grants gems or spawns a chest, resets the saved count, and
 * the slots are then cleared one by one. Update hides the panel three unscaled seconds after it is
 * marked as showing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VictoriesUI : MonoBehaviour
{
    public RectTransform[] transformSlot;
    public Image[] imageSlot;
    public Sprite spriteSlotOff;
    public Sprite spriteSlotOn;
    public RectTransform transformWindow;
    public RectTransform transformVictory;
    public Image imageVictory;

    /// <summary>
    /// Anchored positions for the hidden and shown panel, one pair per scene. Show and Hide pick a
    /// pair by the active scene name.
    /// </summary>
    private Vector2 positionHiddenMain = new Vector2(0, 50);
    private Vector2 positionShownMain = new Vector2(0, -28);
    private Vector2 positionHiddenMap = new Vector2(-28, 50);
    private Vector2 positionShownMap = new Vector2(-28, 0);

    private const float showTimeLimit = 3;

    /// <summary>
    /// Victories needed to fill a row: 10 in MainScene, 6 in MapScene.
    /// </summary>
    private const int victoriesMain = 10;
    private const int victoriesMap = 6;

    /// <summary>
    /// Static, so every instance shares it. It is set when the saved count already meets the
    /// requirement and cleared by Hide.
    /// </summary>
    public static bool IsRequiredIdleScreen;
    private int actualVictories;
    private int victoriesRequired;

    private bool isShowing;
    private bool isAddingVictory;
    private bool isChestCleared;

    private float showTimeCounter;
    /// <summary>
    /// Index of the next slot HideSlot clears. It counts down from the last required slot.
    /// </summary>
    private int slotCounterHide;

    /// <summary> isAddingVictory should be true if acquired a victory.
    /// For simple events, it should be false.
    /// </summary>
    public void Initialize(bool isAddingVictory)
	{
        this.isAddingVictory = isAddingVictory;

        transformVictory.gameObject.SetActive(false);

        // When a victory is being added, its slot is left off so the flying icon can fill it.
        int victoryNeeded = 0;
        if (this.isAddingVictory == true)
        {
            victoryNeeded = 1;
        }

        if (SceneManager.GetActiveScene().name == "MainScene")
        {
            actualVictories = PlayerPrefs.GetInt("playerVictories", 0);
            victoriesRequired = victoriesMain;
            transformWindow.anchoredPosition = positionHiddenMain;
        }
        else if (SceneManager.GetActiveScene().name == "MapScene")
        {
            actualVictories = PlayerPrefs.GetInt("playerVictoriesMap", 0);
            victoriesRequired = victoriesMap;
            transformWindow.anchoredPosition = positionHiddenMap;
        }

        /// Disable slots which still not acquired.
        for (int i = 0; i < imageSlot.Length; i++)
        {
            // Slots at or beyond the scene's requirement keep their sprite.
            if (i < victoriesRequired)
            {
                // Example: with 10 required, 3 saved and a victory being added, 3 - 1 = 2. Slots 0
                // and 1 are lit and slots 2 to 9 are off, and SpawnVictory then flies the icon to
                // slot 2, which is actualVictories - 1.
                if (actualVictories - victoryNeeded <= i)
                {
                    imageSlot[i].sprite = spriteSlotOff;
                }
                else
                {
                    imageSlot[i].sprite = spriteSlotOn;
                }
            }
        }

        // A row already full at load is flagged here, and FinishedShowing picks the flag up to run
        // the reward check.
        if (actualVictories >= victoriesRequired)
        {
            IsRequiredIdleScreen = true;
        }
    }

    /// <summary> Show the ui panel.
    /// </summary>
    public void Show()
    {
        // Cancels tweens registered on this GameObject before the slide-in starts.
        LeanTween.cancel(gameObject);

        Vector3 destination = Vector3.zero;
        if (SceneManager.GetActiveScene().name == "MainScene")
        {
            destination = positionShownMain;
        }
        else if (SceneManager.GetActiveScene().name == "MapScene")
        {
            destination = positionShownMap;
        }
        // The panel slides in over 0.75 seconds after a half-second delay, on unscaled time.
        LeanTween.move(transformWindow, destination, 0.75f).setEase(LeanTweenType.easeInOutSine)
            .setDelay(0.5f).setIgnoreTimeScale(true).setOnComplete(FinishedShowing);
    }

    private void FinishedShowing()
    {
        // With a new victory, isShowing and the Update countdown start only after the icon
        // animation ends.
        if (isAddingVictory == true)
        {
            SpawnVictory();
        }
        else
        {
            /// This is still necessary to force out if required due another victory acquired.
            if (IsRequiredIdleScreen == true)
            {
                CheckSpawnChest();
            }
            isShowing = true;  
        }   
    }

    /// <summary> Hide the ui panel.
    /// </summary>
    public void Hide()
    {
        Vector3 destination = Vector3.zero;
        if (SceneManager.GetActiveScene().name == "MainScene")
        {
            destination = positionHiddenMain;
        }
        else if (SceneManager.GetActiveScene().name == "MapScene")
        {
            destination = positionHiddenMap;
        }

        LeanTween.cancel(gameObject);
        LeanTween.move(transformWindow, destination, 1.0f).setEase(LeanTweenType.easeInOutSine)
            .setIgnoreTimeScale(true).setOnComplete(FinishedHiding);
        // Clearing isShowing here keeps Update from calling Hide again during the slide-out.
        isShowing = false;
        IsRequiredIdleScreen = false;
    }

    private void FinishedHiding()
    {
        // The panel destroys itself once the slide-out completes.
        Destroy(gameObject);
    }

    private void SpawnVictory()
    {
        // The icon starts at five times its size and shrinks to normal while moving onto its slot.
        transformVictory.localScale = new Vector3(5.0f, 5.0f, 5.0f);

        transformVictory.gameObject.SetActive(true);

        float time = 0.5f;
        float delay = 0.25f;
        LeanTweenType leanTweenType = LeanTweenType.easeInOutSine;
        LeanTween.scale(transformVictory, new Vector3(1, 1, 1), time).setDelay(delay).setEase(leanTweenType).setIgnoreTimeScale(true);
        LeanTween.move(transformVictory, transformSlot[actualVictories - 1].anchoredPosition, time)
            .setDelay(delay).setEase(leanTweenType)
            .setIgnoreTimeScale(true).setOnComplete(FinishedSpawningVictory);
    }

    private void FinishedSpawningVictory()
    {
        float time = 0.4f;

        // Pulses the icon to 1.5 times its size and back while tinting it white to yellow and
        // back, each leg taking 0.4 seconds.
        LeanTween.scale(imageVictory.gameObject, new Vector3(1.5f, 1.5f, 1.5f), time).setEase(LeanTweenType.easeInOutSine)
            .setLoopPingPong(1).setIgnoreTimeScale(true);
        LeanTween.value(imageVictory.gameObject, Color.white, Color.yellow, time)
                .setOnUpdate(
                    (Color val) => {
                        imageVictory.color = val;
                    }).setLoopPingPong(1).setIgnoreTimeScale(true).setOnComplete(FinishedSpawnAnimation);

        // The reward check runs as the pulse starts. When the pulse completes, the slots are
        // cleared if a reward was given.
        CheckSpawnChest();
    }

    private void FinishedSpawnAnimation()
    {
        if (isChestCleared == true)
        {
            // Slots are cleared from the last one down. With 6 required, calls at 0.5, 0.7 and so
            // on up to 1.5 seconds clear slots 5 to 0.
            slotCounterHide = victoriesRequired - 1;
            for (int i = 0; i < victoriesRequired; i++)
            {
                LeanTween.delayedCall(0.5f + (i * 0.2f), HideSlot).setIgnoreTimeScale(true);
            }   
        }

        isShowing = true;
    }

    private void HideSlot()
    {
        if (slotCounterHide == victoriesRequired - 1)
        {
            // The first call, on the highest slot, also hides the victory icon.
            transformVictory.gameObject.SetActive(false);
        }
        
        if (imageSlot[slotCounterHide] != null)
        {
            imageSlot[slotCounterHide].sprite = spriteSlotOff;
        }

        slotCounterHide -= 1;
    }

    private void CheckSpawnChest()
    {
        // Either scene resets its saved counter to 0, and PlayerPrefs.Save runs only when the row
        // was full.
        if (actualVictories >= victoriesRequired)
        {
            isChestCleared = true;
            if (SceneManager.GetActiveScene().name == "MainScene")
            {
                // MainScene adds the configured gem reward to the saved gems, shows the reward
                // canvas with that amount and refreshes the gem display.
                PlayerPrefs.SetInt("playerGems",
                    PlayerPrefs.GetInt("playerGems") + ConfigPrefsController.rewardWavesGems);
                PlayerPrefs.SetInt("playerVictories", 0);

                GameObject rewardGO = Instantiate(Resources.Load("Canvas/CanvasCrystalReward")) as GameObject;
                RewardAnimation rewardAnimation = rewardGO.GetComponent<RewardAnimation>();
                rewardAnimation.SetData(ConfigPrefsController.rewardWavesGems);

                UIController uiController = GameObject.FindGameObjectWithTag("GameController").GetComponent<UIController>();
                uiController.UpdateUIGems(true);
            }
            else if (SceneManager.GetActiveScene().name == "MapScene")
            {
                // MapScene spawns a bronze chest window instead of gems.
                PlayerPrefs.SetInt("playerVictoriesMap", 0);

                GameObject chestGO = Instantiate(Resources.Load("Canvas/Chest/BronzeChest")) as GameObject;
                ChestController chestController = chestGO.GetComponent<ChestController>();
                chestController.Initialize();
            }

            PlayerPrefs.Save();
        }
    }

    private void Update()
    {
        if (isShowing)
        {
            // Unscaled time lets the three-second display limit run even when Time.timeScale is
            // zero.
            showTimeCounter += Time.unscaledDeltaTime;
            if (showTimeCounter >= showTimeLimit)
            {
                Hide();
            }
        }
    }
}
