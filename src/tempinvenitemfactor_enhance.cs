/// <summary>
/// Holds scroll, inventory and equipment slot indices, an equip flag, and an item factor.
/// </summary>
public class tempInvenItemFactor_Enhance
{
	public int scrollItemSlotIndex;

	public int invenItemSlotIndex;

	public int equipItemSlotIndex;

	public bool isEquip;

	public ITEM_FACTOR invenItemFactor;
}
