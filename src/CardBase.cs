/// <summary>
/// A card: its effect and its grade.
/// </summary>
public class CardBase
{
    public CardEffect CardEffect { get; set; }
    public CardGrade CardGrade { get; set; }
}
