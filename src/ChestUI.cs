/*
 * Runs the two-card chest opening. It pops two face-down cards out of the chest centre, lets the
 * player flip each card once, then tears the chest windows down. Initialize captures the card
 * layout, collapses the cards and starts the intro tweens, and a delayed call then unlocks input.
 * PressCardFlip draws and saves a card, places its prefab inside the chosen card and starts a
 * two-step rotation; the rotation callbacks clear the in-flight card. Update waits until both
 * cards are flipped, then destroys the windows after a delay. Every tween ignores Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ChestUI : MonoBehaviour
{
    public RectTransform transformCardLeft;
    public RectTransform transformCardRight;

    public Image imageBackgroundCardLeft;
    public Image imageBackgroundCardRight;

    public Image imageGlowCardLeft;
    public Image imageGlowCardRight;

    public Image imageBackground;

    private CardsController cardsController;
    private AudioSource audioSource;

    private GameObject chestParentObject;
    private ChestGrade chestGrade;

    private Color colorBackground;

    /// <summary>
    /// Layout positions read from the scene in Initialize. The cards start at the centre and tween
    /// back to these.
    /// </summary>
    private Vector2 finalPositionCardLeft;
    private Vector2 finalPositionCardRight;

    /// <summary>
    /// Set only by the delayed call after the intro tweens. Until then PressCardFlip ignores every
    /// press.
    /// </summary>
    private bool finishedChestUnlock;

    private bool flippedLeft;
    private bool flippedRight;

    /// <summary>
    /// Which card the current flip belongs to (0 left, 1 right). AnimationFlipCardFinish reads it
    /// because it takes no parameter.
    /// </summary>
    private int cardFlippingIndex;

    /// <summary>
    /// Non-null while a flip animation runs, which blocks further presses. It is cleared when the
    /// second rotation completes.
    /// </summary>
    private GameObject cardFlippingObject;
    private RectTransform cardFlippingTransform;

    /// <summary>
    /// Seconds of unscaled time to wait, once both cards are flipped, before the chest windows are
    /// destroyed.
    /// </summary>
    private float timeDelayDestroy = 4;

    public void Initialize(GameObject chestParentObject, ChestGrade chestGrade)
	{
        audioSource = gameObject.GetComponent<AudioSource>();
        cardsController = GameObject.FindGameObjectWithTag("CardsController").GetComponent<CardsController>();

        this.chestParentObject = chestParentObject;
        this.chestGrade = chestGrade;

        imageGlowCardLeft.enabled = false;
        imageGlowCardRight.enabled = false;

        // The editor layout is captured before the cards are moved, because the intro tweens use
        // it as their destination.
        finalPositionCardLeft = transformCardLeft.anchoredPosition;
        finalPositionCardRight = transformCardRight.anchoredPosition;

        // A near-zero scale lets the cards start invisible at the centre and grow outward.
        transformCardLeft.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        transformCardRight.localScale = new Vector3(0.001f, 0.001f, 0.001f);

        transformCardLeft.anchoredPosition = Vector2.zero;
        transformCardRight.anchoredPosition = Vector2.zero;

        // The authored background colour becomes the fade target, and the image starts fully
        // transparent.
        colorBackground = imageBackground.color;
        imageBackground.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);

        AnimationFadeOn();
        AnimationExplodeChest();
    }

    public void PressCardFlip(int cardIndex)
    {
        // One flip at a time, none before the intro finishes, and each side only once.
        if (cardFlippingObject != null)
            return;

        if (finishedChestUnlock == false)
            return;

        if (cardIndex == 0 && flippedLeft == true)
            return;

        if (cardIndex == 1 && flippedRight == true)
            return;

        cardFlippingIndex = cardIndex;

        // The drawn card is appended to the saved lists and SaveCards is called before any
        // animation plays.
        CardBase cardBase = cardsController.DrawCard(chestGrade);
        PlayerPrefsController.cardGradeArray.Add(cardBase.CardGrade);
        PlayerPrefsController.cardEffectArray.Add(cardBase.CardEffect);
        PlayerPrefsController.SaveCards();

        string path = cardsController.GetCardPath(cardBase.CardEffect, cardBase.CardGrade);
        cardFlippingObject = Instantiate(Resources.Load(path)) as GameObject;
        cardFlippingTransform = cardFlippingObject.GetComponent<RectTransform>();

        if (cardIndex == 0)
        {
            audioSource.Play();
            flippedLeft = true;
            imageGlowCardLeft.enabled = false;
            cardFlippingTransform.SetParent(transformCardLeft);
        }

        else if (cardIndex == 1)
        {
            audioSource.Play();
            flippedRight = true;
            imageGlowCardRight.enabled = false;
            cardFlippingTransform.SetParent(transformCardRight);
        }

        // The face is turned 180 degrees around Y inside its container. The container then turns
        // 90 plus 90 degrees, giving 360 in total, so the face ends up toward the viewer.
        cardFlippingTransform.localScale = new Vector3(1, 1, 1);
        cardFlippingTransform.anchoredPosition = Vector2.zero;
        cardFlippingTransform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));

        CardUI cardUI = cardFlippingObject.GetComponent<CardUI>();
        cardUI.Initialize(cardBase.CardEffect, cardBase.CardGrade);

        // The face stays hidden until the container is edge-on at 90 degrees, where
        // AnimationFlipCardFinish swaps the back for the face.
        cardFlippingObject.SetActive(false);
        if (cardIndex == 0)
            AnimationFlipCardStart(transformCardLeft);
        else if (cardIndex == 1)
            AnimationFlipCardStart(transformCardRight);
    }

    private void Update()
    {
        if (flippedLeft == true && flippedRight == true)
        {
            // Unscaled delta lets the countdown advance even when Time.timeScale is zero. With the
            // default 4, the windows close four real seconds after the second card is pressed.
            timeDelayDestroy -= Time.unscaledDeltaTime;

            if (timeDelayDestroy <= 0)
            {
                // Time scale is set to 1 and the store sub-window flag is cleared before the chest
                // parent and this UI are destroyed.
                Time.timeScale = 1;
                UIStoreMenu.IsSubWindowOpen = false;
                Destroy(chestParentObject);
                Destroy(gameObject);
            }
            
        }
    }

    private void AnimationFadeOn()
    {
        LeanTween.color(imageBackground.rectTransform, colorBackground, 0.5f).setIgnoreTimeScale(true);
    }

    private void AnimationExplodeChest()
    {
        // The right card takes half a second longer. The glow call is scheduled at that longer
        // time, so input unlocks only after both cards settle.
        float timeLeft = 2.0f;
        float timeRight = 2.5f;
        LeanTweenType leanTweenType = LeanTweenType.easeOutElastic;
        LeanTween.move(transformCardLeft, finalPositionCardLeft, timeLeft).setIgnoreTimeScale(true).setEase(leanTweenType);
        LeanTween.scale(transformCardLeft, new Vector3(1, 1, 1), timeLeft).setIgnoreTimeScale(true).setEase(leanTweenType);
        LeanTween.move(transformCardRight, finalPositionCardRight, timeRight).setIgnoreTimeScale(true).setEase(leanTweenType);
        LeanTween.scale(transformCardRight, new Vector3(1, 1, 1), timeRight).setIgnoreTimeScale(true).setEase(leanTweenType);
        LeanTween.delayedCall(timeRight, AnimationSetGlowTouch).setIgnoreTimeScale(true);
    }

    private void AnimationSetGlowTouch()
    {
        finishedChestUnlock = true;

        imageGlowCardLeft.enabled = true;
        imageGlowCardLeft.GetComponent<Animator>().SetTrigger("Refract");

        imageGlowCardRight.enabled = true;
        imageGlowCardRight.GetComponent<Animator>().SetTrigger("Refract");
    }

    private void AnimationFlipCardStart(RectTransform cardTransformFlipStart)
    {
        // Stops any tween still running on this card so it cannot fight the rotation.
        LeanTween.cancel(cardTransformFlipStart.gameObject);
        // First half of the flip: 90 degrees over 0.35 seconds, ending edge-on.
        LeanTween.rotateAround(cardTransformFlipStart, Vector3.up, 90, 0.35f).setIgnoreTimeScale(true).setOnComplete(AnimationFlipCardFinish);
    }

    private void AnimationFlipCardFinish()
    {
        // At the edge-on point the drawn card is shown and the card back hidden. A second
        // 90-degree turn then completes the flip.
        cardFlippingObject.SetActive(true);
        if (cardFlippingIndex == 0)
        {
            imageBackgroundCardLeft.enabled = false;
            LeanTween.rotateAround(transformCardLeft, Vector3.up, 90, 0.35f).setIgnoreTimeScale(true).setOnComplete(AnimationFlipCardFinished);
        }
        else
        {
            imageBackgroundCardRight.enabled = false;
            LeanTween.rotateAround(transformCardRight, Vector3.up, 90, 0.35f).setIgnoreTimeScale(true).setOnComplete(AnimationFlipCardFinished);
        }
    }

    private void AnimationFlipCardFinished()
    {
        // Clearing these lets PressCardFlip accept the other card.
        cardFlippingObject = null;
        cardFlippingTransform = null;
    }
}
