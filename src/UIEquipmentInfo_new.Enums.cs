/// <summary>
/// Kinds of SetActivate's type (same numbers as E_ShopItemInfoType).
/// </summary>
public partial class UIEquipmentInfo_new
{
    public static class PAGE_STATE
    {
        public const int EQUIP = 0;
        public const int INVEN = 1;
    }

    public enum E_EquipInvenInfoType
    {
        eInven_Merchant = 5,
    }
}
