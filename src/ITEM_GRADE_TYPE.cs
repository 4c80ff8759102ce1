/// <summary>
/// Item grade (type info 1 of the item data); 4 is the top grade.
/// </summary>
public enum ITEM_GRADE_TYPE
{
    NOMAL = 1,
    EPIC = 3,
    GOD = 4,
}
