/// <summary>
/// Effect kinds of CREATE_EFFECT_OBJECT for a monster-like actor and for an item.
/// </summary>
public enum ActionCameType
{
    MONSTER = 3,
    ITEM = 4,
}
