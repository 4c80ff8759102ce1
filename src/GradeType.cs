/// <summary>
/// Item grade of the market search filter, lowest first.
/// </summary>
public enum GradeType
{
    Bon = 1,
    Bo,
    Myong,
    Sin,
}
