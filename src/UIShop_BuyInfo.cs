/*
 * Shows the purchase panel for one shop item. OpenBuyInfo compares the current avatar's silver
 * with the item's buy cost and looks for a free inventory slot. It then calls SetBuyInfo, which
 * fills the grade colours, the amount and the total price. SetBuyInfo clears the selection through
 * reset only when a different item is chosen, so OpenBuyInfo stores currSelectItemIndex after it.
 * sendTargetOnjInfo passes an item, amount and slot to the active UIShop's sell info, then closes
 * this panel.
 */
using UnityEngine;
using Stores;

public class UIShop_BuyInfo : MonoBehaviour
{
    private UIShop        ownerShop;

    private int           currSelectItemIndex;
    private int           currSelectItemInvenSlotIndex;
    private int           currSelectedTradeSlotIndex;
    private int           currSelectedItemAmount;
    private int           currActivatedType;

    /// <summary>
    /// Item last shown by SetBuyInfo; each call compares against it to decide whether the selection
    /// must be cleared.
    /// </summary>
    private int           currSelectShopItemIndex;
    private int           itemPrice;
    private int           itemType;

    #region Variables
    public GameObject     Obj_Amount;
    public GameObject     Obj_NoLackMoney;
    public GameObject     Obj_LackMoney;
    public UILabel        Lb_ItemAmount;
    public UILabel        Lb_ItemTotalPrice;
    public UILabel        Lb_DisableComment;
    public UISprite       Sp_ItemGradeBg, Sp_ItemGradeSmoke;
    #endregion Variables

    /// <summary>
    /// Only the first owner is kept; later calls leave it unchanged.
    /// </summary>
    public void Init(UIShop shop)
    {
        if (ownerShop == null)
        {
            ownerShop = shop;
        }
    }

    public void OpenBuyInfo(int _itemIndex)
    {
        G_AVATAR_INFO _avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
        // Compares against the unit cost, so the check covers a single item, not amount times
        // price.
        bool _lackMoney = _avatarInfo.mInventorySilverMoney < S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(_itemIndex);

        // 인벤토리 비어있는 칸 있는지 확인
        int _inventorySlotIndex = 0;
        int _itemType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(_itemIndex);
        // Type info values 2, 3, 5 and 31 use the consumable slot search with a count of 1; any
        // other value uses the plain empty-slot search. A negative index from either means no
        // slot.
        if (_itemType == 2 || _itemType == 3 || _itemType == 5 || _itemType == 31)
        {
            _inventorySlotIndex = UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(_itemIndex, 1);
        }
        else
        {
            _inventorySlotIndex = UtilitySetting.GetEmptyInventoryIndex(_itemIndex);
        }
            
        bool _emptyInventory = _inventorySlotIndex < 0;

        // Must be set after SetBuyInfo, which may reset the selection state.
        SetBuyInfo(_itemIndex);
        currSelectItemIndex = _itemIndex;

        // Runs after SetBuyInfo, so these settings replace the Obj_Amount state it chose; the
        // amount box stays hidden when money is short, even for equip info 1.
        Obj_Amount.SetActive(!_lackMoney && S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(_itemIndex) == 1);
        Obj_NoLackMoney.SetActive(!_lackMoney && !_emptyInventory);
        Obj_LackMoney.SetActive(_lackMoney || _emptyInventory);
        // When the inventory is full and money is also short, the full-inventory text is shown
        // because it is checked first.
        if (_emptyInventory)
            Lb_DisableComment.text = "행낭이 가득차 구매할 수 없습니다.";
        else if (_lackMoney)
            Lb_DisableComment.text = "재화가 부족하여 구매할 수 없습니다.";
    }

    public void SetBuyInfo(int itemIndex)
    {
        // Reopening the same item keeps the chosen amount; a new item clears it to 0 first.
        if(currSelectShopItemIndex != itemIndex)
        {
            reset();

            currSelectShopItemIndex = itemIndex;            
        }

        itemPrice = S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(itemIndex);

        int _itemEquip = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);

        Sp_ItemGradeBg.color = UtilitySetting.GetShopItemGradeColor_New(itemIndex, Sp_ItemGradeSmoke);
        Sp_ItemGradeSmoke.color = UtilitySetting.GetShopItemGradeColor_New(itemIndex, Sp_ItemGradeSmoke);

        // With equip info 1 the amount is chosen by the player and is 0 after reset, so the total
        // reads 0 until an amount is set.
        if (_itemEquip == 1)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(Lb_ItemAmount, currSelectedItemAmount.ToString());
            // coment큐브 상자는 가격 1000원 등이 없어서 일단 임시로  현재 amount로 설정
            Obj_Amount.SetActive(true);
        }

        else
        {
            // Other items are bought one at a time: price 300 gives amount 1 and a total label of
            // 300.
            currSelectedItemAmount = 1;
            Obj_Amount.SetActive(false);
        }

        int _priceString = itemPrice * currSelectedItemAmount;
        UtilitySetting.SET_LABEL_FIXCOLOR(Lb_ItemTotalPrice, _priceString.ToString());
    }

    public void SetShopItemData(int itemIndex, UIAtlas atlas)
    {
        itemType = -1;

        // Reads the type from currSelectItemIndex, not from itemIndex, so it follows whichever
        // item was selected last.
        itemType = getCurrItemType();
    }

    /// <summary>
    /// Maps the item's equip info 1 part type to a message id: Item_J gives 53, Item_S 55 and
    /// Item_M 57; Item_C and any other value give 165.
    /// </summary>
    private string setShopSelectItemNeedTribeLabel(int itemIndex)
    {
        int _equipOClassNType1 = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(itemIndex);

        string _needTribeLabel = string.Empty;
          

        switch (_equipOClassNType1)
        {
            case (int)UtilitySetting.ItemPartType.Item_C:
                return S03_DATA_OBJECT.Instance.GET_MESSAGE(165);

            case (int)UtilitySetting.ItemPartType.Item_J:
                return S03_DATA_OBJECT.Instance.GET_MESSAGE(53);

            case (int)UtilitySetting.ItemPartType.Item_S:
                return S03_DATA_OBJECT.Instance.GET_MESSAGE(55);

            case (int)UtilitySetting.ItemPartType.Item_M:
                return S03_DATA_OBJECT.Instance.GET_MESSAGE(57);

            default:
                return S03_DATA_OBJECT.Instance.GET_MESSAGE(165);
        }
    }

    private int getCurrItemType()
    {        
        return S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currSelectItemIndex);
    }

    private string getItemName(int itemIndex)
    {        
        return S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemIndex);
    }

    public void OnclickClose()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Stores the given item, inventory slot and trade slot and marks the panel as BuyList whatever
    /// type is passed; it does not refresh the labels, which SetBuyInfo does.
    /// </summary>
    public void SetActivate(int type, bool isActive, int itemIndex, int inventoryInfoIndex, int tradeSlotIndex)
    {
        currSelectItemIndex = itemIndex;
        currSelectItemInvenSlotIndex = inventoryInfoIndex;
        currSelectedTradeSlotIndex = tradeSlotIndex;
        currActivatedType = (int)UtilitySetting.ItemSellType.BuyList;
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true,gameObject);
    }

    /// <summary>
    /// currSelectShopItemIndex is not touched here; SetBuyInfo sets it right after calling this.
    /// </summary>
    private void reset()
    {
        currSelectItemIndex            = -1;
        currSelectItemInvenSlotIndex   = -1;
        currSelectedTradeSlotIndex     = -1;
        currActivatedType              = -1;
        currSelectedItemAmount         = 0;

        Lb_ItemAmount.text             = 0.ToString();
    }

    /// <summary>
    /// "n0" formats without decimals and with group separators, so 1200 shows as 1,200 under a
    /// comma culture. The amount is stored even when the label is unassigned.
    /// </summary>
    private void setCurrAmountLabel(int amount)
    {
        currSelectedItemAmount = amount;
        if (null != Lb_ItemAmount)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(Lb_ItemAmount, currSelectedItemAmount.ToString("n0"));
        }
    }

    /// <summary>
    /// The total passed on is amount times unit buy cost, e.g. 3 × 200 = 600. The panel closes even
    /// when no active UIShop is found.
    /// </summary>
    private void sendTargetOnjInfo(int currActivateType, int currItemAmount, int currItemIndex, int currItemInvenslotIndex)
    {
        UIObj _uiSellList = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop");

        if (null != _uiSellList)
        {

            UIShop _uiSell = _uiSellList.CurrSceneUIObj.GetComponent<UIShop>();
            if (null != _uiSell)
            {                
                _uiSell.uiShopSellInfo.SetCurrSelectedItemAmounPrice(currItemIndex, currItemAmount, currItemInvenslotIndex ,currItemAmount * S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currItemIndex));
            }
        }

        OnclickClose();
    }
}
