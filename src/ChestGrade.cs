/// <summary>
/// Grade of a chest; its cards get the same grade.
/// </summary>
public enum ChestGrade
{
    Bronze
}
