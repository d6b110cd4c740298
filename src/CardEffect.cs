/// <summary>
/// Effect of a card.
/// </summary>
public enum CardEffect
{
    Damage,
    Shield,
    Speed
}
