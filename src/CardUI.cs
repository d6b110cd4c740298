using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Card UI: the face of a card.
/// </summary>
public class CardUI : MonoBehaviour
{
    public Text textEffect;
    public Text textGrade;

    /// <summary>
    /// Shows the card's effect and grade.
    /// </summary>
    /// <param name="cardEffect">Card effect.</param>
    /// <param name="cardGrade">Card grade.</param>
    public void Initialize(CardEffect cardEffect, CardGrade cardGrade)
    {
        textEffect.text = cardEffect.ToString();
        textGrade.text = cardGrade.ToString();
    }
}
