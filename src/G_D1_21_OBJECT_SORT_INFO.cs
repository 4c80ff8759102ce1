/// <summary>
/// Sorts passed to CREATE_EFFECT_OBJECT: the effect kind (13 is the teleport, water and
/// landing group) and the owner's object sort.
/// </summary>
public enum G_D1_21_OBJECT_SORT_INFO
{
    PLAYER_ACTOR = 1,
    EFFECT_ACTOR = 13,
}
