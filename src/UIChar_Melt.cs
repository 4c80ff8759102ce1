/*
 * Runs a refine panel: the player picks a target item (equipped, in inventory, or the weapon slot)
 * and a material from a scroll list, and both are shown in icon and label widgets. When a material
 * is set, the refine button appears with a cost that depends on the target's mMelt tier. A click
 * checks the melt cap, IsPossibleMelt and silver, sends T_ITEM_MELT, and locks the panel with
 * BlockObj. The server result comes back through a broadcast subscribed in OnEnable; it plays an
 * animation, applies the outcome through EnhanceResult, redraws the target and clears the
 * material. A close broadcast then restores the exit button and the refine button. tempEquipInfo,
 * the inventory indices and currIsEquip are set on selection and read by both the request and the
 * result paths.
 */
using UnityEngine;
using System.Collections;

public class UIChar_Melt : MonoBehaviour
{
    //스크롤뷰 (재료 목록)
    public UICharacterEnhanceScrollView ScrollView_Material;
    //선택정보창
    public UIEquipmentInfo_new CurrSelectItemInfo;
    //장비 관련
    public UISprite  BodyIcon;
    public UISprite  BodyGeadeEdge;
    public UILabel   EquipmentLabel;
    public UILabel   ImproveLabel;
    public UILabel   NeedLevel;
    //재료 관련
    public UISprite MaterialIcon;
    public UISprite MaterialGeadeEdge;
    public UILabel  MaterialNeedLevel;
    public UISprite ShopIcon;//상단(메인 아이템정보창) - 상점 판매유무
    public UISprite ShopIcon_Material;//하단(재료 스롯) - 상점 판매유무
    //강화결과 관련
    public GameObject EnhanceButton;
    public UILabel EnhanceCostLabel;
    public UIInven_EffectEnhance EnhanceResult;
    public UISprite ResultItemIcon;
    public UISprite WhiteBg;
    public GameObject ExitButton;
    public GameObject BlockObj;

    //현재 선택된 아이템 슬롯 index
    private int    currEquipIconIndex = -1;
    /// <summary>
    /// Serves as the has-material flag: CheckActiveEnhanceBtn shows the refine button and computes
    /// a cost only while this is 0 or more.
    /// </summary>
    private int    currMaterialIndex  = -1;
    private int    currMaterialSlotIndex = -1;
    //현재 선택된 아이템 인벤토리 index
    private int    AvatarInfo_Inven_Equip_Index = -1;
    private int    AvatarInfo_Inven_Material_Index = -1;
    private bool   currIsEquip = false;

    //비용
    private int currCost = 0;

    //현재 선택된 아이템 get/set용 임시 변수 (로컬저장 없음)
	private ITEM_FACTOR tempEquipInfo;

    //아이콘에 필요한 atlas 포인터
    private UIAtlas     equipIconAtlas;
    private UIAtlas     materialIconAtlas;

    private bool isSubWeapon = false;
	/// <summary>
	/// Prepares both child views; it needs to run before Reset or any selection call uses them.
	/// </summary>
	public void initialize()
    {
        if (null != ScrollView_Material)
        {
            ScrollView_Material.Initialize(2);
        }
        if (null != CurrSelectItemInfo)
        {
            CurrSelectItemInfo.Initialize();
        }
    }
    /// <summary>
    /// The default -1 rebuilds the material list and clears and hides the whole selection. Any
    /// other index rebuilds only the list, so the current target stays on screen; UpdateEnhanceItem
    /// and the result sequence rely on this.
    /// </summary>
    public void Reset(int invenIndex = -1)
    {
        if (null != ScrollView_Material)
        {
            ScrollView_Material.Reset(2, invenIndex);
        }
        if (-1 == invenIndex)
        {
            if (null != CurrSelectItemInfo)
            {
                CurrSelectItemInfo.Reset();
            }
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EquipmentLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialIcon.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EnhanceResult.gameObject);
            currEquipIconIndex = -1;
            currMaterialIndex  = -1;
            currMaterialSlotIndex = -1;
            currIsEquip = false;
            AvatarInfo_Inven_Equip_Index = -1;
            AvatarInfo_Inven_Material_Index = -1;
            isSubWeapon = false;
            // currMaterialIndex was just set to -1, so this call hides the refine button.
            CheckActiveEnhanceBtn();
        }
    }
    public void UpdateEnhanceItem()
    {
        // Any value other than -1 skips the clearing branch of Reset, so only the material list
        // refreshes.
        Reset(1);
    }


	//장비 장착 아이콘 클릭시
    public void OnSelectInvenItem(int currSelectItemIndex, int curritemInventoryInfoIndex, UIAtlas atlas, bool isEquip)
    {
        if (null == CurrSelectItemInfo)
        {
            return;
        }
        //클릭시 장비 정보 카피
        if (isEquip)
        {
            // The source array depends on isEquip, but the same index is stored below for either
            // case; later calls must read it together with currIsEquip.
            tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex];
        }
        else
        {
            tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex];
        }

        // The info panel below takes mode 0 with the index in the equip slot for equipped items,
        // and mode 1 with the index in the inventory slot otherwise; the unused slot gets -1.
        AvatarInfo_Inven_Equip_Index = curritemInventoryInfoIndex;

        //현재 아이템에 대한 정보창 갱신
        CurrSelectItemInfo.SetActivate(true, ((isEquip)?0:1), ((isEquip)?curritemInventoryInfoIndex:-1), ((isEquip)?-1:curritemInventoryInfoIndex), atlas, false);


        // A normal item replaces any weapon selection, so the weapon flag is cleared here.
        currIsEquip = isEquip;
        isSubWeapon = false;
        equipIconAtlas = atlas;
        //전역변수 정보 갱신
        SetBodyIcon(atlas, currSelectItemIndex, isEquip, curritemInventoryInfoIndex);

        // Recomputed so the cost reflects the new target's mMelt when a material is already
        // chosen.
        CheckActiveEnhanceBtn();
    }

    //무기 데이타 대입
    public void OnSelectInvenItem_Sub(UIAtlas atlas)
    {
        if (null == CurrSelectItemInfo)
        {
            return;
        }

        // The weapon is read from mWeaponInfo rather than from an indexed array; SetBodyIcon_Sub
        // reads the same field for its improve and level values.
        tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
        AvatarInfo_Inven_Equip_Index = 12; //무기 전용 번호 12 고정
        // The last argument, true, marks this as the weapon view; the result sequence passes the
        // same flag when it refreshes the panel.
        CurrSelectItemInfo.SetActivate(true, 0, 12, -1, atlas, true);

        currIsEquip = true;
        equipIconAtlas = atlas;
        
        SetBodyIcon_Sub(atlas, tempEquipInfo.mIndex); 
        CheckActiveEnhanceBtn();


        // Stays true until Reset(-1) or OnSelectInvenItem. The result sequence and the info panel
        // refresh branch on it.
        isSubWeapon = true;


    }
	//장비 재료 아이콘 클릭시
    public void OnSelectInvenItem_Material(int currSelectItemIndex, int currSelectItemSlotIndex, int currSelectItemInveninfoSlotIndex, UIAtlas atlas)
    {
		if(null != ScrollView_Material)
		{
        	// Highlights the chosen slot in the list; the slot index is also kept so the selection
        	// can be cleared later.
        	ScrollView_Material.OnCurrSelectItem(currSelectItemSlotIndex);
		}

        if (null != CurrSelectItemInfo)
        {
            SetMaterialIcon(atlas, currSelectItemIndex);  
        }


        // Setting this to 0 or more is what lets CheckActiveEnhanceBtn show the button.
        currMaterialIndex   = currSelectItemIndex;
        currMaterialSlotIndex = currSelectItemSlotIndex;
        // This is the material's inventory slot; it is the third argument of T_ITEM_MELT.
        AvatarInfo_Inven_Material_Index = currSelectItemInveninfoSlotIndex;

        materialIconAtlas = atlas;
        CheckActiveEnhanceBtn();
    }


    
    //장착 아이템 슬릇 클릭(선택 비활성화 해제 콜백)
    public void OnClickEquipIcon()
    {
    }

	//아이템 슬릇 클릭(선택 비활성화 해제 콜백)
    public void OnClickMaterialIcon()
	{
	}

    public void OnClickEnchanceBtn()
    {

        // Checks run in order: a fixed cap at mMelt 24, then the item-specific limit from
        // IsPossibleMelt, then silver against currCost. Each failure shows a red message and sends
        // nothing.
        if (24 <= tempEquipInfo.mMelt)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("더 이상 제련할 수 없습니다.", Color.red);
            return;
        }

        if (!UtilitySetting.IsPossibleMelt(tempEquipInfo.mIndex, tempEquipInfo.mMelt))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("더 이상 제련할 수 없습니다.", Color.red);
            return;
        }

        if (currCost > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("제련 비용이 부족합니다.", Color.red);
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        bool isResult = false;
        // Equipped and weapon targets go in the first argument and inventory targets in the
        // second, with -1 in the unused one.
        if (currIsEquip)
        {
            isResult = S02_NETWORK_OBJECT.Instance.T_ITEM_MELT(AvatarInfo_Inven_Equip_Index, -1, AvatarInfo_Inven_Material_Index);
        }
        else
        {
            isResult = S02_NETWORK_OBJECT.Instance.T_ITEM_MELT(-1, AvatarInfo_Inven_Equip_Index, AvatarInfo_Inven_Material_Index);
        }

        // Only a request that was sent locks the panel. CloseReseut later shows the exit button
        // again and hides BlockObj.
        if (isResult)
        {
            ExitButton.gameObject.SetActive(false);
            BlockObj.SetActive(true);
        }
    }

	/// <summary>
	/// Fully clears the selection, tells listeners to switch back to the inventory view, then hides
	/// itself; hiding runs OnDisable, which removes both listeners.
	/// </summary>
	public void OnClickExit()
	{
		Reset();
        BroadCastMessenger.Broadcast(BROADCAST_EVENT.BROADCAST_EVENT_CHANGE_SUBINVEN_TO_INVEN);
        gameObject.SetActive(false);
	}


    /// <summary>
    /// Listeners exist only while the panel is active, so results broadcast while it is hidden are
    /// not handled here.
    /// </summary>
    void OnEnable()
    {
        BroadCastMessenger<int>.AddListener(BROADCAST_EVENT.BROADCAST_EVENT_MELT_RESULT, OnServer_MeltResult);
        BroadCastMessenger.AddListener(BROADCAST_EVENT.BROADCAST_EVENT_CLOSE_MELT_RESULT, CloseReseut);
    }
    void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener(BROADCAST_EVENT.BROADCAST_EVENT_MELT_RESULT, OnServer_MeltResult);
        BroadCastMessenger.RemoveListener(BROADCAST_EVENT.BROADCAST_EVENT_CLOSE_MELT_RESULT, CloseReseut);
    }

    /// <summary>
    /// Fills the target slot: the sprite goes on both BodyIcon and ResultItemIcon, followed by the
    /// grade frame, the equipped label, the improve value, the required level and the shop marker.
    /// Improve and level come from the avatar array picked by isEquip and
    /// curritemInventoryInfoIndex, not from itemIndex.
    /// </summary>
    private void SetBodyIcon(UIAtlas atlas, int itemIndex, bool isEquip, int curritemInventoryInfoIndex)
    {
        if (null != BodyIcon)
        {
            if (null == atlas)
            {
                //atlas가 없다면 스프라이트 갱신 불가
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
            }
            else
            {
                BodyIcon.atlas = atlas;
                ResultItemIcon.atlas = atlas;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
            }
            BodyIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
        }

        
        if (null != BodyGeadeEdge)
        {
            // The frame name is a fixed prefix plus the item's first type value; a value of 3
            // gives "UI_SLOT_ITEM03".
            BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }
        if (null != EquipmentLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
            // The equipped label is shown only for items taken from mEquipInfo.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isEquip, EquipmentLabel.gameObject);
        }

        if (null != ImproveLabel)
        {
            int value = 0;
            int level = 0;
            if (isEquip)
            {
                level = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex].mIndex);
                // The shown value is mImprove scaled by EHANCE_MULTIPLE_VALUE.
                value = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            }
            else
            {
                level = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex].mIndex);
                value = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            }
            if (0 != value)
            {
                // A red "MAX" appears when the scaled value is 150, or 120 for items whose second
                // type value is 29. Any other non-zero value shows as "+value" in white, and zero
                // hides the label.
                if (150 == value || (29 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) && 120 == value))
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("{0}", "MAX"), Color.red);
                }
                else
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("+{0}", value), (Color32)Color.white);
                }
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ImproveLabel.gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);
            }
            if (null != NeedLevel)
            {
                // Levels above 112 are shown through GetObjectLv and GetAvatarLevelDesc; lower
                // ones show the number followed by "성".
                if (level > 112)
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, UtilitySetting.GetObjectLv(level) + " " + UtilitySetting.GetAvatarLevelDesc(level));
                }
                else
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, string.Format("{0} 성", level));
                }
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, NeedLevel.gameObject);
            }
        }
        if (null != ShopIcon)
        {
            ShopIcon.gameObject.SetActive(getShopIcon(itemIndex));
        }
    }

    /// <summary>
    /// Works like SetBodyIcon but reads improve and level from mWeaponInfo, and always shows the
    /// equipped label because the weapon slot counts as equipped.
    /// </summary>
    private void SetBodyIcon_Sub(UIAtlas atlas, int itemIndex)
    {
        if (null != BodyIcon)
        {
            if (null == atlas)
            {
                //atlas가 없다면 스프라이트 갱신 불가
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
            }
            else
            {
                BodyIcon.atlas = atlas;
                ResultItemIcon.atlas = atlas;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
            }
            BodyIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
        }

        if (null != BodyGeadeEdge)
        {
            BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }
        if (null != EquipmentLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EquipmentLabel.gameObject);
        }

        if (null != ImproveLabel)
        {
            int value = 0;
            int level = 0;
            
            level = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
            value = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            
            if (0 != value)
            {
                if (150 == value || (29 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) && 120 == value))
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("{0}", "MAX"), Color.red);
                }
                else
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("+{0}", value), (Color32)Color.white);
                }
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ImproveLabel.gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);
            }
            if (null != NeedLevel)
            {
                if (level > 112)
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, UtilitySetting.GetObjectLv(level) + " " + UtilitySetting.GetAvatarLevelDesc(level));
                }
                else
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, string.Format("{0} 성", level));
                }
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, NeedLevel.gameObject);
            }
        }
        if (null != ShopIcon)
        {
            ShopIcon.gameObject.SetActive(getShopIcon(itemIndex));
        }
    }

    /// <summary>
    /// Fills the material slot. Unlike the target slot, the level comes from the item data for
    /// itemIndex itself.
    /// </summary>
    private void SetMaterialIcon(UIAtlas atlas, int itemIndex)
    {
        if (null != MaterialIcon)
        {
            if (null == atlas)
            {
                //atlas가 없다면 스프라이트 갱신 불가
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialIcon.gameObject);
            }
            else
            {
                MaterialIcon.atlas = atlas;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, MaterialIcon.gameObject);
            }
            MaterialIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, MaterialIcon.gameObject);
        }
        if (null != MaterialGeadeEdge)
        {
            MaterialGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
            // The frame is re-shown here because the result sequence hides it along with the icon.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, MaterialGeadeEdge.gameObject);
        }
        int level = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex);
        if (null != NeedLevel)
        {
            if (level > 112)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(MaterialNeedLevel, UtilitySetting.GetObjectLv(level) + " " + UtilitySetting.GetAvatarLevelDesc(level));
            }
            else
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(MaterialNeedLevel, string.Format("{0} 성", level));
            }
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, MaterialNeedLevel.gameObject);
        }
        //상점 구입 가능 아이템 체크
        if (null != ShopIcon_Material)
        {
            ShopIcon_Material.gameObject.SetActive(getShopIcon(itemIndex));
        }

    }


    /// <summary>
    /// Cost tiers by mMelt: 0–6 costs 50,000, 7–12 costs 100,000, 13–18 costs 300,000 and 19–24
    /// costs 500,000; any other value falls back to 50,000. For example, mMelt 9 gives 100,000.
    /// tempEquipInfo is read only after a material has been chosen.
    /// </summary>
    private void CheckActiveEnhanceBtn()
    {
        //재료가 없으면 강화버튼 비활성화
        if (0 <= currMaterialIndex)
        {
            if (0 <= tempEquipInfo.mMelt && tempEquipInfo.mMelt <= 6)
            {
                currCost = 50000;
            }
            else if (7 <= tempEquipInfo.mMelt && tempEquipInfo.mMelt <= 12)
            {
                currCost = 100000;
            }
            else if (13 <= tempEquipInfo.mMelt && tempEquipInfo.mMelt <= 18)
            {
                currCost = 300000;
            }
            else if (19 <= tempEquipInfo.mMelt && tempEquipInfo.mMelt <= 24)
            {
                currCost = 500000;
            }
            else
            {
                currCost = 50000;
            }

            // The n0 format adds group separators and drops decimals, so 300000 is shown as
            // "300,000" in cultures that use commas.
            EnhanceCostLabel.text = string.Format("{0:n0}", currCost);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EnhanceButton);
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EnhanceButton);
        }
    }


    void OnServer_MeltResult(int result)
    {
        // Stopping first means a second result restarts the sequence instead of running two at
        // once.
        StopAllCoroutines();
        StartCoroutine(Direction_Result(result));
    }

    /// <summary>
    /// Waits for the full length of the "UIEnhanceAnim" clip before applying the result, then
    /// redraws the target and clears the material selection.
    /// </summary>
    private IEnumerator Direction_Result(int result)
    {
        Animation anim = GetComponent<Animation>();
        anim.Stop();
        anim.Play("UIEnhanceAnim");
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(402);

        yield return new WaitForSeconds(anim.GetClip("UIEnhanceAnim").length);

        // A result below 2 counts as success. The returned item replaces tempEquipInfo, so later
        // cost tiers and melt checks use the refined state.
        tempEquipInfo = EnhanceResult.SetInfo_Melt((result < 2) ? true : false, tempEquipInfo, currIsEquip, AvatarInfo_Inven_Equip_Index, isSubWeapon);
        
        //대기
        yield return null;

        //애니메이션 종료 후 결과창 연출
        WhiteBg.color = (Color)(new Color32(248, 249, 231, 1));
        ResultItemIcon.color = (Color)(new Color32(255, 255, 255, 255));

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EnhanceResult.gameObject);

        // Redraws the target from the updated tempEquipInfo. SetBodyIcon still reads improve and
        // level from the avatar arrays by index.
        if (isSubWeapon)
        {
            SetBodyIcon_Sub(equipIconAtlas, tempEquipInfo.mIndex);
        }
        else
        {
            SetBodyIcon(equipIconAtlas, tempEquipInfo.mIndex, currIsEquip, AvatarInfo_Inven_Equip_Index);
        }
        // Passing the target index refreshes only the material list, so the target stays selected.
        Reset(AvatarInfo_Inven_Equip_Index);
        // The info panel is refreshed here only for equipped and weapon targets; inventory targets
        // keep their earlier panel.
        if (currIsEquip)
        {
            if (isSubWeapon)
            {
                CurrSelectItemInfo.SetActivate(true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, true);
            }
            else
            {
                CurrSelectItemInfo.SetActivate(true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, false);
            }
        }
        // The material is cleared, but the refine button stays as it was until CloseReseut runs
        // CheckActiveEnhanceBtn, which hides it because currMaterialIndex is now -1.
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialIcon.gameObject);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialGeadeEdge.gameObject);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialNeedLevel.gameObject);
        currMaterialIndex        = -1;
        currMaterialSlotIndex    = -1;
        AvatarInfo_Inven_Material_Index = -1;
    }


    /// <summary>
    /// Reverses the lock set by OnClickEnchanceBtn: it plays the reset animation, re-checks the
    /// button, shows the exit button, hides BlockObj and refreshes the material list view.
    /// </summary>
    void CloseReseut()
    {
        Animation anim = GetComponent<Animation>();
        anim.Stop();
        anim.Play("UIEnhanceResetAnim");

        CheckActiveEnhanceBtn();
        ExitButton.gameObject.SetActive(true);
        BlockObj.SetActive(false);

        ScrollView_Material.ListView.Reset_Test();
    }

    //상점 구입 가능 아이템 체크
    private bool getShopIcon(int itemIndex)
    {
        
        // Returns true only when the item's drop-source value equals ITEM_SHOP_BUY.
        if (S03_DATA_OBJECT.Instance.GET_MONSTER_DROP_WITH_ITEM_DATA(itemIndex) == (int)ITEM_MONSTER_DROP.ITEM_SHOP_BUY)
        {
            return true;
        }
        
        return false;
    }
}
