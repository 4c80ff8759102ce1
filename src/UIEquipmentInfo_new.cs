/*
 * Fills and shows a detail panel for one item, which can come from an equipment slot or the
 * sub-weapon of the current avatar, from an inventory slot, from a bare shop item index, or from
 * an ITEM_FACTOR passed in by a caller. Each public entry point first stores its source in the
 * curr* fields and then calls private setters that read those fields back. For that reason
 * currItemIndex and currItemType must be set before anything that calls isCheckEquipmentItem or
 * lays out the rows. Initialize must run once beforehand, because only it creates activeAbilities,
 * the seven stat rows that reOrganizeItemPreset positions and whose colliders it toggles against
 * the height of the parent panel's clip region. The buttons either broadcast message IDs or send
 * network requests, and a successful item-use result closes the panel through OnClickExit.
 */
using UnityEngine;

public partial class UIEquipmentInfo_new : MonoBehaviour
{
    // 설명창에서 사용할 레이블
    public UILabel EquipMentingLabel;
    public UILabel ItemNameLabel;
    public UILabel ItemGradeInfo;
    public UILabel ItemTypeInfo;

    // 아이템 스프라이트
    // 영웅 스프라이트
    public UISprite ItemIconSpr;
    public UISprite ItemGradeBgSpr;

    /// <summary>
    /// Tinted by the costume grade helpers, and handed to GetShopItemGradeColor_New by
    /// SetGradeBG_SmokeType.
    /// </summary>
    public UISprite ItemGradeSmokeSpr;

    // 강화 스프라이트, 제련 스프라이트
    public UISprite ItemUpgradeIconSpr;
    public UISprite ItemJaeryunIconSpr;

    // 아이템 사용 레이블
    public UILabel ItemNeedTribeLabel;
    public UILabel ItemNeedTribeValueLabel;
    public UILabel ItemNeedLvLabel;
    public UILabel ItemEnchantLvValueLabel;
    public UILabel ItemJaeryunLvValueLabel;
    public UILabel ItemNeedLvValueLabel;
    public UILabel ItemIsEquipLabel;

    // 아이템 설명 레이블
    public UILabel ItemDescMoreInfoLabel;
    public UILabel ItemExpLabel;
    public UIProgressBar ItemExpProgressBar;

    /// <summary>
    /// Parent of the seven rows built from ItemDataPreset. Its own parent must carry a UIPanel,
    /// whose clip region reOrganizeItemPreset reads.
    /// </summary>
    public Transform ItemDataListRoot;
    public GameObject ItemDataPreset;

    // 능력치 출력 오브젝트
    public UILabel[] BtnsLabel;
    public Transform BtnRoot;
    /// <summary>
    /// Lock overlays indexed by E_BTN_LBL. setTypeBtnAct turns them on when enhancing, upgrading or
    /// smelting is blocked.
    /// </summary>
    public GameObject[] BtnLock;

    public UISprite ShopIcon;

    public UISprite CostumeCombineIcon;

    // ETC
    private int currType;
    /// <summary>
    /// Second type info of currItemIndex. A value of 22 selects the growth-bar path, 29 selects the
    /// costume grade path, and isCheckEquipmentItem compares it against E_EQUIP_MODE.
    /// </summary>
    private int currItemType;
    /// <summary>
    /// Item table index that every lookup uses. getCurrItemIndex stores -1 here when the slot index
    /// is out of range.
    /// </summary>
    private int currItemIndex;
    private int currEquipInfoSlotIndex;
    private int currItemInvenSlotIndex;
    /// <summary>
    /// Holds the item's second equip info once setTypeBtnAct has run, and -1 before that.
    /// OnClickBtn_Use uses the item only when this is 1 and tries to equip it otherwise.
    /// </summary>
    private int currSelectBtnActionType;  // 보유 즉시 사용 / 장착

    /// <summary>
    /// When true, the equipment source reads mWeaponInfo instead of mEquipInfo[slot].
    /// </summary>
    private bool currIsSubWeapon = false;

    /// <summary>
    /// Seven row objects, one per idx that isVisibleAbility checks. Entries stay null if
    /// ItemDataPreset is missing.
    /// </summary>
    private GameObject[] activeAbilities;

    // ETC
    private int currImprove;
    private int currMelt;


    // Use this for initialization
    public void Initialize()
    {
        // With isActive false, only the fields are reset and the panel is hidden. No row or slot
        // data is read, so activeAbilities being null at this point does no harm.
        SetActivate(false, -1, -1, -1, null, false);

        if (null == activeAbilities)
        {
            // Size matches the cnt constant in loadItemDatas. The array is created once and kept
            // across later Initialize calls.
            activeAbilities = new GameObject[7];
        }

        // Builds the rows, the equipped-label text and the default button captions. It must run
        // before any SetActivate call with isActive true.
        initialize();
    }

    /// <summary>
    /// Shows an item stored in the current avatar's data. Type 0 reads equipment slot slotIndex (or
    /// the sub-weapon), and any other type reads inventory slot itemInvenSlotIndex. When isActive
    /// is true, the character camera is turned off at the end. This overload never turns it back
    /// on; OnClickExit does that through setActivate(false).
    /// </summary>
    public void SetActivate(bool isActive, int type, int slotIndex, int itemInvenSlotIndex, UIAtlas currSelectAtlas, bool isSubWeapon = false)
	{
        currType = type;
        currEquipInfoSlotIndex = slotIndex;
        currItemInvenSlotIndex = itemInvenSlotIndex;
        // The previous item's values are cleared here so the enchant and melt setters below can
        // fill in the new slot's values.
        currSelectBtnActionType = -1;
        currImprove = 0;
        currMelt = 0;
        currIsSubWeapon = isSubWeapon;

        if (isActive)
        {
            if (currType == 0)
            {
                if (currIsSubWeapon)
                {
                    // The sub-weapon lives in mWeaponInfo, not in the mEquipInfo array, so the
                    // slot index is ignored.
                    currItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex;
                }
                else
                {
                    currItemIndex = getCurrItemIndex(currEquipInfoSlotIndex);
                }
            }
            else
            {
                // getCurrItemIndex returns -1 for a negative or out-of-range slot, and the lookups
                // below then run against index -1.
                currItemIndex = getCurrItemIndex(currItemInvenSlotIndex);
            }

            // Must precede the setters: isCheckEquipmentItem reads currItemType to decide which
            // enchant and melt widgets and which description label to show.
            currItemType = getCurrItemType();

            // 아이템 이름 출력
            if (currType == 0)
            {
                // Each slot setter returns early for a negative index, an out-of-range slot or an
                // empty slot (mIndex <= 0), leaving the label text from the previous item.
                setSelectItemNameLabel(currEquipInfoSlotIndex);
            }
            else
            {
                setSelectItemNameLabel(currItemInvenSlotIndex);
            }

            // 아이템 등급 출력
            if (currType == 0)
            {
                setSelectItemGradeLabel(currEquipInfoSlotIndex);
            }
            else
            {
                setSelectItemGradeLabel(currItemInvenSlotIndex);
            }

            // 아이템 사용제한 출력
            if (currType == 0)
            {
                setSelectItemNeedTribeLabel(currEquipInfoSlotIndex);
            }
            else
            {
                setSelectItemNeedTribeLabel(currItemInvenSlotIndex);
            }

            // 착용 제한 레벨
            if (currType == 0)
            {
                setSelectNeedLvLabel(currEquipInfoSlotIndex);
            }
            else
            {
                setSelectNeedLvLabel(currItemInvenSlotIndex);
            }

            // 펫 성장도 및 강화, 제련 적용
            if (currItemType == 22)
            {                
                // Type 22 items show the growth bar and hide the enchant and melt icons and
                // values, so the enchant and melt setters are skipped.
                setSelectItemExp();
            }
            else
            {
                // 강화 레벨 표시
                if (currType == 0)
                {
                    // This fills currImprove, and the melt setter fills currMelt. Both must happen
                    // before setBtnEnable, which reads them for the lock overlays.
                    setSelectItemEnchantLabel(currEquipInfoSlotIndex);
                }
                else
                {
                    setSelectItemEnchantLabel(currItemInvenSlotIndex);
                }

                // 제련 레벨 표시
                if (currType == 0)
                {
                    setSelectJaeryunLabel(currEquipInfoSlotIndex);
                }
                else
                {
                    setSelectJaeryunLabel(currItemInvenSlotIndex); 
                }

                // Non-growth items hide the bar, in case it was left visible by an earlier type 22
                // item.
                if (null != ItemExpProgressBar)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemExpProgressBar.gameObject);
                }
            }

            // 아이템 스프라이트 출력
            if (currType == 0)
            {
                setSelectItemSpr(currEquipInfoSlotIndex, currSelectAtlas);
            }
            else
            {
                setSelectItemSpr(currItemInvenSlotIndex, currSelectAtlas);
            }

            // 아이템 등급 배경 스프라이트 출력
            if (currType == 0)
            {
                setSelectItemGradeBg(currEquipInfoSlotIndex);
            }
            else
            {
                setSelectItemGradeBg(currItemInvenSlotIndex);
            }

            // 장착중인 레이블 설정
            if (currType == 0)
            {
                // The equipped label appears only for the equipment-slot source.
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EquipMentingLabel.gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EquipMentingLabel.gameObject);
            }



            // 이펙트 파츠 착용중 레이블 재배치
            if (ItemIsEquipLabel != null)
            {
                // getIsItemEquip returns true when the required level or the tribe does not fit
                // the current avatar, so the label appears only then.
                ItemIsEquipLabel.gameObject.SetActive(getIsItemEquip(currItemIndex));
            }

            // 상점 하트
            if (ShopIcon != null)
            {
                // Shown when the item's monster-drop value is 3, per getShopIcon.
                ShopIcon.gameObject.SetActive(getShopIcon(currItemIndex));
            }

            // Type 29 items decide the combine icon from the experience stored in the same slot
            // the item was read from.
            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA (currItemIndex) == 29)
            {
                if (currType == 0)
                {
                    setActiveCostumeCombineIcon(UtilitySetting.IsCombineCostume(currItemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mExperience));
                }
                else
                {
                    setActiveCostumeCombineIcon(UtilitySetting.IsCombineCostume(currItemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience));
                }
            }
            else
            {
                setActiveCostumeCombineIcon(false);
            }

            // 설명 출력
            setMoreInfoMationLabel(currItemIndex);

            // 버튼 레이블 출력
            setBtnEnable(currItemIndex);

            // Laid out last so the rows receive the currImprove and currMelt values filled above.
            reOrganizeItemPreset();
        }


        // 최상위 오브젝트 활성화 설정
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);


        if (isActive)
        {
            // The character camera is disabled while this panel is open. The lookup is by the UI
            // object name in the PLAY scene, and a missing panel or component is skipped.
            UIObj prfUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new");

            if (null != prfUIObj)
            {
                UICharacterPanel characterPanel = prfUIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();


                if (null != characterPanel)
                {
                    characterPanel.CharModel.SetActiveCharacterCamera1(false);
                }
            }
        }
    }

    /// <summary>
    /// Shows an item by table index alone, with no inventory or equipment record. The type argument
    /// is kept only when it is greater than SHOP; any lower or equal value becomes SHOP. currType
    /// is assigned even when isActive is false.
    /// </summary>
    public void SetShopItemData(bool isActive, int itemIndex, UIAtlas atlas, int itemExp = 0, int type = (int)E_ShopItemInfoType.SHOP)
    {
        currType = type > (int)E_ShopItemInfoType.SHOP ? type : (int)E_ShopItemInfoType.SHOP;

        if (isActive)
        {
            currItemIndex = itemIndex;

            // Set right after currItemIndex so the visibility checks below see the new item's
            // type.
            currItemType = getCurrItemType();

			
            // 아이템 이름 출력
            setShopSelectItemNameLabel(currItemIndex);

            // 아이템 등급 출력
            setShopSelectItemGradeLabel(currItemIndex);

            // 아이템 사용제한 출력
            setShopSelectItemNeedTribeLabel(currItemIndex);

            // 착용 제한 레벨
            setShopSelectNeedLvLabel(currItemIndex);

            // 아이템 스프라이트 출력
            setShopSelectItemSpr(currItemIndex, atlas);

            // 설명 출력
            setMoreInfoMationLabel(currItemIndex);



            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == 29) // 의상
            {
                // Type 29 grade text, background and smoke are derived from itemExp. A caller that
                // passes no experience gets the grade for 0.
                UtilitySetting.SetCostumeGradeLabel(ItemGradeInfo, currItemIndex, itemExp);
                UtilitySetting.SetCostumeGradeSmokeBgColor(ItemGradeBgSpr, currItemIndex, itemExp);
                UtilitySetting.SetCostumeGradeSmokeBgColor(ItemGradeSmokeSpr, currItemIndex, itemExp);


                // The combine icon uses the same experience value as the grade helpers.
                setActiveCostumeCombineIcon(UtilitySetting.IsCombineCostume(currItemIndex, itemExp));
            }
            else
            {
                setActiveCostumeCombineIcon(false);
                
                // Other items get only a background tint, computed from the item index, and no
                // grade sprite name is set.
                SetGradeBG_SmokeType(currItemIndex);
            }



            if (null != ItemUpgradeIconSpr)
            {
                // The icon visibility follows isCheckEquipmentItem, like the slot-based path.
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemUpgradeIconSpr.gameObject);
            }

            if (null != ItemJaeryunIconSpr)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject);
            }            

            // 강화, 제련 레벨은 초기화 상태로 사용하기
            setItemEnchantLabel(string.Empty);
            // A bare item index has no improve or melt count, so the enchant text is cleared and
            // only the visibility of the melt widgets is refreshed. The melt text keeps whatever
            // it held before.
            setJaeryunLabel();

            // 버튼 레이블 출력
            setBtnEnable(itemIndex);



            int itemInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex);


            // Type-29 items in the market view skip the row layout here. The market path lays them
            // out again with the full item factor.
            if (currItemType != 29 || currType != (int)E_ShopItemInfoType.MARKET)
            {
                // For every other combination the rows are laid out here with currImprove and
                // currMelt as they stand, which is 0 after a slot-based SetActivate.
                reOrganizeItemPreset();
            }
        }

        // 최상위 오브젝트 활성화 / 비활성화
        setActivate(isActive);
    }
    

    /// <summary>
    /// Shows a market listing. It runs the shop path with MARKET as the type and then overwrites
    /// enchant, melt and row data from itemInfo. currImprove is set first, so the shop path's row
    /// layout already sees the listing's improve count.
    /// </summary>
    public void SetItemData_Market(bool isActive, ITEM_FACTOR itemInfo, UIAtlas atlas)
    {
        currImprove = itemInfo.mImprove;

        currType = (int)E_ShopItemInfoType.MARKET;
        // After this call currItemType holds the listing's type, and the branches below test it.
        SetShopItemData(isActive, itemInfo.mIndex, atlas, itemInfo.mExperience, currType); 
        
        if (isActive)
        {
            // 펫 성장도 및 강화, 제련 적용
            if (currItemType == 22)
            {
                // Type 22 listings show growth from itemInfo.mExperience instead of a slot.
                setSelectItemExp(itemInfo);


                // Re-laid out with itemInfo so the rows receive the listing's experience. The shop
                // path skipped the layout for type 29 market items, and for type 22 items it had
                // laid them out without experience.
                reOrganizeItemPreset(itemInfo);
            }
            else if (currItemType == 29)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemUpgradeIconSpr.gameObject);
                // Displayed enchant value = mImprove × EHANCE_MULTIPLE_VALUE, with thousands
                // separators. For example, an improve of 3 with a multiple of 10 shows "30".
                setItemEnchantLabel(string.Format("{0:n0}", (itemInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE)));

                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject);
                // Melt is shown against a fixed denominator of 24, so a melt of 5 shows "5/24".
                ItemJaeryunLvValueLabel.text = string.Format("{0:n0}/24", itemInfo.mMelt);
                setJaeryunLabel();

                reOrganizeItemPreset(itemInfo);
            }
            else
            {
                // Plain equipment listings keep the row layout that the shop path already made,
                // and only refresh the enchant, melt and bar widgets.
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemUpgradeIconSpr.gameObject);
                setItemEnchantLabel(string.Format("{0:n0}", (itemInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE)));

                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject);
                ItemJaeryunLvValueLabel.text = string.Format("{0:n0}/24", itemInfo.mMelt);
                setJaeryunLabel();

                if (null != ItemExpProgressBar)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemExpProgressBar.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Shows an item described by an ITEM_FACTOR and not taken from a slot. currType is left
    /// unchanged, so the INVEN test in the row layout depends on the previous call. The character
    /// camera is not touched here.
    /// </summary>
    public void SetActivate(bool isActive, ITEM_FACTOR itemInfo, UIAtlas currSelectAtlas)
    {
        if (isActive)
        {
            currItemIndex = itemInfo.mIndex;
            currItemType = getCurrItemType();
            // Stored so the rows and setBtnEnable use the passed improve and melt counts.
            currImprove = itemInfo.mImprove;
            currMelt = itemInfo.mMelt;

            // 아이템 이름 출력
            setItemNameLabel(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(currItemIndex), UtilitySetting.GetItemGradeColor(currItemIndex));

            // 아이템 등급 출력
            setItemGradeTypeLabel(UtilitySetting.GetItemGradeLocalMessage(currItemIndex), UtilitySetting.GetItemGradeColor(currItemIndex));
            setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage(currItemIndex));

            // 아이템 사용제한 출력
            int itemTribeInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(currItemIndex);
            string needTribeInfo = string.Empty;
            // Tribe requirement values 1 to 4 each map to a message. Any other value falls back to
            // the same message as 1.
            switch (itemTribeInfo)
            {
                case 1: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(165); break;
                case 2: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(53); break;
                case 3: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(55); break;
                case 4: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(57); break;
                default: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(165); break;
            }
            setItemTribeInfoLabel(needTribeInfo);

            // 착용 제한 레벨
            setNeedLvLabel(UtilitySetting.GetObjectLv (S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(currItemIndex)) + UtilitySetting.GetAvatarLevelDesc (S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA (currItemIndex)));

            // 펫 성장도 및 강화, 제련 적용
            if (currItemType == 22)
            {
                // Type 22 items show growth from itemInfo.mExperience and skip the enchant and
                // melt widgets.
                setSelectItemExp(itemInfo);
            }
            else
            {
                if (currItemType == 29)
                {
                    // Type 29 grade text, background sprite and smoke color are derived from the
                    // passed experience.
                    UtilitySetting.SetCostumeGradeLabel(ItemGradeInfo, itemInfo.mIndex, itemInfo.mExperience);
                    UtilitySetting.SetCostumeGradeBgSpr(ItemGradeBgSpr, itemInfo.mIndex, itemInfo.mExperience);
                    UtilitySetting.SetCostumeGradeSmokeBgColor(ItemGradeSmokeSpr, itemInfo.mIndex, itemInfo.mExperience);

                    setActiveCostumeCombineIcon(UtilitySetting.IsCombineCostume(itemInfo.mIndex, itemInfo.mExperience));
                }
                else
                {
                    setActiveCostumeCombineIcon(false);
                }


                // The enchant and melt widgets are refreshed for every non-growth item, including
                // type 29.
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem (), ItemUpgradeIconSpr.gameObject); 
                setItemEnchantLabel(string.Format("{0:n0}", (itemInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE)));

                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject);
                ItemJaeryunLvValueLabel.text = string.Format("{0:n0}/24", itemInfo.mMelt);
                setJaeryunLabel();

                if (null != ItemExpProgressBar)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemExpProgressBar.gameObject);
                }
            }

            // 아이템 스프라이트 출력
            ItemIconSpr.atlas = currSelectAtlas;
            // The sprite name is derived from the item's 2D data number through
            // GET_ITEM_2DSPR_NAME.
            ItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(currItemIndex));

            // 아이템 등급 배경 스프라이트 출력
            if (currItemType != 29)
            {
                // The background sprite name embeds the first type info. For example, a value of 3
                // gives "UI_SLOT_ITEM03". Type 29 keeps the sprite set by SetCostumeGradeBgSpr
                // above.
                ItemGradeBgSpr.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(currItemIndex));
            }

            // 이펙트 파츠 착용중 레이블 재배치
            if (ItemIsEquipLabel != null)
            {
                ItemIsEquipLabel.gameObject.SetActive(getIsItemEquip(currItemIndex));
            }

            // 설명 출력
            setMoreInfoMationLabel(currItemIndex);

            // 버튼 레이블 출력
            setBtnEnable(currItemIndex);

            // The rows are fed from itemInfo, so their experience comes from the record and not
            // from any slot.
            reOrganizeItemPreset(itemInfo);
        }

        // 최상위 오브젝트 활성화 / 비활성화
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    /// <summary>
    /// Shows an inventory item in the costume style. The type and slotIndex arguments are stored,
    /// but every lookup below reads itemInvenSlotIndex. Because the item is always treated as a
    /// costume, the grade helpers run without checking type 29.
    /// </summary>
    public void SetActivateForCostumeInfo(bool isActive, int type, int slotIndex, int itemInvenSlotIndex, UIAtlas currSelectAtlas)
    {
        currType = type;
        currEquipInfoSlotIndex = slotIndex;
        currItemInvenSlotIndex = itemInvenSlotIndex;
        currSelectBtnActionType = -1;
        currImprove = 0;
        currMelt = 0;
        currIsSubWeapon = false;

        // 인벤토리 인덱스에 있는 아이템의 정보만 출력
        currItemIndex = getCurrItemIndex(currItemInvenSlotIndex);

        // 아이템 이름 출력
        setSelectItemNameLabel(currItemInvenSlotIndex);

        // 아이템 등급 출력
        setSelectItemGradeLabel(currItemInvenSlotIndex);

        // 아이템 사용제한 출력
        setSelectItemNeedTribeLabel(currItemInvenSlotIndex);

        // 착용 제한 레벨
        setSelectNeedLvLabel(currItemInvenSlotIndex);

        // 강화 레벨 표시
        setSelectItemEnchantLabel(currItemInvenSlotIndex);

        // 제련 레벨 표시
        setSelectJaeryunLabel(currItemInvenSlotIndex);

        if (null != ItemExpProgressBar)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemExpProgressBar.gameObject);
        }

        if (null != EquipMentingLabel)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EquipMentingLabel.gameObject);
        }


        // 이펙트 파츠 착용중 레이블 재배치
        if (ItemIsEquipLabel != null)
        {
            ItemIsEquipLabel.gameObject.SetActive(getIsItemEquip(currItemIndex));
        }


        // 아이템 스프라이트 출력
        setSelectItemSpr(currItemInvenSlotIndex, currSelectAtlas);


        // Grade text, background color and smoke color all come from the inventory record's index
        // and experience. The background uses the smoke-color helper, as in the shop path, and not
        // SetCostumeGradeBgSpr.
        UtilitySetting.SetCostumeGradeLabel(ItemGradeInfo
                                        , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mIndex
                                        , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience);
        UtilitySetting.SetCostumeGradeSmokeBgColor(ItemGradeBgSpr
                                        , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mIndex
                                        , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience);
        UtilitySetting.SetCostumeGradeSmokeBgColor(ItemGradeSmokeSpr
                                        , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mIndex
                                        , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience);


        // 상점 하트
        if (ShopIcon != null)
        {
            ShopIcon.gameObject.SetActive(getShopIcon(currItemIndex));
        }

        setActiveCostumeCombineIcon(UtilitySetting.IsCombineCostume(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mIndex
                                                                , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience));

        // 설명 출력
        setMoreInfoMationLabel(currItemIndex);

        // The empty-argument layout reads experience from the inventory slot when currType is
        // INVEN, COSTUME or TRADE_MANAGE.
        reOrganizeItemPreset();

        // When currType is COSTUME, setActivate leaves the character camera untouched.
        setActivate(isActive);
    }



    // 강화, 제련, 상위 레벨업 버튼
    public void OnClickBtn_Ehance()
    {
        // Broadcasts message 10 with no payload; any listeners registered for it perform the
        // action.
        BroadCastMessenger.Broadcast(10);
    }

    public void OnClickBtn_Upward()
    {
        // Broadcasts message 11 with no payload.
        BroadCastMessenger.Broadcast(11);
    }

    public void OnCLickBtn_Smelt()
    {
        // Sends currItemInvenSlotIndex with message 16. For an equipment-source panel, that is
        // whatever inventory index the last SetActivate received.
        BroadCastMessenger<int>.Broadcast(16, currItemInvenSlotIndex);
    }

    public void OnClickBtn_Use()
    {
        // An equipment-source panel never uses or equips an item from here.
        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            return;
        }

        // Only action type 1 means use. Every other value, including -1 when setTypeBtnAct has not
        // run, goes to the equip checks.
        if (currSelectBtnActionType == 1) // 즉시 사용
        {
            possibleToUseItemAction();
        }
        else // 장착
        {
            possibleToEquipItemAction();
        }
    }

    public void OnClickExit()
    {
        // Hides the panel and turns the character camera back on, unless this is a costume panel.
        // Then message 9 carries currType so the opener can react to the closing source.
        setActivate(false);
        BroadCastMessenger<int>.Broadcast(9, currType);
    }

    public void OnClickUnEquip()
    {
        // Only equipment-source panels can unequip.
        if (currType != (int)E_ShopItemInfoType.EQUIP)
        {
            return;
        }

        // The GLOVE slot and the three STONE slots can never be unequipped from this panel.
        if (currEquipInfoSlotIndex == (int)E_EQUIP_SLOT.GLOVE || currEquipInfoSlotIndex == (int)E_EQUIP_SLOT.STONE_1 || currEquipInfoSlotIndex == (int)E_EQUIP_SLOT.STONE_2 || currEquipInfoSlotIndex == (int)E_EQUIP_SLOT.STONE_3)
        {
            return;
        }

        // An empty slot (mIndex 0) sends nothing. Otherwise the server is asked to move the item
        // into the inventory index that GetEmptyInventoryIndex picks for it.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mIndex != 0)
        {
            int emptyIndex = UtilitySetting.GetEmptyInventoryIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mIndex);

            S02_NETWORK_OBJECT.Instance.T_EQUIP_TO_INVENTORY(currEquipInfoSlotIndex, emptyIndex);
        }
    }


    /// <summary>
    /// Hides the panel and clears the source fields to -1. Unity also calls a method with this name
    /// in the editor when the component is reset.
    /// </summary>
    public void Reset()
    {
        SetActivate(false, -1, -1, -1, null);
    }

    private void OnEnable()
    {
        // Registered only while enabled, so a hidden panel ignores use results. OnDisable removes
        // the same handler.
        BroadCastMessenger<int>.AddListener((int)MESSAGE.MESSAGE_INVEN_USE_ITEM_RESULT, OnInvenUseItem);
    }

    private void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener((int)MESSAGE.MESSAGE_INVEN_USE_ITEM_RESULT, OnInvenUseItem);
    }
    /// <summary>
    /// Checks run in order, and each failing check shows a message and returns before any request
    /// is sent. The order is: skill-book checks, the stat-potion cap, the state check for 1029 and
    /// 1044, trait items, recipes, and finally the server use request.
    /// </summary>
    private void possibleToUseItemAction()
    {
        S01_GLOBAL_OBJECT store = S01_GLOBAL_OBJECT.Instance;


        // 무공 비급서일 경우에 조건 체크
        if (UtilitySetting.IsCurrSelectItemSkillBook(currItemIndex))
        {
            // 무공 비급서일 경우 무림맹 전용인지에 대한 판단
            if (!UtilitySetting.IsSkillBookTribeMatch(currItemIndex))
            {
                // A skill book whose tribe does not match is refused before any other check.
                store.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(418), Color.red);
                return;
            }
        
        
            // 잠재력 포인트 획득 (무공 비급서 예외 사항)
            if (!UtilitySetting.IsPossibleToUseSkillBook(currItemIndex))
            {
                store.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(335), Color.red);//이미 최대 수치입니다.
                return;
            }

            // 이미 습득한 무공일 경우 알려줌
            for (int i = 0; i < (store.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Rank); ++i)
            {
                if (store.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] == S03_DATA_OBJECT.Instance.GET_SKILLNUMBER_WITH_ITEM_DATA(currItemIndex))
                {
                    store.SHOW_MESSAGE_1("이미 습득한 무공입니다.");
                    return;
                }
            }
        }

        // 성장물 충성도 스탯 포션 또는 침술 진기 올리기일 경우엔 최대치 체크 필요
        if (currItemIndex == 506 || currItemIndex == 507 || currItemIndex == 508 || currItemIndex == 509
         || currItemIndex == 510 || currItemIndex == 511 || currItemIndex == 512 || currItemIndex == 513)
        {
            if (!UtilitySetting.IsPossibleToUseStatPotion(currItemIndex))
            {
                store.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(417), Color.red);//이미 최대 수치입니다.
                
                return;
            }
        }
        
        // 잠행형 은신패, 침입한형 은신패를 획득했다.
        if (currItemIndex == 1029 || currItemIndex == 1044)
        {
            // Items 1029 and 1044 are refused while mOutlawReadyState is 1.
            if (store.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawReadyState == 1)
            {
                store.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(420), Color.red);
                
                return;
            }
        }
        
        
        // 성격 변환의 경우 착용세력도 체크 예외 (아이템 10개를 이용해 만니 함으로)
        if (currItemIndex >= 1401 && currItemIndex <= 1420)
        {
            int itemIdx = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(currItemIndex);

            // Unlike the equip check, this compares the raw equip info with no -1 offset.
            if (store.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == itemIdx && itemIdx != 1)
            {
                store.SHOW_MESSAGE_1("요구 세력이 맞지 않아 사용할 수 없습니다.");
                
                return;
            }



            BroadCastMessenger<int>.Broadcast((int)MESSAGE.MESSAGE_CHARACTER_CHANGE_TRAITS, currItemIndex);
            
            return;
        }

        // A recipe (a row of the recipe table under its item index) opens the character panel's
        // recipe window (UICharacterPanel.CreateUIRecipe), whose combine button sends the use.
        if (S03_DATA_OBJECT.Instance.mRECIPE_INFO[currItemIndex].mIndex == currItemIndex)
        {
            // Message 70 opens the recipe window with the item index, and the method returns
            // before the direct use request.
            BroadCastMessenger<int>.Broadcast(70, currItemIndex);
            return;
        }

        // INVEN 아이템 사용
        if (currItemInvenSlotIndex >= 0)
        {
            // Shop-sourced panels leave a negative slot here, so no request is sent for them.
            S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(currItemInvenSlotIndex, -1);
        }

        // 오리백, 해독제, 정화제 는 장비창 미리보기 데이터를 재정비 해줘야하기에 아래 코드 추가함

        if (null != UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new"))
        {
            UIObj prfUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new");

            if (null != prfUIObj)
            {
                UICharacterPanel characterPanel = prfUIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();

                // Records which inventory slot was just used, so the character panel can refresh
                // its equipment preview when the result comes back.
                characterPanel.InvenIndex_Gacha = currItemInvenSlotIndex;
            }
        }
    }

    /// <summary>
    /// Equips only when the avatar animation is idle, the tribe fits and the level is high enough.
    /// Each failure shows its own message. The request moves the inventory slot into
    /// currEquipInfoSlotIndex.
    /// </summary>
    private void possibleToEquipItemAction()
    {
        if (UtilitySetting.isCheckAnimationIdle())
        {
            // The table's tribe value is shifted down by one before comparison. For example, a
            // stored value of 3 is compared with mTribe[0] == 2, while stored values of 1 or below
            // become ALL.
            int invenTribeInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(currItemIndex) - 1; // 재능에 안맞게 넣었으므로 -1을 해줌, 만약 재능을 함부로 수정하지 않는다면 그대로 GET_EQUIP_INFO_1을 사용해도됨
        
            if (invenTribeInfo <= 0) invenTribeInfo = (int)E_EQUIP_TRIBE_TYPE.ALL;
        
            if (invenTribeInfo == (int)E_EQUIP_TRIBE_TYPE.ALL || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == invenTribeInfo)
            {
                // 레벨 검사
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(currItemIndex))
                {
                    S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_EQUIP(currItemInvenSlotIndex, currEquipInfoSlotIndex);
                }
                else
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(389), Color.red);
                }
            }
            else
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(390), Color.red);
            }
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(391), Color.red);
        }
    }

    /// <summary>
    /// Stacks the visible rows downward from y = 0, feeding each row from the passed record. For
    /// example, if only rows 0 and 6 are visible with DeltaOffset values 40 and 60, row 0 sits at
    /// 0, row 6 at -40, and clipSize ends at 100. The loop bound is the root's child count, which
    /// must match the seven activeAbilities entries.
    /// </summary>
    private void reOrganizeItemPreset(ITEM_FACTOR itemInfo)
    {
        float clipSize = 0.0f;
        float offset = 0.0f;

        for (int i = 0; i < ItemDataListRoot.childCount; ++i)
        {
            if (isVisibleAbility(i, itemInfo))
            {
                activeAbilities[i].transform.localPosition = new Vector3(0.0f, offset, 0.0f);
                // Inventory-source rows also receive the slot index. Other sources pass 0 and then
                // the record's experience a second time.
                if (currType == (int)E_ShopItemInfoType.INVEN)
                {
                    activeAbilities[i].GetComponent<ItemInfoSlot>().ResetData(i, currItemIndex, currImprove, currMelt, itemInfo.mExperience, currType, currItemInvenSlotIndex);
                }
                else
                {
                    activeAbilities[i].GetComponent<ItemInfoSlot>().ResetData(i, currItemIndex, currImprove, currMelt, itemInfo.mExperience, currType, 0, itemInfo.mExperience);
                }
                // DeltaOffset is read after ResetData, so each row's height reflects its new
                // content.
                offset -= activeAbilities[i].GetComponent<ItemInfoSlot>().DeltaOffset;
                clipSize += activeAbilities[i].GetComponent<ItemInfoSlot>().DeltaOffset;

                activeAbilities[i].SetActive(true);
            }
            else
            {
                activeAbilities[i].SetActive(false);
            }
        }

        // The w component of the parent UIPanel's finalClipRegion is compared with the total
        // height. With 100 against a 80-high region, the colliders of all rows, including hidden
        // ones, are enabled; with 60 they are all disabled.
        if (clipSize >= ItemDataListRoot.transform.parent.GetComponent<UIPanel>().finalClipRegion.w)
        {
            for (int i = 0; i < ItemDataListRoot.childCount; ++i)
            {
                activeAbilities[i].GetComponent<BoxCollider>().enabled = true;
            }
        }
        else
        {
            for (int i = 0; i < ItemDataListRoot.childCount; ++i)
            {
                activeAbilities[i].GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

// 설명창 변경
    // 아이템 설명이 표시되는 곳
    private void reOrganizeItemPreset()
    {
        float clipSize = 0.0f;
        float offset = 0.0f;

        for (int i = 0; i < ItemDataListRoot.childCount; ++i)
        {
            // The row's visibility is decided from currType and the stored slot fields.
            if (isVisibleAbility(i, currItemIndex))
            {
                activeAbilities[i].transform.localPosition = new Vector3(0.0f, offset, 0.0f);

                int itemExp = 0;
                if (currType == (int)E_ShopItemInfoType.INVEN || currType == (int)E_ShopItemInfoType.COSTUME || currType == (int)E_ShopItemInfoType.TRADE_MANAGE)
                {
                    itemExp = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience;
                    activeAbilities[i].GetComponent<ItemInfoSlot>().ResetData(i, currItemIndex, currImprove, currMelt, itemExp, currType, currItemInvenSlotIndex);
                }
                else if (currType == (int)E_ShopItemInfoType.SHOP || currType == (int)E_ShopItemInfoType.MARKET)
                {
                    // Shop and market rows use the shorter ResetData overload, with no experience
                    // value.
                    activeAbilities[i].GetComponent<ItemInfoSlot>().ResetData(i, currItemIndex, currImprove, currMelt, currType, 0);
                }
                else
                {
                    if (currIsSubWeapon)
                    {
                        itemExp = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mExperience;
                    }
                    else
                    {
                        // This branch also covers currType -1 and any type not listed above,
                        // reading mEquipInfo at currEquipInfoSlotIndex.
                        itemExp = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mExperience;
                    }
                    activeAbilities[i].GetComponent<ItemInfoSlot>().ResetData(i, currItemIndex, currImprove, currMelt, itemExp, currType);
                }
            

                offset -= activeAbilities[i].GetComponent<ItemInfoSlot>().DeltaOffset;
                clipSize += activeAbilities[i].GetComponent<ItemInfoSlot>().DeltaOffset;

                activeAbilities[i].SetActive(true);
            }
            else
            {
                activeAbilities[i].SetActive(false);
            }
        }

        // 설명 크기가 아이템 영역의 크기보다 크면 스크롤 뷰를 활성화
        // 아니면 비활성화
        if (clipSize >= ItemDataListRoot.transform.parent.GetComponent<UIPanel>().finalClipRegion.w)
        {
            for (int i = 0; i < ItemDataListRoot.childCount; ++i)
            {
                activeAbilities[i].GetComponent<BoxCollider>().enabled = true;
            }
        }
        else
        {
            for (int i = 0; i < ItemDataListRoot.childCount; ++i)
            {
                activeAbilities[i].GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Resolves the item from currType and the stored slot fields, not from the second parameter.
    /// Row rules: row 0 is shown for equip info 2 in {2–7, 9, 10, 15}; rows 1–4 are always hidden;
    /// row 5 needs a potion type of 2 or 4; row 6 is hidden for {2–7, 9} or a first type info of 1,
    /// but mode 15 always shows it. For example, mode 15 shows rows 0 and 6.
    /// </summary>
    private bool isVisibleAbility(int idx, int itemIndex = 0)
    {
        bool retVal = false;
        ITEM_FACTOR currItem;
        // For sources without a stored record, a fresh ITEM_FACTOR carrying only the index is
        // built.
        if (currType == -1 || currType == (int)E_ShopItemInfoType.SHOP || currType == (int)E_ShopItemInfoType.MARKET)
        {
            currItem = new ITEM_FACTOR();
            currItem.mIndex = currItemIndex;
        }
        else if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            if (currIsSubWeapon)
            {
                currItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
            }
            else
            {
                currItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex];
            }
        }
        else
        {
            currItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex];
        }

        switch (idx)
        {
            case 0:
                int itemMode = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItem.mIndex);
                if (itemMode == 2 || itemMode == 3 || itemMode == 4 || itemMode == 5 || itemMode == 6 || itemMode == 7 || itemMode == 9 || itemMode == 10 || itemMode == 15)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
                break;
            case 1:
                retVal = false;
                break;
            case 2:
                retVal = false;
                break;
            case 3:
                retVal = false;
                break;
            case 4:
                retVal = false;
                break;
            case 5:
                int itemType = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currItem.mIndex);
                if (itemType == 2 || itemType == 4)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
                break;
            case 6:
                itemMode = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItem.mIndex);
                
                if (itemMode == 2 || itemMode == 3 || itemMode == 4 || itemMode == 5 || itemMode == 6 || itemMode == 7 || itemMode == 9 || S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(currItem.mIndex) == 1)
                {
                    retVal = false;
                }
                else
                {
                    retVal = true;
                }
                
                // Checked after the hide test, so mode 15 shows row 6 even when its first type
                // info is 1.
                if (itemMode == 15)
                {
                    retVal = true;
                }
                break;
            default: break;
        }

        return retVal;
    }

    // 아이템 설명이 표시되는 곳
    private bool isVisibleAbility(int idx, ITEM_FACTOR currItem)
    {
        bool retVal = false;

        switch (idx)
        {
            case 0:
                int itemMode = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItem.mIndex);
                if (itemMode == 2 || itemMode == 3 || itemMode == 4 || itemMode == 5 || itemMode == 6 || itemMode == 7 || itemMode == 9 || itemMode == 10 || itemMode == 15)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
                break;
            case 1:
                retVal = false;
                break;
            case 2:
                retVal = false;
                break;
            case 3:
                retVal = false;
                break;
            case 4:
                retVal = false;
                break;
            case 5:
                int itemType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItem.mIndex);
                if (itemType == 2)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
                break;
            case 6:
                itemMode = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItem.mIndex);
                
                if (itemMode == 2 || itemMode == 3 || itemMode == 4 || itemMode == 5 || itemMode == 6 || itemMode == 7 || itemMode == 9)
                {
                    retVal = false;
                }
                else
                {
                    retVal = true;
                }
                break;
            default: break;
        }

        return retVal;
    }

    /// <summary>
    /// Instantiates the seven rows under ItemDataListRoot, initializes each with its index, and
    /// stacks them downward by each row's DeltaOffset. If ItemDataPreset is missing it returns
    /// without creating any, and activeAbilities keeps null entries.
    /// </summary>
    private void loadItemDatas()
    {
        if (null == ItemDataPreset)
        {
            return;
        }

        const int cnt = 7;
        float offset = 0.0f;
        for (int i = 0; i < cnt; ++i)
        {
            GameObject nItemData = (GameObject)Instantiate(ItemDataPreset);

            if (null != nItemData)
            {
                nItemData.GetComponent<ItemInfoSlot>().SetData(i);

                // Assigning transform.parent keeps the world pose, so the local position, rotation
                // and scale are set again right after.
                nItemData.transform.parent = ItemDataListRoot;

                nItemData.transform.localPosition = new Vector3(0.0f, offset, 0.0f);
                nItemData.transform.localRotation = Quaternion.identity;
                nItemData.transform.localScale = Vector3.one;

                offset -= nItemData.GetComponent<ItemInfoSlot>().DeltaOffset;

                activeAbilities[i] = nItemData;

                nItemData.SetActive(true);
            }
        }
    }

    public void ClearItemDatas()
    {
        clearItemDatas();
    }

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so childCount stays the same during the
    /// loop and the index walks over every child.
    /// </summary>
    private void clearItemDatas()
    {
        if (null == ItemDataListRoot)
        {
            return;
        }

        int idx = 0;
        while (idx < ItemDataListRoot.childCount)
        {
            if (null != ItemDataListRoot.GetChild(idx).gameObject)
            {
                Destroy(ItemDataListRoot.GetChild(idx).gameObject);
                ++idx;
            }
        }
    }

    // 버튼 레이블 출력
    private void setBtnEnable(int itemIndex)
    {
        if (null != BtnRoot)
        {
            if (currType == (int)E_ShopItemInfoType.EQUIP || currType == (int)E_ShopItemInfoType.INVEN || currType == 4)
            {
                // The item's second equip info decides between the use button and the enhance,
                // upgrade and smelt buttons.
                setTypeBtnAct(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA (itemIndex), itemIndex);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BtnRoot.gameObject);
            }
        }
    }

    // 타입에 따른 버튼 설정
    private void setTypeBtnAct(int itemEquiTypeInfo, int itemIndex)
    {
        currSelectBtnActionType = itemEquiTypeInfo;

        if (currSelectBtnActionType == (int)E_ACTION_TYPE.USE ||
            currSelectBtnActionType == 10) // 즉시사용
        {
            int itemType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex);

            if (itemType == 5 ||
                itemType == 23 ||
                itemType == 24 ||
                itemType == 25 ||
                itemType == 26 ||
                currItemIndex == 1029 ||
                currItemIndex == 1044 ||
                currItemIndex == 1028 ||
                currItemIndex == 1046 ||
                currItemIndex == 1104 ||
                currItemIndex == 1047 ||
                (currItemIndex >= 506 && currItemIndex <= 509) ||
                (currItemIndex >= 2001 && currItemIndex <= 2026) ||
                (currItemIndex >= 1401 && currItemIndex <= 1420) ||
                (currItemIndex >= 510 && currItemIndex <= 513) ||
                currItemIndex == 2028)
            {
                // The use caption is written into the E_BTN_LBL.USE label, and then only the
                // parent of the last BtnsLabel entry is left visible.
                if (null != BtnsLabel[(int)E_BTN_LBL.USE]) UtilitySetting.SET_LABEL_FIXCOLOR(BtnsLabel[(int)E_BTN_LBL.USE], S03_DATA_OBJECT.Instance.GET_MESSAGE(416));

                for (int i = 0; i < BtnsLabel.Length; ++i)
                {
                    if (i == BtnsLabel.Length - 1)
                    {
                        BtnsLabel[i].transform.parent.gameObject.SetActive(true);
                    }
                    else
                    {
                        BtnsLabel[i].transform.parent.gameObject.SetActive(false);
                    }
                }

                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BtnRoot.gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BtnRoot.gameObject);
            }
        }
        else // 강화, 제련, 상위 아이템
        {
            // All buttons are hidden first, so each block below only has to turn its own button
            // back on.
            for (int i = 0; i < BtnRoot.transform.childCount; ++i)
            {
                BtnRoot.transform.GetChild(i).gameObject.SetActive(false);
            }

            // 강화하기
            if (S03_DATA_OBJECT.Instance.GET_CHECK_IMPROVE_WITH_ITEM_DATA(itemIndex) == 0)  // 0인 경우는 강화 가능한 아이템이다.
            {
                // 강화 레벨 체크 50이면 종료
                if (currImprove == 40 && S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == 29) // 영웅아이템은 강화제한수치가 다르다 (40)
                {
                    BtnLock [(int)E_BTN_LBL.UPWARD].SetActive (true);
                }
                else if (currImprove >= (int)E_LIMIT_LEVEL.LEVEL && S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) != 29)
                {
                    BtnLock [(int)E_BTN_LBL.UPWARD].SetActive (true);
                }
                else
                {
                    BtnLock [(int)E_BTN_LBL.UPWARD].SetActive (false);
                }

                BtnsLabel[(int)E_BTN_LBL.UPWARD].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                BtnsLabel[(int)E_BTN_LBL.UPWARD].transform.parent.gameObject.SetActive(false);
            }

            // 상위 무기로 바꾸기
            if (0 < S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(itemIndex))
            {
                // 아직 갈수 없는 무기라면 잠금 UI를 활성화
                if (S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(itemIndex)) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
                {
                    BtnLock[(int)E_BTN_LBL.UPHIGHER].SetActive(true);
                }
                else
                {
                    BtnLock[(int)E_BTN_LBL.UPHIGHER].SetActive(false);
                }

                BtnsLabel[(int)E_BTN_LBL.UPHIGHER].transform.parent.gameObject.SetActive(true);
            }
            else if (S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(itemIndex) == -1) // 여기는 최종단계 아이템이므로 잠금 버튼 활성화
            {
                BtnLock[(int)E_BTN_LBL.UPHIGHER].SetActive(true);
                BtnsLabel[(int)E_BTN_LBL.UPHIGHER].transform.parent.gameObject.SetActive(true);
            }
            else // 그 외에는 이 버튼이 필요하지 않으니 출력하지 않게 비활성화 시킨다.
            {
                BtnsLabel[(int)E_BTN_LBL.UPHIGHER].transform.parent.gameObject.SetActive(false);
            }

            // 제련하기

            if (S03_DATA_OBJECT.Instance.GET_CHECK_MELT_WITH_ITEM_DATA(itemIndex) == 0)
            {
                if (UtilitySetting.IsPossibleMelt(itemIndex, currMelt))
                {
                    BtnLock[(int)E_BTN_LBL.SMELT].SetActive(false);
                    BtnsLabel[(int)E_BTN_LBL.SMELT].transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    BtnLock[(int)E_BTN_LBL.SMELT].SetActive(true);
                    BtnsLabel[(int)E_BTN_LBL.SMELT].transform.parent.gameObject.SetActive(true);
                }
            }
            else if (S03_DATA_OBJECT.Instance.GET_CHECK_MELT_WITH_ITEM_DATA(itemIndex) == 2)
            {
                BtnLock[(int)E_BTN_LBL.SMELT].SetActive(true);
                BtnsLabel[(int)E_BTN_LBL.SMELT].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                BtnsLabel[(int)E_BTN_LBL.SMELT].transform.parent.gameObject.SetActive(false);
            }

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BtnRoot.gameObject);
        }
    }

    // 아이템 설명 레이블 출력
    private void setMoreInfoMationLabel(int itemIndex)
    {
        if (null != ItemDescMoreInfoLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemDescMoreInfoLabel, S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_ITEM_DATA(itemIndex, 10));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(!isCheckEquipmentItem(), ItemDescMoreInfoLabel.gameObject);
        }
    }

    // 선택된 아이템의 스프라이트 출력
    private void setSelectItemSpr(int slotIndex, UIAtlas currSelectAtlas)
    {
        if (null == ItemIconSpr)
        {
            return;
        }

        if (null == currSelectAtlas)
        {
            return;
        }

        if (slotIndex < 0)
        {
            return;
        }

        ItemIconSpr.atlas = currSelectAtlas;

        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0)
                {
                    return;
                }
                ItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex));
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex)
                {
                    return;
                }

                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0)
                {
                    return;
                }

                ItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex));
            }
        }
        else
        {
            // Inventory slots are bounded by mInventoryInfoSize and not by the array length.
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex)
            {
                return;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0)
            {
                return;
            }

            ItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex));
        }
    }

    /// <summary>
    /// Shop items have no slot, so the sprite is taken directly from the item index.
    /// </summary>
    private void setShopSelectItemSpr(int itemIndex, UIAtlas atlas)
    {
        if (null == ItemIconSpr)
        {
            return;
        }

        if (null == atlas)
        {
            return;
        }

        ItemIconSpr.atlas = atlas;
        ItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
    }

    // 아이템(팻일 경우, 장비일 경우 ) 경험치 처리
    private void setSelectItemExp()
    {
        // 강화, 제련 스프라이트 비활성화
        if (null != ItemUpgradeIconSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemUpgradeIconSpr.gameObject);
        }

        if (null != ItemJaeryunIconSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemJaeryunIconSpr.gameObject);
        }

        // 강화도, 제련도 레이블 비활성화
        if (null != ItemEnchantLvValueLabel)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemEnchantLvValueLabel.gameObject);
        }

        if (null != ItemJaeryunLvValueLabel)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemJaeryunLvValueLabel.gameObject);
        }

        // 현재 팻  ID
        int itemID = 0;
        float expValue = 0.0f;

        // 인벤토리에 있는 팻 정보
        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            // 팻 ID
            itemID = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mIndex;


            // 팻 획득 경험치
            expValue = S03_DATA_OBJECT.Instance.GetPetGrowth(itemID, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mExperience);
        }
        else
        {
            // 팻 ID
            itemID = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mIndex;


            // 팻 획득 경험치
            expValue = S03_DATA_OBJECT.Instance.GetPetGrowth(itemID, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience);
        }


        if (null != ItemExpLabel)
        {
            ItemExpLabel.text = string.Format("{0:n2}%", expValue);
        }

        if (null != ItemExpProgressBar)
        {
            // The bar's value runs from 0 to 1, while GetPetGrowth is treated as a percentage,
            // hence the 0.01 factor.
            ItemExpProgressBar.value = expValue * 0.01f;
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ItemExpProgressBar.gameObject);
        }
    }

    /// <summary>
    /// Same display as the slot-based version, but the item and experience come from the passed
    /// record.
    /// </summary>
    private void setSelectItemExp(ITEM_FACTOR itemInfo)
    {
        // 강화, 제련 스프라이트 비활성화
        if (null != ItemUpgradeIconSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemUpgradeIconSpr.gameObject);
        }

        if (null != ItemJaeryunIconSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemJaeryunIconSpr.gameObject);
        }

        // 강화도, 제련도 레이블 비활성화
        if (null != ItemEnchantLvValueLabel)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemEnchantLvValueLabel.gameObject);
        }

        if (null != ItemJaeryunLvValueLabel)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ItemJaeryunLvValueLabel.gameObject);
        }

        // 현재 팻  ID
        int itemID = 0;
        float expValue = 0.0f;


        // 팻 ID
        itemID = itemInfo.mIndex;


        // 팻 획득 경험치
        expValue = S03_DATA_OBJECT.Instance.GetPetGrowth(itemID, itemInfo.mExperience);


        if (null != ItemExpLabel)
        {
            ItemExpLabel.text = string.Format("{0:n2}%", expValue);
        }

        if (null != ItemExpProgressBar)
        {
            ItemExpProgressBar.value = expValue * 0.01f;
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ItemExpProgressBar.gameObject);
        }
    }

    // 제련도 처리
    private void setSelectJaeryunLabel(int slotIndex)
    {
        if (null != ItemJaeryunIconSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject);
        }

        if (slotIndex < 0)
        {
            return;
        }

        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0)
                {
                    return;
                }

                ItemJaeryunLvValueLabel.text = string.Format("{0:n0}/24", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mMelt);
                currMelt = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mMelt;
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex)
                {
                    return;
                }

                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0)
                {
                    return;
                }

                ItemJaeryunLvValueLabel.text = string.Format("{0:n0}/24", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mMelt);
                currMelt = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mMelt;
            }
            setJaeryunLabel();
        }
        else
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex)
            {
                return;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0)
            {
                return;
            }

            ItemJaeryunLvValueLabel.text = string.Format("{0:n0}/24", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mMelt);
            currMelt = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mMelt;
            setJaeryunLabel();
        }
    }

    /// <summary>
    /// The melt value label and its icon are shown together only when isCheckEquipmentItem is true.
    /// The icon is toggled only when the label exists.
    /// </summary>
    private void setJaeryunLabel()
    {
        if (null != ItemJaeryunLvValueLabel)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemJaeryunLvValueLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemJaeryunIconSpr.gameObject);
        }
    }

    // 강화 수치 처리
    private void setSelectItemEnchantLabel(int slotIndex)
    {
        // 강화 아이콘 활성화
        if (null != ItemUpgradeIconSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemUpgradeIconSpr.gameObject);
        }

        if (slotIndex < 0)
        {
            return;
        }

        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0)
                {
                    return;
                }

                setItemEnchantLabel(string.Format("{0:n0}", (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE)));
                currImprove = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove;
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex)
                {
                    return;
                }

                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0)
                {
                    return;
                }

                setItemEnchantLabel(string.Format("{0:n0}", (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE)));
                currImprove = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mImprove;
            }
        }
        else
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex)
            {
                return;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0)
            {
                return;
            }

            setItemEnchantLabel(string.Format("{0:n0}", (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE)));
            currImprove = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mImprove;
        }
    }

    /// <summary>
    /// The enchant text is written even when the label ends up hidden by isCheckEquipmentItem.
    /// </summary>
    private void setItemEnchantLabel(string message)
    {
        if (null != ItemEnchantLvValueLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemEnchantLvValueLabel, message);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isCheckEquipmentItem(), ItemEnchantLvValueLabel.gameObject);
        }
    }

    // 제련도, 강화도 적용
    // 아이템 동급 적용
    private void setSelectNeedLvLabel(int slotIndex)
    {
        // set Message
        if (null != ItemNeedLvLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemNeedLvLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(196));
        }

        if (slotIndex < 0)
        {
            return;
        }

        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0)
                {
                    return;
                }

                setNeedLvLabel(UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex)) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex)));
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex)
                {
                    return;
                }

                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0)
                {
                    return;
                }

                setNeedLvLabel(UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)));
            }
        }
        else
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex)
            {
                return;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0)
            {
                return;
            }

            setNeedLvLabel(UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex)) + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex)));
        }
    }

    private void setShopSelectNeedLvLabel(int itemIndex)
    {
        if (null != ItemNeedLvLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemNeedLvLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(196));
        }

        // lv is an int, so the + below is string concatenation of its digits with the description.
        int lv = UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex));

        setNeedLvLabel(lv + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex)));
    }

    private void setNeedLvLabel(string message)
    {
        if (null != ItemNeedLvValueLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemNeedLvValueLabel, message);
        }
    }

    // 아이템 착용 가능한 세력 적용
    private void setSelectItemNeedTribeLabel(int slotIndex)
    {
        if (null != ItemNeedTribeLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemNeedTribeLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(305));
        }

        if (slotIndex < 0)
        {
            return;
        }

        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0)
                {
                    return;
                }
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex)
                {
                    return;
                }

                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0)
                {
                    return;
                }
            }

            setItemTribeInfoLabel(getItemNeedTribeInfo(slotIndex));
        }
        else
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex)
            {
                return;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0)
            {
                return;
            }

            setItemTribeInfoLabel(getItemNeedTribeInfo(slotIndex));
        }
    }

    private void setShopSelectItemNeedTribeLabel(int itemIndex)
    {
        if (null != ItemNeedTribeLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemNeedTribeLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(305));
        }

        int itemTribeInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(itemIndex);
        string needTribeInfo = string.Empty;
        switch (itemTribeInfo)
        {
            case 1: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(165); break;
            case 2: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(53); break;
            case 3: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(55); break;
            case 4: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(57); break;
            default: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(165); break;
        }
        setItemTribeInfoLabel(needTribeInfo);
    }

    /// <summary>
    /// Reads the raw first equip info of the equipment slot, the sub-weapon or the inventory slot,
    /// and maps 1 to 4 to messages, with any other value sharing the message of 1. For example, a
    /// value of 3 yields message 55. No -1 offset is applied here.
    /// </summary>
    private string getItemNeedTribeInfo(int slotIndex)
    {
        int itemTribeInfo = -1;
        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            if (currIsSubWeapon)
            {
                itemTribeInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
            }
            else
            {
                itemTribeInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex);
            }

        }
        else
        {
            itemTribeInfo = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex);
        }

        string needTribeInfo = string.Empty;
        switch (itemTribeInfo)
        {
            case 1: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(165); break;
            case 2: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(53); break;
            case 3: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(55); break;
            case 4: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(57); break;
            default: needTribeInfo = S03_DATA_OBJECT.Instance.GET_MESSAGE(165); break;
        }

        return needTribeInfo;
    }

    private void setItemTribeInfoLabel(string tribeInfo)
    {
        if (null != ItemNeedTribeValueLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemNeedTribeValueLabel, tribeInfo);
        }
    }


    // 아이템 등급 설명
    private void setSelectItemGradeLabel(int slotIndex)
    {
        if (slotIndex < 0)
        {
            return;
        }

        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0)
                {
                    return;
                }

                setItemGradeTypeLabel(UtilitySetting.GetItemGradeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex), UtilitySetting.GetItemGradeColor(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex));
                setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex));
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex)
                {
                    return;
                }

                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0)
                {
                    return;
                }

                setItemGradeTypeLabel(UtilitySetting.GetItemGradeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex), UtilitySetting.GetItemGradeColor(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex));
                setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex));
            }

        }
        else
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex)
            {
                return;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0)
            {
                return;
            }

            setItemGradeTypeLabel(UtilitySetting.GetItemGradeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex), UtilitySetting.GetItemGradeColor(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex));
            setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex));
        }
    }

    // 아이템 등급 설명 배경
    private void setSelectItemGradeBg(int slotIndex)
    {
        int currItemIndex = 0;

        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            if (currIsSubWeapon)
            {
                currItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex;

                ItemGradeBgSpr.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(currItemIndex));
            }
            else
            {
                currItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mIndex;

                if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == 29)
                {
                    UtilitySetting.SetCostumeGradeLabel(ItemGradeInfo, currItemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mExperience);
                    UtilitySetting.SetCostumeGradeBgSpr(ItemGradeBgSpr, currItemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mExperience);
                    UtilitySetting.SetCostumeGradeSmokeBgColor(ItemGradeSmokeSpr, currItemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currEquipInfoSlotIndex].mExperience);
                }
                else
                    ItemGradeBgSpr.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(currItemIndex));
            }
        }
        else
        {
            currItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mIndex;

            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == 29)
            {
                UtilitySetting.SetCostumeGradeLabel(ItemGradeInfo, currItemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience);
                UtilitySetting.SetCostumeGradeBgSpr(ItemGradeBgSpr, currItemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience);
                UtilitySetting.SetCostumeGradeSmokeBgColor(ItemGradeSmokeSpr, currItemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenSlotIndex].mExperience);
            }
            else
                ItemGradeBgSpr.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(currItemIndex));
        }


    }

    /// <summary>
    /// Grade and type text are taken directly from the item index, with no slot checks.
    /// </summary>
    private void setShopSelectItemGradeLabel(int itemIndex)
    {
        setItemGradeTypeLabel(UtilitySetting.GetItemGradeLocalMessage(itemIndex), UtilitySetting.GetItemGradeColor(itemIndex));
        setItemTypeInfoLabel(UtilitySetting.GetItemTypeLocalMessage(itemIndex));
    }


    private void setItemGradeTypeLabel(string message, Color col)
    {
        if (null != ItemGradeInfo)
        {
            // The grade message and the suffix message are joined into one string.
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemGradeInfo, message + S03_DATA_OBJECT.Instance.GET_MESSAGE(304));
        }
    }

    private void setItemTypeInfoLabel(string text)
    {
        if (null != ItemGradeInfo)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemTypeInfo, text);
        }
    }

    // 선택된 아이템의 이름 출력
    private void setSelectItemNameLabel(int slotIndex)
    {
        if (slotIndex < 0)
        {
            return;
        }

        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            if (currIsSubWeapon)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0)
                {
                    return;
                }

                setItemNameLabel(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex), UtilitySetting.GetItemGradeColor(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex)));
            }
            else
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length <= slotIndex)
                {
                    return;
                }

                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex <= 0)
                {
                    return;
                }

                setItemNameLabel(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex), UtilitySetting.GetItemGradeColor(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[slotIndex].mIndex)));
            }
        }
        else
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= slotIndex)
            {
                return;
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex <= 0)
            {
                return;
            }

            setItemNameLabel(S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex), UtilitySetting.GetItemGradeColor(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIndex].mIndex)));
        }
    }

    private void setShopSelectItemNameLabel(int itemIndex)
    {
        if (null != ItemNameLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemNameLabel, S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemIndex));
        }
    }

    private void setItemNameLabel(string message, Color color)
    {
        if (null != ItemNameLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(ItemNameLabel, message);
        }
    }

    /// <summary>
    /// Runs once from initialize; SetActivate only toggles the label's visibility afterwards.
    /// </summary>
    private void setEquipMentingLabel()
    {
        if (null != EquipMentingLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(EquipMentingLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
        }
    }

    /// <summary>
    /// Returns true when the warning label should appear. A second equip info of 1 returns false
    /// first, then a required level above the avatar's level returns true. Otherwise, a tribe value
    /// of 1 (any tribe) or a match with the -1 offset returns false. For example, a value of 3
    /// matches mTribe[0] == 2.
    /// </summary>
    private bool getIsItemEquip(int ItemIndex)
    {
        if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(ItemIndex) == 1)
        {
            return false;
        }
        
        if (S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(ItemIndex) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
        {
            return true;
        }
        
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1 || S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(ItemIndex) == 1)
        {
            return false;
        }
        
        return true;
    }

    private bool getShopIcon(int itemIndex)
    {
        // Only a monster-drop value of exactly 3 shows the shop icon.
        if (S03_DATA_OBJECT.Instance.GET_MONSTER_DROP_WITH_ITEM_DATA(itemIndex) == 3)
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Resets the action type, builds the rows, and writes the static label and button texts.
    /// Initialize calls it after activeAbilities exists, because loadItemDatas fills that array.
    /// </summary>
    private void initialize()
    {
        currSelectBtnActionType = -1;


        loadItemDatas();
        setEquipMentingLabel();

        // 버튼 텍스트 기본 설정
        setDefaultBtnSet();
    }

    /// <summary>
    /// Sets the captions of the enhance, upgrade and smelt buttons once. The use caption is written
    /// later by setTypeBtnAct.
    /// </summary>
    private void setDefaultBtnSet()
    {
        if (null == BtnsLabel)
        {
            return;
        }

        // 강화하기
        if (null != BtnsLabel[(int)E_BTN_LBL.UPWARD])
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(BtnsLabel[(int)E_BTN_LBL.UPWARD], S03_DATA_OBJECT.Instance.GET_MESSAGE(194));
        }

        // 상위 무기로 바꾸기
        if (null != BtnsLabel[(int)E_BTN_LBL.UPHIGHER])
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(BtnsLabel[(int)E_BTN_LBL.UPHIGHER], S03_DATA_OBJECT.Instance.GET_MESSAGE(200));
        }

        // 제련하기
        if (null != BtnsLabel[(int)E_BTN_LBL.SMELT])
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(BtnsLabel[(int)E_BTN_LBL.SMELT], S03_DATA_OBJECT.Instance.GET_MESSAGE(201));
        }
    }

    private int getCurrItemType()
    {
        return S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex);
    }

    /// <summary>
    /// Returns the item index of the entry whose position equals slotIndex. The equipment source
    /// reads mEquipInfo and every other source reads mInventoryInfo, bounded here by the array
    /// length. A negative or too-large slot returns -1. For example, slot 3 returns
    /// mEquipInfo[3].mIndex.
    /// </summary>
    private int getCurrItemIndex(int slotIndex)
    {
        if (currType == (int)E_ShopItemInfoType.EQUIP)
        {
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length; ++i)
            {
                if (i == slotIndex)
                {
                    return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[i].mIndex;
                }
            }
        }
        else
        {
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++i)
            {
                if (i == slotIndex)
                {
                    return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                }
            }
        }


        return -1;
    }

    /// <summary>
    /// Shows or hides the panel, and unless the source is COSTUME, sets the character camera to the
    /// opposite state. Opening the panel turns the camera off, and closing it turns the camera back
    /// on.
    /// </summary>
    private void setActivate(bool isActive)
    {
        if (currType != (int)E_ShopItemInfoType.COSTUME)
        {
            if (null != UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new"))
            {
                UIObj prfUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new");
                
                if (null != prfUIObj)
                {
                    UICharacterPanel characterPanel = prfUIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
                    
                    if (null != characterPanel)
                    {
                        characterPanel.CharModel.SetActiveCharacterCamera1(!isActive);
                    }
                }
            }
        }

        if (null != gameObject)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
        }
    }

    /// <summary>
    /// Returns false for the five E_EQUIP_MODE types and true for everything else. That result
    /// controls the enchant and melt widgets (shown on true) and the description label (shown on
    /// false).
    /// </summary>
    private bool isCheckEquipmentItem()
    {
        if (currItemType == (int)E_EQUIP_MODE.WEAPON ||
            currItemType == (int)E_EQUIP_MODE.ARMOR ||
            currItemType == (int)E_EQUIP_MODE.SHOES ||
            currItemType == (int)E_EQUIP_MODE.SUB_WEAPON ||
            currItemType == (int)E_EQUIP_MODE.PET_STONE
            )
        {
            return false;
        }
        return true;
    }

    private void OnInvenUseItem(int result)
    {
        // Only a SUCCESS result closes the panel. OnClickExit then also broadcasts message 9 with
        // currType.
        if(result == (int)E_ITEM_ERROR_TYPE.SUCCESS)
        {
            OnClickExit();
        }
    }

    private void reset()
    {

    }

    /// <summary>
    /// Shows the background sprite and tints it with the shop grade color for the item. The smoke
    /// sprite is passed to the same helper.
    /// </summary>
    private void SetGradeBG_SmokeType(int itemIndex)
    {
        if (null != ItemGradeBgSpr)
        {
            ItemGradeBgSpr.gameObject.SetActive(true);
            ItemGradeBgSpr.color = UtilitySetting.GetShopItemGradeColor_New(itemIndex, ItemGradeSmokeSpr);
        }
    }

    /// <summary>
    /// A missing icon reference is skipped, so panels without the combine icon work unchanged.
    /// </summary>
    private void setActiveCostumeCombineIcon(bool isActive)
    {
        if (null != CostumeCombineIcon)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CostumeCombineIcon.gameObject);
        }
    }
}
