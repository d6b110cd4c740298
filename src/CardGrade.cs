/// <summary>
/// Grade of a card, named as the chest grades.
/// </summary>
public enum CardGrade
{
    Bronze
}
