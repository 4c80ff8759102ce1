/// <summary>
/// Index of the item info panel's buttons (BtnsLabel, BtnLock).
/// </summary>
public enum E_BTN_LBL
{
    USE = 0,
    UPWARD,
    UPHIGHER,
    SMELT,
}
