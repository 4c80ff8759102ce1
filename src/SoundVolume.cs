/// <summary>
/// Extra sound numbers played when an item drops, by the kind of item.
/// </summary>
public enum SoundVolume
{
    DPBOX_COIN = 200,
    DPBOX_BOTTLE,
    DPBOX_ITEM_GET,
    DP_JUSEOK,
    DP_MUKUK,
    DP_AMREYANG,
    DP_IMYANG,
    DP_ARMOR,
    DP_BIFA,
    DP_DAEKDEUNG,
    DP_DO,
    DP_DUBAL_DAN,
    DP_GUN,
    DP_HAT,
    DP_HIGHT_GUN,
    DP_JANGGAP,
    DP_KUM,
    DP_TOOK,
    DP_TUIN,
}
