/// <summary>
/// Potion entry holding an inventory slot, its item index and the amount.
/// </summary>
public class tempPotionItemData
{
	public int InvenItemSlotIndex;

	public int InvenItemSlotItemIndex;

	public int Amount;
}
