/*
 * A single inventory cell that draws one item (icon, grade frame, a stack count or an enhance
 * level, a required level, and equip, lock, shop and combined markers) and, when clicked, passes
 * its indices to the panel that its type code selects. It can be filled by one of three setters.
 * SetItemData reads costume experience from the current avatar's inventory, SetItemData_New takes
 * the item index, count and experience from an ITEM_FACTOR, and SetCostumeCombineItemData always
 * takes the enhance and level path. Each setter stores its indices, hides the optional markers,
 * and then either blanks the cell when the atlas is null or fills it from the item data tables.
 * OnSelectItem reads the stored type and activation flag, so a click does nothing useful until a
 * setter has run with an atlas.
 */
using UnityEngine;


public class UIInvenItem : MonoBehaviour 
{
	public	UISprite		Icon;
	public	UISprite		SelectIcon;			
	public	UISprite		GradeSpr;
	public	UISprite		CheckerIcon;

	public	UILabel			AmountLabel;
	public	UILabel			EquipMentingLabel;
	public	UILabel			EnhanceLabel;
	public	UILabel			NeedLevelLabel;
	public	BoxCollider		Col;

	public	UILabel			IsEquipAble;

	public	UISprite		ShopIcon;

	public	UISprite		LockIcon;

	public	UISprite		CostumeCombinedIcon;

	//	현재 자신의 인벤토리 슬롯 인덱스
	private		int			currentIndex;

	//	현재 자신이 보유하고 있는 아이템 데이터 인덱스
	private		int			currItemIndex;

	//	현재 자신이 보유하고 있는 아이템 데이터에 대한 정보 슬롯 인덱스
	private		int			currItemInvenInfoIndex;

	private		bool		currIsEquip;

	/// <summary>
	/// True only after the last setter call received a non-null atlas. OnSelectItem ignores clicks
	/// while it is false.
	/// </summary>
	private		bool		isActivate;

	/// <summary>
	/// Type code passed by the caller. OnSelectItem handles 0, 3, 5, 7, 8, 9, 10, 11 and 12; any
	/// other value makes a click do nothing.
	/// </summary>
	private		int			currType;

	public int GetCurrItemIndex
	{
		get
		{
			return	currItemIndex;
		}
	}

	/// <summary>
	/// Slot index into the avatar's mEquipInfo when the item was set as equipped, and into
	/// mInventoryInfo otherwise. setImproveLabel and setNeedLevelLabel choose the array the same
	/// way.
	/// </summary>
	public int GetCurrInvenInventoryInfoIndex
	{
		get
		{
			return	currItemInvenInfoIndex;
		}
	}

	public int GetCurrIndex
	{
		get
		{
			return	currentIndex;
		}
	}

	public void SetItemData(int index, int type, int itemIndex, int itemInventoryInfoIndex, int itemAmount, UIAtlas atlas, bool isequip = false, bool isSelectCheck = false, bool isSellCheck = false)
	{
		// Stored before any drawing, because the type checks below read currItemIndex and the
		// costume lookups read currItemInvenInfoIndex.
		currentIndex = index;

		currItemIndex = itemIndex;

		currType	=	type;

		currItemInvenInfoIndex = itemInventoryInfoIndex;

		currIsEquip	=	isequip;

		setEquipMentingLabel();
		SetEquipMentSpr(isequip);
		SetActiveSelectSpr(isSelectCheck);
		SetActiveCheckerSpr(isSellCheck);

		// Hidden first so that a reused cell does not keep the previous item's count, enhance
		// level or level text. The branches below turn on only what applies.
		AmountLabel.gameObject.SetActive(false);

		EnhanceLabel.gameObject.SetActive(false);
		NeedLevelLabel.gameObject.SetActive(false);
		// SetItemData_New and SetCostumeCombineItemData reset these markers as well.
		LockIcon.gameObject.SetActive(false);
		IsEquipAble.gameObject.SetActive(false);
		ShopIcon.gameObject.SetActive(false);
		setActiveCombinedIcon(false);

		// Blank cell: the icon is hidden, clicks are disabled, and the grade frame is hidden
		// because -1 is not above zero. setAmountLabel still activates the count label with empty
		// text.
		if(null == atlas)
		{
			isActivate = false;
			setIconAtlas(null);					//	아이콘 이미지
			setIconSpr(string.Empty);			//	아이콘 스프라이트
			setAmountLabel(-1, string.Empty);	//	수량 또는 강화 레벨
			setGradeSprColor(0);
			setActiveGradeSpr(-1);
		}
		else
		{
			isActivate = true;

			setIconAtlas(atlas);

			setActiveCombinedIcon(false);

			// Items whose second type value lies between 7 and RANDOM_STAT_ACC2 inclusive, and
			// costumes, show an enhance level and a required level. All other items show their
			// stack count instead.
			if((S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) >= 7 && 
				S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) <= (int)UtilitySetting.E_ITEM_TYPE2.RANDOM_STAT_ACC2) ||
				S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == (int)UtilitySetting.E_ITEM_TYPE2.COSTUME)
			{
				setImproveLabel(isequip, itemInventoryInfoIndex);
				setNeedLevelLabel(isequip, itemInventoryInfoIndex);
			}
			else
			{
				// The count text comes from itemAmount. The first argument is the item's second
				// equip-info value.
				setAmountLabel(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex), itemAmount.ToString());
			}

			setIconSpr(UtilitySetting.GET_ITEM_2DSPR_NAME( S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex) ));

			// Costumes get their frame from SetCostumeGradeBgSpr, using the experience stored in
			// the inventory entry at the slot index, and can show the combined marker. Other items
			// get a frame sprite named from their grade.
			if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == (int)UtilitySetting.E_ITEM_TYPE2.COSTUME)
			{
				UtilitySetting.SetCostumeGradeBgSpr(GradeSpr, itemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenInfoIndex].mExperience);
				setActiveCombinedIcon(UtilitySetting.IsCombineCostume(itemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenInfoIndex].mExperience));
				setActiveGradeSpr(itemIndex);
			}
			else
			{
				setGradeSprColor(itemIndex);
				setActiveGradeSpr(itemIndex);
			}

			IsEquipAble.gameObject.SetActive( getIsItemEquip(itemIndex) );

			ShopIcon.gameObject.SetActive( getShopIcon(itemIndex) );

			// The lock marker is shown for any non-zero lock value in the item data.
			LockIcon.gameObject.SetActive( (S03_DATA_OBJECT.Instance.GET_ITEM_CHECK_LOCK(itemIndex) == 0) ? false : true );
		}
	}

	public void OnSelectItem()
	{
		// Empty cells (null atlas) never forward clicks.
		if(false == isActivate) return;


		switch(currType)
		{
			case	0:
			{
				setOnClickTartgetEventCharacter();
			}
			break;
			case	3:
			{
				setOnClickTargetEventINVEN_TRADE();
			}
			break;
			case 	5:
			{
				setOnClickTargetEventINVEN_ENHANCE_MATERIAL();
			}
			break;
			case	7:
			{
				setOnClickTargetEventINVEN_UPWARD_MATERIAL();
			}
			break;
			case	8:
			{
				setOnClickTargetEvent_TRADEINVEN();
			}
			break;

			case	9:
			{
				setOnClickTargetEventINVEN_Melt_MATERIAL();
			}
			break;
			case	10:
			{
				Debug.Log("click");
				// Type 10 forwards only the slot index, through the broadcast messenger, to
				// whatever listens for lock selection.
				BroadCastMessenger<int>.Broadcast((int)UtilitySetting.E_MESSENGER.MSG_UIMESSAGE_INVEN_SELECTITEM_FOR_LOCK, currItemInvenInfoIndex);
			}
			break;
			case	11://코스튬 조합
			{
				setOnClickTartgetEventCombineCostume();
			}
			break;
			case	12: //코스튬조합 선택해제
			{
				setOnClickTargetEventCombineCostumeClear();
			}
			break;
		} //	switch(currType)
	}

	/// <summary>
	/// These three setters check for null, so a prefab without the sprite still works. The data
	/// setters call them to reset state.
	/// </summary>
	public void SetActiveCheckerSpr(bool isActive)
	{
		if(null != CheckerIcon)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CheckerIcon.gameObject);
		}
	}

	public void SetActiveSelectSpr(bool isActive)
	{
		if(null != SelectIcon)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectIcon.gameObject);
		}
	}

	public void SetEquipMentSpr(bool isActive)
	{
		if(null != EquipMentingLabel)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, EquipMentingLabel.gameObject);
		}
	}

	private void setOnClickTartgetEventCharacter()
	{
		// Looks up the active "UICharacter" object in the PLAY scene. If the object or its
		// component is missing, the click is dropped without notice.
		UIObj		uiobj		=	UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,"UICharacter");
		
		if(null != uiobj)
		{
			UICharacterPanel		uichar		=	uiobj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
			
			if(null != uichar)
			{							
				// The equipment panel's selected equip slot is read again for the broadcast after
				// this call. The broadcast therefore carries whatever value it holds once
				// OnSelectInvenItem has run.
				uichar.Equipment.OnSelectInvenItem(currentIndex, uichar.Equipment.GetCurrSelectItemEquipInfoSlotIndex(), currItemInvenInfoIndex);

				BroadCastMessenger<int, int, int>.Broadcast((int)UtilitySetting.E_MESSENGER.MSG_UIMESSAGE_INVEN_SELECTITEM,
				                                            currentIndex,
				                                            uichar.Equipment.GetCurrSelectItemEquipInfoSlotIndex(),
				                                            currItemInvenInfoIndex);
			}
		}		
	}
	
	private void setOnClickTargetEventINVEN_TRADE()
	{
		UIObj		uiobj		=	UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,"UIInven");
		
		if(null != uiobj)
		{
			UIInven		uichar		=	uiobj.CurrSceneUIObj.GetComponent<UIInven>();
			
			if(null != uichar)
			{							
				// The Icon's current atlas is passed along with the indices, so Icon must be
				// assigned for this type.
				uichar.UITrade.OnSelectInvenItem(currItemIndex, currentIndex, currItemInvenInfoIndex, Icon.atlas);
			}
		}
	}
	private void setOnClickTargetEventINVEN_ENHANCE_MATERIAL()
	{
		UIObj		uiobj		=	UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,"UICharacter");
		
		if(null != uiobj)
		{
			UICharacterPanel		uichar		=	uiobj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
			
			if(null != uichar)
			{							
				// The enhance, upward and melt material handlers all receive the same argument
				// order: item index, cell index, slot index, atlas.
				uichar.Equipment.EnhanceInfo.OnSelectInvenItem_Material(currItemIndex, currentIndex, currItemInvenInfoIndex, Icon.atlas);
			}
		}
	}
	private void setOnClickTargetEventINVEN_UPWARD_MATERIAL()
	{
		UIObj		uiobj		=	UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,"UICharacter");
		
		if(null != uiobj)
		{
			UICharacterPanel		uichar		=	uiobj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
			
			if(null != uichar)
			{				
				uichar.Equipment.UpwardInfo.OnSelectInvenItem_Material(currItemIndex, currentIndex, currItemInvenInfoIndex, Icon.atlas);
			}
		}
	}
	private void setOnClickTargetEvent_TRADEINVEN()
	{
		UIObj		uiobj		=	UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,"UITrade");
		
		if(null != uiobj)
		{
			UITrade uichar		=	uiobj.CurrSceneUIObj.GetComponent<UITrade>();
			
			if(null != uichar)
			{							
				// Type 8 shows the item on the trade panel and then broadcasts -1 on the trade
				// card return message.
				uichar.SetActiveEquipInfo(currItemIndex, currentIndex, currItemInvenInfoIndex);

				BroadCastMessenger<int>.Broadcast((int)UtilitySetting.E_MESSENGER.MSG_UITRADE_CARD_INVEN_RETURN, -1);
			}
		}
	}
	private void setOnClickTargetEventINVEN_Melt_MATERIAL()
	{
		UIObj		uiobj		=	UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,"UICharacter");
		
		if(null != uiobj)
		{
			UICharacterPanel		uichar		=	uiobj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
			
			if(null != uichar)
			{				
				uichar.Equipment.MeltInfo.OnSelectInvenItem_Material(currItemIndex, currentIndex, currItemInvenInfoIndex, Icon.atlas);			
			}
		}
	}

	/// <summary>
	/// 코스튬 조함 아이템 선택하기
	/// </summary>
	private void setOnClickTartgetEventCombineCostume()
	{
		UIObj		uiobj		=	UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,"Costume_recipe");
		
		if(null != uiobj)
		{
			UICostumeCombine		uichar		=	uiobj.CurrSceneUIObj.GetComponent<UICostumeCombine>();

			if(null != uichar)
			{							
				// Hands the cell position, item index and slot index to the costume combine panel
				// found under "Costume_recipe".
				uichar.SetSelectItem(currentIndex, currItemIndex, currItemInvenInfoIndex);
			}
		}		
	}

	/// <summary>
	/// 코스튬 조합에서 아이템 선택해제
	/// </summary>
	private void setOnClickTargetEventCombineCostumeClear()
	{
		UIObj		uiobj		=	UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,"Costume_recipe");
		
		if(null != uiobj)
		{
			UICostumeCombine		uichar		=	uiobj.CurrSceneUIObj.GetComponent<UICostumeCombine>();

			if(null != uichar)
			{							
				// Only the cell position is needed to clear the selection.
				uichar.SetClearSelectItem(currentIndex);
			}
		}
	}

	private void setIconSpr(string iconSprName)
	{
		if(null != Icon)
		{
			Icon.spriteName	=	iconSprName;
		}
	}

	/// <summary>
	/// The text is always drawn in white and the label is always activated, even with an empty
	/// string as in the blank-cell path. The first parameter is not read here.
	/// </summary>
	private void setAmountLabel(int itemType, string amount)
	{
		if(null != AmountLabel)
		{
			UtilitySetting.SET_LABEL(AmountLabel,
			                         amount,
			                         	Color.white);

			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true,
			                                     (AmountLabel.gameObject));
		}
	}
	
	private void setImproveLabel(bool isEquip, int itemInventoryInfoIndex)
	{
		// Shown value = stored mImprove × EHANCE_MULTIPLE_VALUE, taken from mEquipInfo when the
		// item is equipped and from mInventoryInfo otherwise. For example, a product of 30 is
		// shown as "+30" in white.
		int		improvevalue		=	0;

		if(isEquip)
		{
			improvevalue = (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE);
		}
		else
		{
			improvevalue = (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE);
		}

		//	강화레벨일경우에만 강화 레벨 라벨 표시
		if(improvevalue != 0)
		{					
			// A product of 150 on any item, or of 120 on a costume, replaces the number with
			// message 531 in red. The costume test looks up the item index stored in the same
			// array entry.
			if(improvevalue == 150 ||
			   (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(isEquip ? S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryInfoIndex].mIndex : S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryInfoIndex].mIndex) == (int)UtilitySetting.E_ITEM_TYPE2.COSTUME && improvevalue == 120))
			{
				UtilitySetting.SET_LABEL(EnhanceLabel,
				                         S03_DATA_OBJECT.Instance.GET_MESSAGE(531),
				                         	Color.red);
				
			}
			else
			{
				UtilitySetting.SET_LABEL(EnhanceLabel,
				                         string.Format("+{0}", improvevalue),
				                         	Color.white);
			}
			
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true,(EnhanceLabel.gameObject));
			// The count label is hidden in both outcomes, so an item on this path never shows a
			// stack count.
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false,AmountLabel.gameObject);
		}
		else
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false,(EnhanceLabel.gameObject));
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false,AmountLabel.gameObject);
		}
	}

	/// <summary>
	/// The required level comes from the item index stored in the equip or inventory entry at the
	/// slot index, not from the cell's own item index.
	/// </summary>
	private void setNeedLevelLabel(bool isEquip,int itemInventoryInfoIndex)
	{
		int obj_Level = 0;
		if(isEquip)
		{
			obj_Level = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryInfoIndex].mIndex);
		}
		else
		{
			obj_Level = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryInfoIndex].mIndex);
		}

		// Levels above 112 are shown through GetObjectLv plus GetAvatarLevelDesc. Lower levels are
		// shown as the raw number followed by a fixed suffix; for example, 50 becomes "50" plus
		// the suffix.
		if(obj_Level > 112)
		{
			UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevelLabel,
			                         string.Format("{0} {1}", UtilitySetting.GetObjectLv(obj_Level), UtilitySetting.GetAvatarLevelDesc(obj_Level))  );
		}
		else
		{
			UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevelLabel,
			                                  string.Format("{0} {1}", obj_Level, "성")  );
		}

		UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, NeedLevelLabel.gameObject);
	}
	/// <summary>
	/// A null atlas hides the icon object. Otherwise the atlas is assigned first and then the
	/// object is shown.
	/// </summary>
	private void setIconAtlas(UIAtlas atlas)
	{
		if(null != Icon)
		{
			if(null == atlas)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Icon.gameObject);
			}
			else
			{
				Icon.atlas = atlas;
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Icon.gameObject);
			}
		}
	}

	private void setGradeSprColor(int itemIndex)
	{
		if(null != GradeSpr)
		{
			// The sprite name is "UI_SLOT_ITEM0" followed by the grade, so grade 3 gives
			// "UI_SLOT_ITEM03".
			GradeSpr.spriteName	=	string.Format("UI_SLOT_ITEM0{0}", UtilitySetting.GetItemGrade(itemIndex));
		}
	}
	
	private void setActiveGradeSpr(int itemIndex)
	{
		if(null != GradeSpr)
		{
			// The frame is shown only for an item index above zero, which is why the blank paths
			// pass -1.
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(itemIndex > 0 ? true : false, GradeSpr.gameObject);
		}
	}

	private void setEquipMentingLabel()
	{
		if(null != EquipMentingLabel)
		{
			// Sets the text to message 175 in yellow (251, 255, 0). SetEquipMentSpr controls
			// whether it is visible.
			UtilitySetting.SET_LABEL(EquipMentingLabel,
			                         S03_DATA_OBJECT.Instance.GET_MESSAGE(175),
			                         	new Color32(251, 255, 0, 255));
		}
	}

	/// <summary>
	/// The result sets IsEquipAble visibility. Items whose second equip-info value is 1 return true
	/// only when their type is 5, their first equip-info value minus one is non-zero, and it
	/// differs from the avatar's first tribe entry.
	/// </summary>
	private bool getIsItemEquip(int ItemIndex)
	{
		if(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(ItemIndex) == 1)
		{
			if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(ItemIndex) == 5 
				&& S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1
				&& S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1 != 0)
			{
				return true;
			}

			return false;
		}
		else
		{
			// On the other branch, an item level above the avatar's level returns true first.
			// After that, a tribe match returns false: for example, a first equip-info value of 3
			// with tribe[0] of 2 gives 3 - 1 = 2, which matches. A first equip-info value of 1
			// also returns false.
			if(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(ItemIndex) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
			{
				return true;
			}

			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1
				|| S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(ItemIndex) == 1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
	}

	private bool getShopIcon(int itemIndex)
	{
		//상점에서 껀거만 표시해주기
		if(S03_DATA_OBJECT.Instance.GET_MONSTER_DROP_WITH_ITEM_DATA(itemIndex) == 3)
		{
			return true;
		}

		return false;
	}

	//////////////////////////////
	//	NEW INVEN ITEM (time	: 2015-08-19 오후 2:40:02)
	//////////////////////////////

	public void SetItemData_New(int index, int slotidx, int type, ITEM_FACTOR factor, UIAtlas atlas, bool isequip = false, bool isSelectCheck = false, bool isSellCheck = false)
	{
		// Same flow as SetItemData, except that the item index, stack count and costume experience
		// come from the factor. The slot index is still used to read the avatar's equip or
		// inventory arrays for the enhance and level labels.
		currentIndex = index;
		
		currItemIndex = factor.mIndex;
		
		currType	=	type;
		
		currItemInvenInfoIndex = slotidx;
		
		currIsEquip	=	isequip;
		
		setEquipMentingLabel();
		SetEquipMentSpr(isequip);
		SetActiveSelectSpr(isSelectCheck);
		SetActiveCheckerSpr(isSellCheck);
		LockIcon.gameObject.SetActive(false);
		IsEquipAble.gameObject.SetActive(false);
		ShopIcon.gameObject.SetActive(false);
		setActiveCombinedIcon(false);
		
		AmountLabel.gameObject.SetActive(false);
		
		EnhanceLabel.gameObject.SetActive(false);
		NeedLevelLabel.gameObject.SetActive(false);
		
		if(null == atlas)
		{
			isActivate = false;
			setIconAtlas(null);					//	아이콘 이미지
			setIconSpr(string.Empty);			//	아이콘 스프라이트
			setAmountLabel(-1, string.Empty);	//	수량 또는 강화 레벨
			setGradeSprColor(0);
			setActiveGradeSpr(-1);
		}
		else
		{				
			// Cached once because the type checks below call the data object repeatedly.
			S03_DATA_OBJECT		obj_DataController	=	S03_DATA_OBJECT.Instance;
			
			isActivate = true;
			
			setIconAtlas(atlas);

			setActiveCombinedIcon(false);
			
			if((obj_DataController.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) >= 7 && 
			    obj_DataController.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) <= (int)UtilitySetting.E_ITEM_TYPE2.RANDOM_STAT_ACC2) ||
			   obj_DataController.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == (int)UtilitySetting.E_ITEM_TYPE2.COSTUME)
			{
				setImproveLabel(isequip, slotidx);
				setNeedLevelLabel(isequip, slotidx);
			}
			else
			{
				// The count shown is the factor's mDuplication, not a separate amount argument.
				setAmountLabel(obj_DataController.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex), factor.mDuplication.ToString());
			}
			
			setIconSpr(UtilitySetting.GET_ITEM_2DSPR_NAME( obj_DataController.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(currItemIndex) ));
			
			if(obj_DataController.GET_TYPE_INFO_2_WITH_ITEM_DATA(currItemIndex) == (int)UtilitySetting.E_ITEM_TYPE2.COSTUME)
			{
				// The costume frame and combined marker use the factor's experience rather than
				// the avatar inventory entry.
				UtilitySetting.SetCostumeGradeBgSpr(GradeSpr, currItemIndex, factor.mExperience);
				setActiveCombinedIcon(UtilitySetting.IsCombineCostume(currItemIndex, factor.mExperience));
				setActiveGradeSpr(currItemIndex);
			}
			
			else
			{
				setGradeSprColor(currItemIndex);
				setActiveGradeSpr(currItemIndex);
			}
			
			IsEquipAble.gameObject.SetActive( getIsItemEquip(currItemIndex) );
			
			ShopIcon.gameObject.SetActive( getShopIcon(currItemIndex) );

			LockIcon.gameObject.SetActive( (obj_DataController.GET_ITEM_CHECK_LOCK(currItemIndex) == 0) ? false : true );
		}
	}

	//////////////////////////////
	//	코스튬 조합 합성 아이템 (time	: 2015-10-12 오후 2:41:00)
	//////////////////////////////

	public void SetCostumeCombineItemData(int index, int itemIndex, int type, int slotidx, UIAtlas atlas)
	{
		// Clears the select, checker and equipped markers unconditionally and leaves currIsEquip
		// as it was.
		currentIndex = index;
		
		currItemIndex = itemIndex;
		
		currType	=	type;
		
		currItemInvenInfoIndex = slotidx;

		setEquipMentingLabel();
		SetEquipMentSpr(false);
		SetActiveSelectSpr(false);
		SetActiveCheckerSpr(false);
		LockIcon.gameObject.SetActive(false);
		IsEquipAble.gameObject.SetActive(false);
		ShopIcon.gameObject.SetActive(false);
		setActiveCombinedIcon(false);
		
		AmountLabel.gameObject.SetActive(false);
		
		EnhanceLabel.gameObject.SetActive(false);
		NeedLevelLabel.gameObject.SetActive(false);
		
		if(null == atlas)
		{
			isActivate = false;
			setIconAtlas(null);					//	아이콘 이미지
			setIconSpr(string.Empty);			//	아이콘 스프라이트
			setAmountLabel(-1, string.Empty);	//	수량 또는 강화 레벨
			setGradeSprColor(0);
			setActiveGradeSpr(-1);
		}
		else
		{				
			// With an atlas, the item is always handled as an unequipped entry at the slot index.
			// Both labels read mInventoryInfo, whatever the item's type.
			S03_DATA_OBJECT		obj_DataController	=	S03_DATA_OBJECT.Instance;
			
			isActivate = true;
			
			setIconAtlas(atlas);
			
			setActiveCombinedIcon(false);

			//강화 라벨 설정
			setImproveLabel(false, currItemInvenInfoIndex);

			//필요 레벨 설정
			setNeedLevelLabel(false, currItemInvenInfoIndex);

			setIconSpr(UtilitySetting.GET_ITEM_2DSPR_NAME( obj_DataController.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(currItemIndex) ));
			// The frame and combined marker use the experience of the inventory entry at the slot
			// index.
			UtilitySetting.SetCostumeGradeBgSpr(GradeSpr, currItemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenInfoIndex].mExperience);
			setActiveCombinedIcon(UtilitySetting.IsCombineCostume(currItemIndex, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currItemInvenInfoIndex].mExperience));
			setActiveGradeSpr(currItemIndex);

			IsEquipAble.gameObject.SetActive( getIsItemEquip(currItemIndex) );
			
			ShopIcon.gameObject.SetActive( getShopIcon(currItemIndex) );

			LockIcon.gameObject.SetActive( (obj_DataController.GET_ITEM_CHECK_LOCK(currItemIndex) == 0) ? false : true );
		}
	}

	/// <summary>
	/// The parameter shares its name with the isActivate field, so this method changes only the
	/// marker's visibility and never the click flag.
	/// </summary>
	private void setActiveCombinedIcon(bool isActivate)
	{
		if(CostumeCombinedIcon != null)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivate, CostumeCombinedIcon.gameObject);
		}
	}
}
