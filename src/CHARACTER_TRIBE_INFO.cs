/// <summary>
/// Tribe an item is made for (equip info 1 of the item data); JUNGPA_ALL fits every tribe.
/// The tribe numbers are those of mTribe[0]: 1, 2 and 3.
/// </summary>
public enum CHARACTER_TRIBE_INFO
{
    CHARACTER_TRIBE_INFO_JUNGPA_ALL = 0,
    CHARACTER_TRIBE_INFO_JUNGPA = 1,
    CHARACTER_TRIBE_INFO_SAPA = 2,
    CHARACTER_TRIBE_INFO_MAGYO = 3,
}
