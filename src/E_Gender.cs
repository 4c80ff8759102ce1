/// <summary>
/// Gender chosen on the character creation screen; MAX is the count.
/// </summary>
public enum E_Gender
{
    Male = 0,
    Female,
    MAX
}
