/// <summary>
/// Monster numbers of the guard stones, one per tribe and kind, from 652 (tribe = (index - 652) % 4).
/// </summary>
public enum E_MONSTER_INDEX
{
    S_SOLID_RESELLING = 652,
    S_VOLCANO_RESELLING = 659,
}
