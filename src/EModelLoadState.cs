/// <summary>
/// Load step of a PlayerActor's model. The steps from Skeleton to Pet run one after another,
/// one a frame; Done follows the last.
/// </summary>
public enum EModelLoadState
{
    None = 0,
    Skeleton,
    Head,
    Face,
    Body,
    Foot,
    Weapon,
    Cape,
    Deco,
    Costume,
    Pet,
    Done,
}
