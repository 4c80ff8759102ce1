/// <summary>
/// Material entry holding an inventory slot, its item index and an amount.
/// </summary>
public class tempInvenItemFactor_Material
{
	public int invenItemSlotIndex_Material;

	public int InvenItemSlotItemIndex_Material;

	public int Amount;
}
