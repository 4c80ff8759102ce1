/// <summary>
/// Holds the steps UIInven_Trade passes to UIEquipmentInfo_new.SetActivate as its type: 0 reads
/// the equip slot, any other type reads the inventory slot.
/// </summary>
public class EquipmentInfoScroll
{
    public enum ButtonStep
    {
        Inventory = 1,  // 인벤토리 아이템 정보
    }
}
