/*
 * Plain data holders; shopItemData pairs a shop type with an item index.
 */
using UnityEngine;

public class SHOPITEMDATA
{
    public int Index { get; set; }
}

public class shopItemData
{
    public int shopType;
    public int itemIndex;

    public shopItemData()
    {

    }
}
