/*
 * Drives a buy panel that shows unit price, quantity and total for one selected item, then hands
 * the purchase to the UIShop calculator or straight to the server. SetActivateItemData picks the
 * item and shows the panel. The plus and minus handlers move buyItemAmount within limits. The buy
 * handlers pick an inventory slot and open UIShop.CalculaterInfo. SetCurrSelectedItemAmounPrice
 * receives the final item, amount and slot, sends the request through onConfirm, and hides
 * UIShop.UIBuyInfo. The private reset() clears quantity, unit price and selection, then redraws
 * labels from the currSelect fields.
 */
using UnityEngine;

public class UIShop_SellInfo : MonoBehaviour
{
    public UILabel EachItemPriceLbel;               //아이템 하나 가격 텍스트 UI
    public UILabel EachItemAmountLabel;             //아이템 갯수 텍스트 UI
    public UILabel TotalItemPriceLabel;             //아이템 총 가격 텍스트 UI
    public UILabel ShopItemDescLabel;               //상점 아이템 설명 텍스트 UI

    public UILabel EachItemPriceValueLabel;         //아이템 하나 가격 텍스트 값 UI
    public UILabel EachItemAmountValueLabel;        //아이템 갯수 텍스트 값 UI
    public UILabel TotalItemPriceValueLabel;        //아이템 총 가격 텍스트 값 UI

    public GameObject InCreaseBtnObj;               //아이템 증가 버튼
    public GameObject DeCreaseBtnObj;               //아이템 감소 버튼

    public BoxCollider BtnCollider;                 //버튼 콜라이더

    /// <summary>
    /// Quantity while the player is choosing. reset() sets it to 0, and SetActivateItemData sets it
    /// to 1 for items whose equip info 2 is not 1.
    /// </summary>
    private int buyItemAmount;
    /// <summary>
    /// Holds -1 after reset() until SetActivateItemData reads the unit cost.
    /// </summary>
    private int eachItemPrice;
    /// <summary>
    /// Item index of the current selection, or -1 after reset(). The buy handlers and total labels
    /// look prices up with it.
    /// </summary>
    private int currSelectShopItemIndex;
    /// <summary>
    /// These three hold the item, amount and slot last given to SetCurrSelectedItemAmounPrice.
    /// onConfirm sends them, setActivateBtnBoxCollider redraws labels from them, and reset() leaves
    /// them untouched.
    /// </summary>
    private int currSelectItemIndex;
    private int currSelectItemAmount;
    private int currSelectItemNewInventorySlotIndex;
    public void Initialize()
    {
        // initialize() sets the captions, zeros the values, resets the selection and hides the
        // panel.
        initialize();
    }
    //PUBLIC FUNCTION ----------------------------------------------------------------------------
    public void SetActivateItemData(int itemIndex)
    {
        //리셋인지 확인 
        if (this.currSelectShopItemIndex != itemIndex)
        {
            // Choosing a different item clears quantity and unit price first, so an old quantity
            // never carries over. Choosing the same item again keeps the current quantity.
            reset();
            currSelectShopItemIndex = itemIndex;
        }

        //아이템 하나의 가격 설정
        eachItemPrice = S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(itemIndex);
        setEachItemPriceValueLabel(eachItemPrice);

        //장비 아이템인지 확인
        int currItemequipInfo2 = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);
        // Equip info 2 of 1 keeps the current quantity, which is 0 right after a reset. Every
        // other item is forced to 1.
        if (currItemequipInfo2 == 1) //장비 무기 
        {
            setEachItemAmountValueLabel(buyItemAmount);
        }
        else //일반 아이템 
        {
            buyItemAmount = 1; //수량 1개로 셋팅
            setEachItemAmountValueLabel(buyItemAmount);
        }

        //총가격 텍스트 업데이트 
        UIObj currentPlayUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, E_UI_NAME_OBJECT.UIShop.ToString());
        // If the shop UI object is not found, the total is left unchanged but the panel is still
        // shown. If the object is found without a UIShop component, the method returns before
        // showing the panel.
        UIShop uiShop = null;
        if (null != currentPlayUIObj)
        {
            uiShop = currentPlayUIObj.CurrSceneUIObj.GetComponent<UIShop>();
            if (null == uiShop)
            {
                return;
            }

            // Shop type 0 totals unit price times quantity, e.g. 250 × 3 = 750. Type 1 shows a
            // fixed total for selection indexes 0 to 4, and any other index leaves the total label
            // untouched.
            if (uiShop.GetCurrActiveShopType() == 0) //일반 
            {
                int totlaPrice = eachItemPrice * buyItemAmount;
                setTotalItemPriceValueLabel(totlaPrice);
            }
            else if (uiShop.GetCurrActiveShopType() == 1)
            {
                if (currSelectShopItemIndex == 0)
                {
                    setTotalItemPriceValueLabel(100);
                }
                else if (currSelectShopItemIndex == 1)
                {
                    setTotalItemPriceValueLabel(400);
                }
                else if (currSelectShopItemIndex == 2)
                {
                    setTotalItemPriceValueLabel(1300);
                }
                else if (currSelectShopItemIndex == 3)
                {
                    setTotalItemPriceValueLabel(2200);
                }
                else if (currSelectShopItemIndex == 4)
                {
                    setTotalItemPriceValueLabel(4500);
                }
            }
        }
        //------------------------------------------------------------
        setActivate(true);
    }
    public void OnClickBuyItem()
    {
        // The check uses <, so silver exactly equal to one unit's price is accepted.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney < S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex))
        {
            // A failed silver check shows message 388 in red and stops before the sound and the
            // slot lookup.
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(388), Color.red);
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        int currIventoryIndex = -1;

        // Items with equip info 2 of 1 must get a slot index of 0 or more. For all other items the
        // lookup result, even -1, is passed on unchecked.
        if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currSelectShopItemIndex) == 1) //장비 무기 
        {
            //여분의 슬롯 체크
            currIventoryIndex = UtilitySetting.GetEmptyInventoryIndex(currSelectShopItemIndex);
            if (currIventoryIndex < 0)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(379), Color.red);
                return;
            }
        }
        else 
        {
            currIventoryIndex = UtilitySetting.GetEmptyInventoryIndex(currSelectShopItemIndex);
        }
       
       //구입요청 
        setEachItemPriceValueLabel(S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));
        // The labels show the maximum duplication amount rather than buyItemAmount, so a unit
        // price of 50 shows a total of 50 × LIMIT_ITEM_MAX_DUPLICATION_AMOUNT.
        setEachItemAmountValueLabel(UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT);
        setTotalItemPriceValueLabel(UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT * S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));

        //컨펌 확인
        UIObj currentPlayUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, E_UI_NAME_OBJECT.UIShop.ToString());
        if (null != currentPlayUIObj)
        {
            UIShop uiShop = currentPlayUIObj.CurrSceneUIObj.GetComponent<UIShop>();
            if (null != uiShop)
            {
                // Opens the calculator with first argument 4, the selected item and the slot;
                // nothing is sent to the server here.
                uiShop.CalculaterInfo.SetActivate(4, true, currSelectShopItemIndex, currIventoryIndex, -1);
            }
        }
    }
    public void OnClickBuyItem_New()
    {
        // Same flow as OnClickBuyItem but with no silver check. The labels use
        // currSelectItemAmount, which stays 0 until SetCurrSelectedItemAmounPrice has run.
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        int currIventoryIndex = -1;
        if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currSelectShopItemIndex) == 1) //장비 무기 
        {
            //여분의 슬롯 체크
            currIventoryIndex = UtilitySetting.GetEmptyInventoryIndex(currSelectShopItemIndex);
            if (currIventoryIndex < 0)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(379), Color.red);
                return;
            }
        }
        else
        {
            currIventoryIndex = UtilitySetting.GetEmptyInventoryIndex(currSelectShopItemIndex);
        }
        setEachItemPriceValueLabel(S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));
        setEachItemAmountValueLabel(currSelectItemAmount);
        setTotalItemPriceValueLabel(currSelectItemAmount * S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));

        //컨펌 확인
        UIObj currentPlayUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, E_UI_NAME_OBJECT.UIShop.ToString());
        if (null != currentPlayUIObj)
        {
            UIShop uiShop = currentPlayUIObj.CurrSceneUIObj.GetComponent<UIShop>();
            if (null != uiShop)
            {
                uiShop.CalculaterInfo.SetActivate(4, true, currSelectShopItemIndex, currIventoryIndex, -1);
            }
        }
    }
    public void OnClickInCreaseAmount()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        // Non-equipment (equip info 2 outside 3–9) is capped at the maximum duplication amount,
        // and equipment at the minimum. A value already above its cap is pulled down to it.
        if (!this.isEquipmentItem(currSelectShopItemIndex)) // 일반 아이템 일 경우
        {
            if (buyItemAmount >= UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT)
            {
                buyItemAmount = UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT;
            }
            else
            {
                buyItemAmount++;
            }
        }
        else //장비 아이템일 경우 
        {
            if (buyItemAmount >= UtilitySetting.LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT)
            {
                buyItemAmount = UtilitySetting.LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT;
            }
            else
            {
                buyItemAmount++;
            }
        }
        setEachItemAmountValueLabel(buyItemAmount);
        // The total uses the stored unit price, which is -1 after a reset until
        // SetActivateItemData runs.
        int totlaPrice = eachItemPrice * buyItemAmount;
        setTotalItemPriceValueLabel(totlaPrice);
    }
    public void OnClickDeCreaseAmount()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        // The quantity never drops below 0.
        if (buyItemAmount <= 0)
        {
            buyItemAmount = 0;
        }
        else
        {
            buyItemAmount--;
        }
        this.setEachItemAmountValueLabel(buyItemAmount);
        int totlaPrice = eachItemPrice * buyItemAmount;
        setTotalItemPriceValueLabel(totlaPrice);
    }
    public void SetCurrSelectedItemAmounPrice(int itemIndex, int itemAmount, int currNewInventoryIndex, int totalPrice)
    {
        // Stores the final choice. Consume types 2, 3 and 5 then replace the caller's slot with a
        // stack-aware lookup that uses the amount; other types keep the slot they were given.
        currSelectItemIndex = itemIndex;
        currSelectItemAmount = itemAmount;
        currSelectItemNewInventorySlotIndex = currNewInventoryIndex;

        //보낼 슬롯 인덱스 갱신
        int currItemType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex);
        if (currItemType == 2 || //소비 아이템 
            currItemType == 3 || //애완 소분류 아이템 
            currItemType == 5) //쇼킹 파티 식사 아이템
        {
            currSelectItemNewInventorySlotIndex = UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(itemIndex, itemAmount);
        }

        setEachItemPriceValueLabel(S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectItemIndex));
        setEachItemAmountValueLabel(currSelectItemAmount);
        setTotalItemPriceValueLabel(currSelectItemAmount * S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));

        // onConfirm sends the request and resets. The buy-info popup below is hidden afterwards,
        // even when onConfirm stopped on a full inventory.
        onConfirm();

        UIObj currentPlayUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, E_UI_NAME_OBJECT.UIShop.ToString());
        if (null != currentPlayUIObj)
        {
            UIShop uiSHop = currentPlayUIObj.CurrSceneUIObj.GetComponent<UIShop>();
            if (null != uiSHop)
            {
                uiSHop.UIBuyInfo.gameObject.SetActive(false);
            }
        }
    }
    public void SetAcivateBoxColliderEnable(bool isActivate)
    {
        // Besides the collider, this also redraws all three value labels from the currSelect
        // fields.
        this.setActivateBtnBoxCollider(isActivate);
    }
    public void Reset()
    {
        // Unity also calls a public method named Reset on a component in the editor when the
        // component is first added or reset from the inspector.
        setEachItemPriceValueLabel(0);
        setEachItemAmountValueLabel(0);
        setTotalItemPriceValueLabel(0);
        // buyItemAmount still ends at 0, because reset() runs after this line.
        buyItemAmount = UtilitySetting.LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT;

        reset();
    }

    public void SetPriceLabel(int amount)
    {
        // Sets the quantity from outside and updates only the total label, not the quantity label.
        // For example, amount 4 at a unit price of 250 shows 1,000.
        buyItemAmount = amount;
        int totlaPrice = eachItemPrice * amount;
        setTotalItemPriceValueLabel(totlaPrice);
    }
    //PRIVATE FUNCTION ---------------------------------------------------------------------------
    private void initialize()
    {
        setEachItemCostLabel();
        setEachItemAmountLabel();
        setTotalItemCostLabel();
        setShopPaenlDescLabel();

        setEachItemPriceValueLabel(0);
        setEachItemAmountValueLabel(0);
        setTotalItemPriceValueLabel(0);
        buyItemAmount = UtilitySetting.LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT;

        reset();
        // reset() runs before the panel is hidden, so the panel starts with no selection and a
        // quantity of 0.
        setActivate(false);
    }
    private void onConfirm()
    {
        int currIventoryIndex = -1;

        int currItemType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currSelectItemIndex);
        if (currItemType == 2 || //소비 아이템 
            currItemType == 3 || //애완 소분류 아이템 
            currItemType == 5) //쇼킹 파티 식사 아이템
        {
            currIventoryIndex = UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(currSelectItemIndex, currSelectItemAmount);
        }
        else
        {
            currIventoryIndex = UtilitySetting.GetEmptyInventoryIndex(currSelectItemIndex);
        }

        // The slot stored earlier decides this check. A value of -1, or an index at or past the
        // inventory size, stops here with a full-bag message and skips reset().
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= currSelectItemNewInventorySlotIndex || currSelectItemNewInventorySlotIndex == -1)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("행낭이 가득 차 구매 할 수 없습니다.");
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        // A request goes out only for a positive item index and a positive amount. Once the slot
        // check has passed, reset() runs either way.
        if (currSelectItemIndex > 0 && currSelectItemAmount > 0)
        {
            S02_NETWORK_OBJECT.Instance.T_SHOP_TO_INVENTORY(1, currSelectItemIndex, currSelectItemAmount, currSelectItemNewInventorySlotIndex);
        }

        this.reset();
    }
    private void onCancel()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (null != UIController.Instance) //팝업 바로 꺼짐 
        {
            UIController.Instance.ClearPopup();
        }
        this.reset();
    }
    private void setActivateBtnBoxCollider(bool isActive)
    {
        // Called from reset(), so every reset also redraws the three value labels from
        // currSelectItemIndex, currSelectItemAmount and currSelectShopItemIndex.
        setEachItemPriceValueLabel(S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectItemIndex));
        setEachItemAmountValueLabel(currSelectItemAmount);
        setTotalItemPriceValueLabel(currSelectItemAmount * S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currSelectShopItemIndex));
        if (null != BtnCollider)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, BtnCollider.gameObject);
        }
    }
    private void setAmountBtnActive(bool isActive)
    {
        if (null != InCreaseBtnObj) UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, InCreaseBtnObj);
        if (null != DeCreaseBtnObj) UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, DeCreaseBtnObj);
    }
    private bool isEquipmentItem(int itemIndex)
    {
        bool ishasEq = false;
        int itemEq2 = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);
        // Equip info 2 values 3 through 9 count as equipment here. This is a different test from
        // the == 1 check used by SetActivateItemData and the buy handlers.
        if (itemEq2 == 3 ||
            itemEq2 == 4 ||
            itemEq2 == 5 ||
            itemEq2 == 6 ||
            itemEq2 == 7 ||
            itemEq2 == 8 ||
            itemEq2 == 9)
        {
            ishasEq = true;
        }
        else
        {
            ishasEq = false;
        }
        return ishasEq;
    }
    private void setTotalItemPriceValueLabel(int price)
    {
        // Each value setter skips a missing label and formats with n0, so 12345 shows as 12,345
        // under an English culture.
        if (null != TotalItemPriceValueLabel) UtilitySetting.SET_LABEL_FIXCOLOR(TotalItemPriceValueLabel, string.Format("{0:n0}", price));
    }
    private void setEachItemAmountValueLabel(int amount)
    {
        if (null != EachItemAmountValueLabel) UtilitySetting.SET_LABEL_FIXCOLOR(EachItemAmountValueLabel, string.Format("{0:n0}", amount));
    }
    private void setEachItemPriceValueLabel(int price)
    {
        if (null != EachItemPriceValueLabel) UtilitySetting.SET_LABEL_FIXCOLOR(EachItemPriceValueLabel, string.Format("{0:n0}", price));
    }
    private void setShopPaenlDescLabel()
    {
        if (null != ShopItemDescLabel) UtilitySetting.SET_LABEL_FIXCOLOR(ShopItemDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(378)); //구입을 원하는 수량을 선택해 금액확인 버튼을 선택해 주세요
    }
    private void setTotalItemCostLabel()
    {
        if (null != TotalItemPriceLabel) UtilitySetting.SET_LABEL_FIXCOLOR(TotalItemPriceLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(377)); //총금액
    }
    private void setEachItemAmountLabel()
    {
        if (null != EachItemAmountLabel) UtilitySetting.SET_LABEL_FIXCOLOR(EachItemAmountLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(376)); //수량
    }
    private void setEachItemCostLabel()
    {
        if (null != EachItemPriceLbel) UtilitySetting.SET_LABEL_FIXCOLOR(EachItemPriceLbel, S03_DATA_OBJECT.Instance.GET_MESSAGE(375)); //단가 STR
    }
    private void setActivate(bool isActivate)
    {
        // Toggles this component's own GameObject, which shows or hides the whole panel.
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivate, base.gameObject);
    }
    private void reset()
    {
        buyItemAmount = 0;
        eachItemPrice = -1;
        currSelectShopItemIndex = -1;
        // The currSelectItem fields are not cleared, so the label redraw in this call still uses
        // the last confirmed item.
        setActivateBtnBoxCollider(true);
    }
}
