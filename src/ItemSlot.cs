/*
 * Draws one equipment slot of the current avatar from the global avatar data. reset stores the
 * slot index and clears the selection and combine icons. It then fills the icon, grade frame,
 * level, enhancement, shop icon and pet bar, reading from the weapon record for slot 12 and from
 * the equipment entry at that index for any other slot. Reset and UpdateEquipmentSet both route to
 * reset, and the label helpers and click handler read the stored index, so a slot must be reset
 * before they give correct results.
 */
using UnityEngine;

public class ItemSlot : MonoBehaviour
{
    public UISprite emptyItemSpr;                                  // item 없을 시 설정되는 sprite. (장비항목의 텍스트 스프라이트)
    public UISprite SelectSpr;                                     // item 선택 시 Activate.
    public UISprite ItemSpr;                                       // item 아이콘 .
    public UISprite ItemGradeSpr;                                  // item 등급 .
    public UIProgressBar ExpProgressBar;                           // 펫 경험치 게이지 바.
    public UILabel ItemLevelLabel;                                 // item 레벨 .
    public UILabel ItemEnhanceLabel;                               // item 강화값.

    public UISprite ShopIcon;                                      // 장비 슬롯에 착용되어 있는 아이템이 상점 판매에서 얻을 수 있는 아이템이면 Activate.

    public UISprite CostumeCombineIcon;                            // 장비 위치에 장착된 장비 코스튬이 합성된 코스튬이면 Activate;

    /// <summary>
    /// Written only by reset; setItemLevel, setEnhanceLabel and OnClickSlotItem read it, so they
    /// always act on the index last passed to Reset or UpdateEquipmentSet, or on 0 before any call.
    /// </summary>
    int currSlotIndex = 0;                                         // 장비 위치.

    public void Reset(int slotIndex)
    {
        reset(slotIndex);
    }

    // 현재 캐릭터의 장착 장비의 id 값이 변경되었을 때, 호출.
    public void UpdateEquipmentSet(int slotIndex)
    {
        reset(slotIndex);
    }

    // 장비 선택 버튼 이벤트.
    public void OnClickSlotItem()
    {
        // Looks up the active "UICharacter" object in the PLAY scene; if it or its
        // UICharacterPanel component is missing, the click does nothing.
        UIObj currUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");

        if(null != currUIObj)
        {
            UICharacterPanel chareactorPanel = currUIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();

            if(null != chareactorPanel)
            {
                chareactorPanel.SetSelectEquipSlot(currSlotIndex);
            }
        }
    }


    // Slot 선택 스프라이트 해제.
    public void SetSelectSlot(bool isActive)
    {
        setSelectSpr(false);
    }

    // Item 슬롯의 Sprite의 Atlas 리턴.
    public UIAtlas GetSlectSlotAtlas()
    {
        // Returns null when no icon sprite is assigned, so callers must check before using the
        // atlas.
        if (null == ItemSpr) return null;

        return ItemSpr.atlas;
    }

    // Item 2d이미지 데이터 설정.
    void setItemSprData(int itemIndex, int itemSprName, bool isSubWeapon = false)
    {
        // Icon and empty placeholder are both hidden first, so each branch below shows only the
        // one it needs.
        if (null != ItemSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemSpr.gameObject);

        if (null != emptyItemSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, emptyItemSpr.gameObject);

        // 공란.
        if(0 == itemIndex)
        {
            // An item index of 0 marks an empty slot: the placeholder is shown and level,
            // enhancement and shop icon are hidden, while the grade frame is left to
            // setActivateItemGradeSpr.
            if (null != emptyItemSpr)
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, emptyItemSpr.gameObject);

            // 아이템 레벨.
            if (null != ItemLevelLabel)
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemLevelLabel.gameObject);


            // 강화 수치.
            if (null != ItemEnhanceLabel)
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemEnhanceLabel.gameObject);

            // 구매 아이콘 확인.
            if (null != ShopIcon)
                ShopIcon.gameObject.SetActive(false);

            return;
        }

        // Converts the numeric 2D data number from the item table into the sprite name set on the
        // icon.
        string spriteStringName = UtilitySetting.GET_ITEM_2DSPR_NAME(itemSprName);


        // 아이템 스프라이트.
        if (null != ItemSpr)
        {
            ItemSpr.spriteName = spriteStringName;

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ItemSpr.gameObject);
        }


        // 구매 아이콘 확인.
        if (null != ShopIcon)
            ShopIcon.gameObject.SetActive(getShopIcon(itemIndex));


        // 강화 수치.
        setEnhanceLabel(isSubWeapon);

        // 아이템 레벨.
        setItemLevel(isSubWeapon);
    }

    // 슬롯 선택 스프라이트 설정.
    void setSelectSpr(bool isActive)
    {
        if(null != SelectSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectSpr.gameObject);
    }

    // Item 등급에 따른 컬러 설정.
    void setItemGradeSprColor(int itemIndex)
    {
        // Grade number is appended after "UI_SLOT_ITEM0", e.g. grade 3 gives "UI_SLOT_ITEM03".
        if (null != ItemGradeSpr)
            ItemGradeSpr.spriteName = string.Format("UI_SLOT_ITEM0{0}", UtilitySetting.GetItemGrade(itemIndex));
    }

    // Item 등급 색상 출력.  _2023.06.05
    void setActivateItemGradeSpr(int itemIndex)
    {
        // The grade frame is visible only for a positive item index, so an empty slot (0) hides
        // it.
        if (null != ItemGradeSpr)       UtilitySetting.SET_ACTIVE_GAMEOBJECT(0 < itemIndex ? true : false, ItemGradeSpr.gameObject);
    }

    // 펫의 경험치 게이지 설정.
    void setPetExperienceBar(int slotIndex)
    {
        // Only slot 0 gets an experience bar; any other index returns without touching it.
        if (0 != slotIndex) return;

        if (null != ExpProgressBar)
        {
            if (0 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ExpProgressBar.gameObject);
            }
            else
            {
                // Growth is rounded up and scaled by 0.01 into the bar's 0 to 1 range, e.g. growth
                // 47.2 becomes 48 and a bar value of 0.48.
                int currGrown = Mathf.CeilToInt(S03_DATA_OBJECT.Instance.GetPetGrowth(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mExperience));
                ExpProgressBar.value = currGrown * 0.01f;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ExpProgressBar.gameObject);
            }
        }
    }

    // Item 레벨 설정.
    void setItemLevel(bool isSubWeapon)
    {
        if (null == ItemLevelLabel) return;

        int setLevel = 0;
        // The weapon slot takes its level from mWeaponInfo; every other slot uses the equipment
        // entry at currSlotIndex.
        if (isSubWeapon)
            setLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
        else
            setLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex);

        // Levels above 112 show GetObjectLv text plus GetAvatarLevelDesc; 112 and below show the
        // number followed by "성", e.g. 50 becomes "50 성". The label is shown in both cases.
        if (112 < setLevel)
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemLevelLabel, UtilitySetting.GetObjectLv(setLevel) + " " + UtilitySetting.GetAvatarLevelDesc(setLevel));
        else
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemLevelLabel, string.Format("{0} {1}", setLevel, "성"));

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ItemLevelLabel.gameObject);
    }

    // Item 강화 수치 설정.

    void setEnhanceLabel(bool isSubWeapon)
    {
        if (null == ItemEnhanceLabel)
            return;

        int setImprove = 0;
        // The stored improve count is multiplied by EHANCE_MULTIPLE_VALUE before it is compared or
        // displayed.
        G_AVATAR_INFO avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

        if (isSubWeapon)
            setImprove = (avatarInfo.mWeaponInfo.mImprove) * UtilitySetting.EHANCE_MULTIPLE_VALUE;
        else
            setImprove = (avatarInfo.mEquipInfo[currSlotIndex].mImprove) * UtilitySetting.EHANCE_MULTIPLE_VALUE;

        // A product of 0 hides the label instead of showing "+0".
        if (0 != setImprove)
        {
            // Exactly 150, or 120 on an item whose type info 2 is 29, shows message 531 in red;
            // any other nonzero value shows "+N" in white.
            if (150 == setImprove || (29 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(isSubWeapon ? avatarInfo.mWeaponInfo.mIndex : avatarInfo.mEquipInfo[currSlotIndex].mIndex) && 120 == setImprove))
                UtilitySetting.SET_LABEL(ItemEnhanceLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(531), Color.red);
            else
                UtilitySetting.SET_LABEL(ItemEnhanceLabel, string.Format("+{0}", setImprove), Color.white);
            
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ItemEnhanceLabel.gameObject);
        }
        else
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemEnhanceLabel.gameObject);
    }

    // 데이터 설정.
    void reset(int slotIndex)
    {
        // Stored first because setItemSprData and its label helpers read currSlotIndex during this
        // same call.
        currSlotIndex = slotIndex;

        setSelectSpr(false);

        // Hidden here and shown again only on the type 29 branch below, so a slot that changes
        // item never keeps a stale combine icon.
        setActiveCostumeCombineIcon(false);

        // 검 데이터 확인.
        if (12 == slotIndex)
        {
            // Slot 12 draws the weapon record with isSubWeapon true; it gets a grade frame but no
            // costume handling and no pet bar.
            setItemSprData(
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex, 
                S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex), true);

            // 등급 데이터 설정.
            setItemGradeSprColor(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
            setActivateItemGradeSpr(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
        }
        // 이외 슬롯 데이터 확인.
        else
        {

            setItemSprData(
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex,
                S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex));

            // Items whose type info 2 is 29 get their grade background from SetCostumeGradeBgSpr
            // using index and experience, and the combine icon from IsCombineCostume; other items
            // get the plain grade sprite.
            if(29 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex))
            {
                UtilitySetting.SetCostumeGradeBgSpr(ItemGradeSpr, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mExperience);

                setActiveCostumeCombineIcon(UtilitySetting.IsCombineCostume(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mExperience));
            }
            else
                // 등급 데이터 설정.
                setItemGradeSprColor(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex);

            // Visibility is set after the grade sprite, so an empty slot hides the frame whatever
            // name it was given.
            setActivateItemGradeSpr(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex);

            // 펫의 슬롯에만 경험치 바 설정 하기 위해 추가.
            setPetExperienceBar(slotIndex);
        }
    }

    // 장비 슬롯에 착용되어 있는 아이템이 상점판매에서 얻을 수 있는 아이템인지 확인.
    bool getShopIcon(int itemIndex)
    {
        // 상점 판매가 아니면 false.
        if (3 != S03_DATA_OBJECT.Instance.GET_MONSTER_DROP_WITH_ITEM_DATA(itemIndex)) return false;

        // Reached only when the item table's monster drop value is 3; any other value returns
        // false and hides the shop icon.
        return true;
    }


    // 장비 위치에 장착된 장비 코스튬이 합성 된 코스튬인지 확인.
    void setActiveCostumeCombineIcon(bool isActive)
    {
        // Does nothing when no combine icon is assigned.
        if (null != CostumeCombineIcon)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CostumeCombineIcon.gameObject);
        }
    }
}
