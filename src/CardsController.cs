using System;
using UnityEngine;

/// <summary>
/// Cards controller: draws the cards that chests give and finds their prefabs.
/// </summary>
public class CardsController : MonoBehaviour
{
    /// <summary>
    /// Draws a card of the chest's grade with a random effect.
    /// </summary>
    /// <param name="chestGrade">Chest grade.</param>
    public CardBase DrawCard(ChestGrade chestGrade)
    {
        CardBase cardBase = new CardBase();
        cardBase.CardGrade = Enum.Parse<CardGrade>(chestGrade.ToString());
        cardBase.CardEffect = (CardEffect)UnityEngine.Random.Range(0, Enum.GetValues(typeof(CardEffect)).Length);
        return cardBase;
    }

    /// <summary>
    /// Gets the Resources path of the card's prefab.
    /// </summary>
    /// <param name="cardEffect">Card effect.</param>
    /// <param name="cardGrade">Card grade.</param>
    public string GetCardPath(CardEffect cardEffect, CardGrade cardGrade)
    {
        return "Cards/" + cardGrade + "/" + cardEffect;
    }
}
