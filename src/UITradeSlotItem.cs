using UnityEngine;

/// <summary>
/// One slot of a trade window (own or the partner's): the item put in, or empty.
/// </summary>
public class UITradeSlotItem : MonoBehaviour
{
    public UISprite ItemIconSpr;
    public UISprite ItemGradeSpr;
    public UILabel ItemAmountLabel;

    /// <summary>
    /// Item table index of the item in this slot, -1 when empty; UITrade compares it with the
    /// selected item to refuse the same item twice.
    /// </summary>
    public int currRegisteredItemIndex = -1;

    public void Initialize()
    {
        currRegisteredItemIndex = -1;

        setActiveItem(false);
    }

    /// <summary>
    /// An item index of 0 or below empties the slot.
    /// </summary>
    public void SetRegisterItem(ITEM_FACTOR factor, UIAtlas atlas)
    {
        if (factor.mIndex <= 0)
        {
            Initialize();
            return;
        }

        currRegisteredItemIndex = factor.mIndex;

        ItemIconSpr.atlas = atlas;
        ItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(factor.mIndex));
        ItemGradeSpr.spriteName = UtilitySetting.GetSmallItemGradeColor_New(factor.mIndex);

        // A single item shows no count.
        UtilitySetting.SET_LABEL(ItemAmountLabel, factor.mDuplication > 1 ? factor.mDuplication.ToString() : string.Empty, Color.white);

        setActiveItem(true);
    }

    public bool CheckRegisterItem()
    {
        return currRegisteredItemIndex > 0;
    }

    private void setActiveItem(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ItemIconSpr.gameObject);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ItemGradeSpr.gameObject);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ItemAmountLabel.gameObject);
    }
}
