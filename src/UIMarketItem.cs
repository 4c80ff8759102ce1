/*
 * Fills one market row widget from a MARKET_ITEMINFO and handles clicks on it. SetItem stores the
 * listing index, item index, amount and a copy of the info, then sets the grade background, icon,
 * name, amount, remaining time, prices and a type-dependent enhancement, level or pet growth
 * label. SetItem_Regist runs SetItem, then adjusts the amount and enhancement labels and toggles
 * the sold label and cancel button. OnclickItem broadcasts the stored info copy, and
 * OnClickSellCancel picks an inventory slot and asks the network layer to collect the listing. The
 * private label helpers read the fields that SetItem stores, so SetItem must run first.
 */
using UnityEngine;

public class UIMarketItem : MonoBehaviour
{
    /// <summary>
    /// Listing identifier that OnClickSellCancel sends back with T_MARKET_COLLECT.
    /// </summary>
    private int marketInfoIndex;
    // 해당 아이템 인덱스
    private int itemIndex;
    // 해당 아이템 갯수
    private int itemAmount;
    // 보내기 위한 인포.
    private MARKET_ITEMINFO itemnInfo;

    public UISprite         Sp_ItemGradeBG;
    public UISprite         Sp_ItemIcon;
    public UISprite         Sp_ShopIcon;
    public UILabel          Lb_ItemName;
    public UILabel          Lb_ItemAmount;
    public UILabel          Lb_RemainTime;
    public UILabel          Lb_Silver;
    public UILabel          Lb_Gold;
    /// <summary>
    /// Optional; SetItem_Regist skips it when it is not assigned.
    /// </summary>
    public UILabel          Lb_SellComplete;
    public UILabel          Lb_Enhance;
    public UILabel          Lb_NeedLevel;
    public GameObject       Obj_SellCancel;
    /// <summary>
    /// Optional; SetItem skips it when it is not assigned.
    /// </summary>
    public GameObject       Obj_IsEquipImpossible;
    /// <summary>
    /// Optional; setActivateCostumeCombineIcon does nothing when it is not assigned.
    /// </summary>
    public UISprite CostumeCombineIcon;

    public void SetItem(MARKET_ITEMINFO marketItem, UIAtlas atlas)
    {
        marketInfoIndex = marketItem.mMarketInfoIndex;
        itemnInfo.Assign(marketItem);
        itemIndex = marketItem.mItemFactor.mIndex;
        itemAmount = marketItem.mItemFactor.mDuplication;

        // Index 0 marks an empty slot: the stored fields are still updated, but no widget changes,
        // so the row keeps whatever it showed before.
        if (itemIndex == 0)
            return;
        // Costumes take their grade background and combine-icon state from the experience value as
        // well as the index. Other items hide the combine icon and use the plain grade colour.
        if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == (int)Define.EQUIP_TYPE_2.COSTUME)
        {
            UtilitySetting.SetCostumeGradeBgSpr(Sp_ItemGradeBG, marketItem.mItemFactor.mIndex, marketItem.mItemFactor.mExperience);
            setActivateCostumeCombineIcon(UtilitySetting.IsCombineCostume(itemIndex, marketItem.mItemFactor.mExperience));
        }
        else
        {
            setActivateCostumeCombineIcon(false);
            Sp_ItemGradeBG.spriteName = UtilitySetting.GetSmallItemGradeColor_New(itemIndex);
        }

        Sp_ItemIcon.atlas = atlas;
        Sp_ItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
        // A counter word is appended to the count, so a duplication of 3 shows as "3개".
        Lb_ItemAmount.text = string.Format("{0}개", marketItem.mItemFactor.mDuplication);
        Lb_ItemName.text = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(marketItem.mItemFactor.mIndex);

        System.TimeSpan remainTime = UtilitySetting.SetRemainTime(marketItem.mPeriod);
        Lb_RemainTime.text = UtilitySetting.Get_DateDataString(remainTime);

        // The "n0" format adds group separators and drops decimals, so 1234567 becomes "1,234,567"
        // in a culture that uses commas.
        Lb_Silver.text = marketItem.mSilverMoney.ToString("n0");
        Lb_Gold.text = marketItem.mGoldMoney.ToString("n0");

        if (Obj_IsEquipImpossible != null)
            Obj_IsEquipImpossible.SetActive(UtilitySetting.GetIsItemEquip(itemIndex));

        // && binds tighter than ||, so this matches types in the SHOES..SKIN enum range, or
        // costumes. Those show enhancement and required level. Pets hide enhancement and show a
        // growth percentage in the level label, and every other type hides both labels.
        if ((int)Define.EQUIP_TYPE_2.SHOES <= S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) &&
            (int)Define.EQUIP_TYPE_2.SKIN >= S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) ||
            S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == (int)Define.EQUIP_TYPE_2.COSTUME)
        {
            // setImproveLabel reads the improve value from the info copy stored above, so that
            // copy has to be assigned before this call.
            setImproveLabel(marketItem.mItemFactor.mImprove);
            setNeedLevelLabel(itemIndex);
        }
        else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == (int)Define.EQUIP_TYPE_2.PET)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_Enhance.gameObject);
            setSelectItemExp();
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_Enhance.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_NeedLevel.gameObject);
        }

        Sp_ShopIcon.gameObject.SetActive(getShopIcon(itemIndex));
    }

    /// <summary>
    /// Runs the full SetItem first, then overrides some of its label choices. Based on isComplte,
    /// it shows either the sold label or the cancel button.
    /// </summary>
    public void SetItem_Regist(MARKET_ITEMINFO marketItem, UIAtlas atlas, bool isComplte)
    {
        SetItem(marketItem, atlas);

        // SHOES..SKIN items hide the amount label. Pets repeat the growth label. Costumes keep
        // what SetItem set. Any other type hides enhancement and level and shows the bare count.
        if ((int)Define.EQUIP_TYPE_2.SHOES <= S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) &&
            (int)Define.EQUIP_TYPE_2.SKIN >= S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex))
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_ItemAmount.gameObject);
        }
        else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == (int)Define.EQUIP_TYPE_2.PET)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_Enhance.gameObject);
            setSelectItemExp();
        }
        else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) != (int)Define.EQUIP_TYPE_2.COSTUME)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_Enhance.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_NeedLevel.gameObject);

            // This replaces the suffixed text from SetItem with the plain number, for example "3"
            // instead of "3개".
            setAmountLabel(
            S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex),
            itemAmount.ToString()
            );
        }

        if (Lb_SellComplete != null)
            Lb_SellComplete.gameObject.SetActive(isComplte);
        if (Obj_SellCancel != null)
            Obj_SellCancel.SetActive(!isComplte);
        // The collider is turned on again because OnClickSellCancel may have turned it off on this
        // reused row before the refresh.
        if (Obj_SellCancel != null)
            Obj_SellCancel.GetComponent<BoxCollider>().enabled = true;

        Sp_ShopIcon.gameObject.SetActive(getShopIcon(itemIndex));
    }

    public void OnclickItem()
    {
        // The info sent is the copy stored by the last SetItem call, not a fresh lookup.
        BroadCastMessenger<MARKET_ITEMINFO>.Broadcast(Define.MESSEGE_MARKETITEM_INFO_VIEW, itemnInfo);
    }


    public void OnClickSellCancel()
    {
        // The collider is turned off before sending, so repeated clicks cannot send a second
        // collect request.
        if (Obj_SellCancel != null)
            Obj_SellCancel.GetComponent<BoxCollider>().enabled = false;

        int EmptyIndex = 0;
        int itemType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex);

        // Potions, materials, augmentation and enchant items use a slot lookup that also takes the
        // amount. Every other type looks up a slot by item index alone.
        if (itemType == (int)Define.EQUIP_TYPE_2.POTION || itemType == (int)Define.EQUIP_TYPE_2.MATERIAL_ITEM ||
            itemType == (int)Define.EQUIP_TYPE_2.AUGMENTATION || itemType == (int)Define.EQUIP_TYPE_2.ENCHANT)
            EmptyIndex = UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(itemIndex, itemAmount);
        else
            EmptyIndex = UtilitySetting.GetEmptyInventoryIndex(itemIndex);

        // On a failed send the button is enabled again for another try. On success it stays
        // disabled until SetItem_Regist refreshes the row.
        if (!S02_NETWORK_OBJECT.Instance.T_MARKET_COLLECT(marketInfoIndex, EmptyIndex))
        {
            if (Obj_SellCancel != null)
                Obj_SellCancel.GetComponent<BoxCollider>().enabled = true;
            Debug.Log("전송실패.");

        }
    }

    /// <summary>
    /// The label value is the stored improve times EHANCE_MULTIPLE_VALUE. A product of 150, or 120
    /// for costumes, shows message 531 in red. Any other nonzero product shows as "+N" in white,
    /// for example "+30". Zero hides the label.
    /// </summary>
    void setImproveLabel(int improve)
    {
        int result = 0;
        result = itemnInfo.mItemFactor.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;

        if (result != 0)
        {
            if (result == 150 || (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == (int)Define.EQUIP_TYPE_2.COSTUME && result == 120))
                UtilitySetting.SET_LABEL(Lb_Enhance,S03_DATA_OBJECT.Instance.GET_MESSAGE(531), Color.red);
            else
                UtilitySetting.SET_LABEL(Lb_Enhance,string.Format("+{0}",result), Color.white);

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_Enhance.gameObject);
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_Enhance.gameObject);
        }

    }

    /// <summary>
    /// Levels above 112 are formatted through GetObjectLv and GetAvatarLevelDesc. Otherwise the
    /// number is followed by "성", so 50 shows as "50 성".
    /// </summary>
    void setNeedLevelLabel(int itemIndex)
    {
        int result = 0;
        result = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex);
        if (result > 112)
            UtilitySetting.SET_LABEL_FIXCOLOR(Lb_NeedLevel, UtilitySetting.GetObjectLv(result) + " " + UtilitySetting.GetAvatarLevelDesc(result));
        else
            UtilitySetting.SET_LABEL_FIXCOLOR(Lb_NeedLevel, result.ToString() + " " + "성");

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_NeedLevel.gameObject);
    }

    void setAmountLabel(int itemType, string amount)
    {
        if (null != Lb_ItemAmount)
        {
            // This only runs when the amount label is assigned, and it also makes the label
            // visible again.
            UtilitySetting.SET_LABEL(Lb_ItemAmount,amount, Color.white);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_ItemAmount.gameObject);
        }
    }

    void setSelectItemExp()
    {
        // The int cast drops any fraction, so a growth of 57.9 would show as "57%".
        int exp = (int)S03_DATA_OBJECT.Instance.GetPetGrowth(itemIndex, itemnInfo.mItemFactor.mExperience);
        if (null != Lb_NeedLevel) 
        {
            Lb_NeedLevel.text = string.Format("{0}%",exp);
        }
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_NeedLevel.gameObject);
    }

    bool getShopIcon(int itemIndex)
    {
        // True only when the item's drop kind is SHOP, which shows the shop icon on the row.
        if (S03_DATA_OBJECT.Instance.GET_MONSTER_DROP_WITH_ITEM_DATA(itemIndex) == (int)Define.BALANCE_DROP_KIND.SHOP)
            return true;

        return false;
    }

    private void setActivateCostumeCombineIcon(bool isActive)
    {
        if (null != CostumeCombineIcon)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CostumeCombineIcon.gameObject);
        }
    }
}
