/// <summary>
/// Tribe numbers. The body models take the 1-based creation tribe (HYUNSEONG, BULGA, SORIM);
/// the news colours take a maker's mTribe[0] (HUMAN, DEMON, ANGEL) and a boss monster's tribe,
/// (index - 652) % 4 (LION, BEAR, CAT, DOG).
/// </summary>
public enum E_TRIBE
{
    HUMAN = 0,
    DEMON = 1,
    ANGEL = 2,

    HYUNSEONG = 1,
    BULGA = 2,
    SORIM = 3,

    LION = 0,
    BEAR = 1,
    CAT = 2,
    DOG = 3,
}
