/*
 * Pairs an inventory slot index with the ITEM_FACTOR held in that slot.
 */
using UnityEngine;

public class tempInvenItemFactor
{
    public int invenItemSlotIndex;
    public ITEM_FACTOR invenItemFactor;
}
