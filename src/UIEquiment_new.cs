/*
 * Runs an equipment and inventory panel. Picking an equipped slot (OnSelectSlotItem) or an
 * inventory item (OnSelectInvenItem) records the selection in private fields, sets isEquipItem,
 * and updates the detail popup, tab highlight and action buttons. The equip, unequip, sell,
 * enhance, upgrade and melt handlers read that recorded selection, not their own arguments, so a
 * selection must come before them. Listeners added in OnEnable open the enhance, upgrade and melt
 * screens and handle refreshes; a refresh replays the last selection and redraws the slots. Server
 * changes go through S02_NETWORK_OBJECT requests, and avatar data is read from S01_GLOBAL_OBJECT
 * for CURR_AVATAR_INDEX.
 */
using System;
using UnityEngine;

public class UIEquiment_new : UIObjContents
{
	/// <summary>
	/// Indexed by equip slot index: initialize and refresh call Reset(i) on element i, and
	/// OnSelectSlotItem ignores any index outside this array.
	/// </summary>
	public ItemSlot[] Slots;

	public UIEquipmentInfo_new equipmentItemInfo;

	public UICharacterItemScrollView_new ItemScrollView;

	public UIStatMinimum StatMinimum;

	public UIItemThrowAway ItemThrowAwayInfo;

	public UIInven_Calculater CalculaterInfo;

	public UIChar_Enhance EnhanceInfo;

	public UIChar_Upward UpwardInfo;

	public UIChar_Melt MeltInfo;

	public UILabel[] LB_InvenTypeButton;

	public UISprite[] Img_InvenTypeButton;

	public GameObject UnEquipMentButton;

	public GameObject NormalEquipButton;

	public GameObject MainEquipButton;

	public GameObject SubEquipButton;

	public GameObject SellButton;

	public UIAtlas DefaultAtlas;

	public GameObject Grp_ActiveBuff;

	public GameObject BuffToolTip;

	/// <summary>
	/// Starts at 3, the same tab reset(0) selects. OnClickInvenTypeButton returns early when the
	/// clicked tab equals this value.
	/// </summary>
	private int currInvenTypeButtonIndex = 3;

	/// <summary>
	/// Set directly by OnSelectSlotItem, or worked out from the item in OnSelectInvenItem. The
	/// equip request uses it as the target slot. Slot 12 is read from mWeaponInfo instead of
	/// mEquipInfo throughout.
	/// </summary>
	private int currSelectItemEquipInfoSlotIndex;

	/// <summary>
	/// These three inventory indices are kept so that OnClickSellButton, UnSelectSelectdItem and
	/// OnEquipSlotInfoRefresh can replay OnSelectInvenItem with the same arguments.
	/// </summary>
	private int currSelectInvenIndex;

	private int currSelectItemSlotIndex;

	private int currSelectItemInvenSlotIndex;

	/// <summary>
	/// Inventory slot the equip handlers act on. It is set only in the non-sell branch of
	/// OnSelectInvenItem, and OnClickEquipSubWeapon does nothing while it is negative.
	/// </summary>
	private int currInvenSlotIndex;

	/// <summary>
	/// True after a slot selection and false after a normal inventory selection. The enhance,
	/// upgrade, melt and refresh handlers use it to choose between equipped data and inventory
	/// data.
	/// </summary>
	private bool isEquipItem;

	/// <summary>
	/// An out-of-range index returns with no change. Otherwise it highlights the slot, filters the
	/// scroll list by the slot index, shows the popup only for a filled slot, picks a tab, and
	/// leaves only the unequip button visible.
	/// </summary>
	public void OnSelectSlotItem(int selectEquipInfoSlotIndex)
	{
		if (selectEquipInfoSlotIndex >= 0 && selectEquipInfoSlotIndex < this.Slots.Length)
		{
			this.currSelectItemEquipInfoSlotIndex = selectEquipInfoSlotIndex;
			// Exactly one slot ends up highlighted; every other slot is cleared.
			for (int i = 0; i < this.Slots.Length; i++)
			{
				if (i == this.currSelectItemEquipInfoSlotIndex)
				{
					this.Slots[i].SetSelectSlot(true);
				}
				else
				{
					this.Slots[i].SetSelectSlot(false);
				}
			}
			if (null != this.ItemScrollView)
			{
				this.ItemScrollView.SetCurrSelectItemTypeSort(this.currSelectItemEquipInfoSlotIndex);
			}
			if (null != this.equipmentItemInfo)
			{
				// Slot 12 checks mWeaponInfo and passes true as the last popup flag. Every other
				// slot checks mEquipInfo at its own index. An mIndex of zero or less counts as
				// empty, and an empty slot closes the popup.
				if (selectEquipInfoSlotIndex != 12)
				{
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[this.currSelectItemEquipInfoSlotIndex].mIndex <= 0)
					{
						this.equipmentItemInfo.SetActivate(false, 0, -1, -1, null, false);
					}
					else
					{
						this.equipmentItemInfo.SetActivate(true, 0, this.currSelectItemEquipInfoSlotIndex, -1, this.Slots[this.currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas(), false);
						UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new");
						if (null != uIObj)
						{
							UICharacterPanel uICharacterPanel = uIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
							if (null != uICharacterPanel)
							{
								// The character camera is turned off whenever the item popup is
								// shown.
								uICharacterPanel.CharModel.SetActiveCharacterCamera1(false);
							}
						}
					}
				}
				else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex <= 0)
				{
					this.equipmentItemInfo.SetActivate(false, 0, -1, -1, null, false);
				}
				else
				{
					this.equipmentItemInfo.SetActivate(true, 0, this.currSelectItemEquipInfoSlotIndex, -1, this.Slots[this.currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas(), true);
					UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new");
					if (null != uIObj)
					{
						UICharacterPanel uICharacterPanel = uIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
						if (null != uICharacterPanel)
						{
							uICharacterPanel.CharModel.SetActiveCharacterCamera1(false);
						}
					}
				}
			}
			// Maps the slot to a tab highlight only; the list filter was already set from the slot
			// index above. For example, slot 5 goes to tab 0, slot 3 to tab 2, and slot 7 falls to
			// the default tab 3.
			switch (selectEquipInfoSlotIndex)
			{
			case 12:
			case 5:
				this.SetInvenTypeButton(0);
				break;
			case 1:
			case 2:
			case 4:
			case 6:
				this.SetInvenTypeButton(1);
				break;
			case 0:
			case 3:
			case 8:
			case 9:
				this.SetInvenTypeButton(2);
				break;
			default:
				this.SetInvenTypeButton(3);
				break;
			}
			if (null != this.UnEquipMentButton)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, new GameObject[]
				{
					this.UnEquipMentButton.gameObject
				});
			}
			this.NormalEquipButton.gameObject.SetActive(false);
			this.MainEquipButton.gameObject.SetActive(false);
			this.SubEquipButton.gameObject.SetActive(false);
			this.SellButton.gameObject.SetActive(false);
			this.StatMinimum.Reset();
			// Later handlers now read the equipped data at currSelectItemEquipInfoSlotIndex.
			this.isEquipItem = true;
		}
	}

	/// <summary>
	/// Works in one of two modes. While the throw-away panel is active, it toggles the item in or
	/// out of the pending sell list. Otherwise it opens the item popup and shows the equip and sell
	/// buttons that fit the item.
	/// </summary>
	public void OnSelectInvenItem(int currSelectInvenIdx, int currSelectItemSlotIdx, int currSelectItemInvenInfoIdx)
	{
		this.currSelectInvenIndex = currSelectInvenIdx;
		this.currSelectItemSlotIndex = currSelectItemSlotIdx;
		this.currSelectItemInvenSlotIndex = currSelectItemInvenInfoIdx;
		if (null != this.UnEquipMentButton)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, new GameObject[]
			{
				this.UnEquipMentButton.gameObject
			});
		}
		// In sell mode nothing touches isEquipItem, currInvenSlotIndex or the popup; only the
		// check state and the pending list change.
		if (this.ItemThrowAwayInfo.GetIsActiveObj())
		{
			// The flag is the negation of OnCurrSwitchCheckerItem. When it is true the item is
			// added to the pending list; when it is false the item's pending entry is removed.
			bool flag = !this.ItemScrollView.OnCurrSwitchCheckerItem(currSelectInvenIdx);
			if (null != this.ItemScrollView)
			{
				this.ItemScrollView.OnCurrCheckerItem(currSelectInvenIdx, flag, currSelectItemInvenInfoIdx);
			}
			if (flag)
			{
				// A single item (duplication of 1 or less) is added at once with its whole amount.
				// A larger stack opens the calculator in mode 6 so an amount can be picked first.
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mDuplication <= 1)
				{
					this.ItemThrowAwayInfo.AddData(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mDuplication, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex, currSelectItemInvenSlotIndex);
				}
				else
				{
					if (null != this.CalculaterInfo)
					{
						this.CalculaterInfo.SetActivate(6, this.ItemScrollView.OnCurrSwitchCheckerItem(currSelectInvenIdx), S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex, currSelectItemInvenSlotIndex, 0);
						this.CalculaterInfo.SetCloseInfo(this.currSelectInvenIndex);
					}
				}
			}
			else if (this.ItemThrowAwayInfo.FindTempThrowAwayItemData(currSelectItemInvenSlotIndex) != null)
			{
				this.ItemThrowAwayInfo.RemoveData(this.ItemThrowAwayInfo.FindTempThrowAwayItemData(currSelectItemInvenSlotIndex).itemInventoryInfoSlotAmount, this.ItemThrowAwayInfo.FindTempThrowAwayItemData(currSelectItemInvenSlotIndex).itemInventoryInfoSlotItemIndex, currSelectItemInvenSlotIndex);
			}
		}
		else
		{
			if (null != this.equipmentItemInfo)
			{
				// Popup mode 1, with the atlas taken from the item data rather than from an equip
				// slot.
				this.equipmentItemInfo.SetActivate(true, 1, this.currSelectItemSlotIndex, this.currSelectItemInvenSlotIndex, S03_DATA_OBJECT.Instance.GetItemAtlas(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex), false);
				// The target equip slot comes from the item itself, so a later equip request goes
				// to the slot that matches the item type.
				this.currSelectItemEquipInfoSlotIndex = UtilitySetting.GetItemEquipmentSlotIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex);
				this.currInvenSlotIndex = currSelectItemInvenSlotIndex;
				// The equip category decides the buttons. Categories 2 to 7, 9 to 11 and 15 can be
				// equipped; any other category shows only the sell button.
				int num = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex);
				if (num == 3 || num == 4 || num == 5 || num == 7 || num == 6 || num == 2 || num == 9 || num == 10 || num == 11 || num == 15)
				{
					// Category 9 shows the main and sub equip pair; the other equippable
					// categories show the single normal equip button.
					if (num == 9)
					{
						this.NormalEquipButton.gameObject.SetActive(false);
						this.MainEquipButton.gameObject.SetActive(true);
						this.SubEquipButton.gameObject.SetActive(true);
					}
					else
					{
						this.NormalEquipButton.gameObject.SetActive(true);
						this.MainEquipButton.gameObject.SetActive(false);
						this.SubEquipButton.gameObject.SetActive(false);
					}
					// getIsItemEquip returns true when this avatar cannot wear the item, and then
					// all equip buttons are hidden. The sell button stays visible.
					if (this.getIsItemEquip(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex))
					{
						this.NormalEquipButton.gameObject.SetActive(false);
						this.MainEquipButton.gameObject.SetActive(false);
						this.SubEquipButton.gameObject.SetActive(false);
					}
					this.SellButton.gameObject.SetActive(true);
				}
				else
				{
					this.SellButton.gameObject.SetActive(true);
				}
			}
			if (null != this.ItemScrollView)
			{
				this.ItemScrollView.OnCurrSelectItem(currSelectInvenIdx, currSelectItemInvenInfoIdx);
			}
			UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new");
			if (null != uIObj)
			{
				UICharacterPanel uICharacterPanel = uIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
				if (null != uICharacterPanel)
				{
					uICharacterPanel.CharModel.SetActiveCharacterCamera1(false);
				}
			}
			this.isEquipItem = false;
		}
	}

	public int GetCurrSelectItemEquipInfoSlotIndex()
	{
		return this.currSelectItemEquipInfoSlotIndex;
	}

	public void UpdateEquipmentData()
	{
		this.UpdateEquipmentItem();
	}

	/// <summary>
	/// The tab is taken from the first digit 1 to 4 found in the object name, checked in that
	/// order. A name with none of these digits maps to tab 0. A name such as "Tab12" matches "1"
	/// first and gives 0.
	/// </summary>
	public void OnClickInvenTypeButton(GameObject obj)
	{
		int num = 0;
		if (obj.name.Contains("1"))
		{
			num = 0;
		}
		else if (obj.name.Contains("2"))
		{
			num = 1;
		}
		else if (obj.name.Contains("3"))
		{
			num = 2;
		}
		else if (obj.name.Contains("4"))
		{
			num = 3;
		}
		if (this.currInvenTypeButtonIndex == num)
		{
			return;
		}
		this.SetInvenTypeButton(num);
		// Switching tabs re-filters the list, which also closes the popup unless the throw-away
		// panel is open. It also clears the stat panel and the pending sell list.
		this.SetInvenTypeScrollList(num);
		this.StatMinimum.Reset();
		if (this.ItemThrowAwayInfo.gameObject.activeSelf)
		{
			this.ItemThrowAwayInfo.Reset();
		}
	}

	/// <summary>
	/// Three guards run in order: the character must be idle (message 391), slots 5, 2, 4 and 6
	/// cannot be unequipped (message 540), and an empty inventory slot must exist (message 541).
	/// </summary>
	public void OnClickUnEqupmentItem()
	{
		if (!UtilitySetting.isCheckAnimationIdle())
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(391), Color.red);
			return;
		}
		if (this.currSelectItemEquipInfoSlotIndex == 5 || this.currSelectItemEquipInfoSlotIndex == 2 || this.currSelectItemEquipInfoSlotIndex == 4 || this.currSelectItemEquipInfoSlotIndex == 6)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(540), Color.red);
			return;
		}
		int emptyInventoryIndex = UtilitySetting.GetEmptyInventoryIndex(0);
		if (emptyInventoryIndex < 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(541), Color.red);
			return;
		}
		// Both branches send the same request; the second one also skips when the selected slot is
		// -1.
		if (this.currSelectItemEquipInfoSlotIndex == 12)
		{
			S02_NETWORK_OBJECT.Instance.T_EQUIP_TO_INVENTORY(this.currSelectItemEquipInfoSlotIndex, emptyInventoryIndex);
		}
		else if (this.currSelectItemEquipInfoSlotIndex != -1 && emptyInventoryIndex != -1)
		{
			S02_NETWORK_OBJECT.Instance.T_EQUIP_TO_INVENTORY(this.currSelectItemEquipInfoSlotIndex, emptyInventoryIndex);
		}
	}

	/// <summary>
	/// Sends the general equip request through the tribe and level checks, to the slot derived from
	/// the item.
	/// </summary>
	public void OnClickEquipMainWeapon()
	{
		this.possibleToEquipItemAction();
	}

	/// <summary>
	/// Always equips into slot 12. Only the level requirement is checked here; the tribe check in
	/// possibleToEquipItemAction is not applied.
	/// </summary>
	public void OnClickEquipSubWeapon()
	{
		if (this.currInvenSlotIndex < 0)
		{
			return;
		}
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currInvenSlotIndex].mIndex))
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(389), Color.red);
			return;
		}
		S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_EQUIP(this.currInvenSlotIndex, 12);
	}

	/// <summary>
	/// The throw-away panel is switched on before the replay so that OnSelectInvenItem takes its
	/// sell branch and adds the selected item to the pending list.
	/// </summary>
	public void OnClickSellButton()
	{
		this.ItemThrowAwayInfo.gameObject.SetActive(true);
		this.OnSelectInvenItem(this.currSelectInvenIndex, this.currSelectItemSlotIndex, this.currSelectItemInvenSlotIndex);
	}

	/// <summary>
	/// Opens the calculator in mode 5 with no item (-1) attached.
	/// </summary>
	public void SetThrowAwaySilver()
	{
		if (null != this.CalculaterInfo)
		{
			this.CalculaterInfo.SetActivate(5, true, -1, -1, 0);
		}
	}

	/// <summary>
	/// Sends -1 as the inventory slot together with the chosen amount.
	/// </summary>
	public void SetThrowAwaySilverInfoData(int currItemAmount)
	{
		S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_WORLD(-1, currItemAmount);
	}

	/// <summary>
	/// Ignored unless the throw-away panel is active.
	/// </summary>
	public void SetItemThrowAwayInfoData(int itemAmount, int itemIndex, int invenInfoSlotIndex)
	{
		if (!this.ItemThrowAwayInfo.GetIsActiveObj())
		{
			return;
		}
		if (null != this.ItemThrowAwayInfo)
		{
			this.ItemThrowAwayInfo.AddData(itemAmount, itemIndex, invenInfoSlotIndex);
		}
	}

	/// <summary>
	/// Replays the last inventory selection; in sell mode this runs the check toggle for that item
	/// again.
	/// </summary>
	public void UnSelectSelectdItem()
	{
		this.OnSelectInvenItem(this.currSelectInvenIndex, this.currSelectItemSlotIndex, this.currSelectItemInvenSlotIndex);
	}

	/// <summary>
	/// This panel's own setup runs before the base class setup.
	/// </summary>
	public override void InitializeContents()
	{
		this.initialize();
		base.InitializeContents();
	}

	/// <summary>
	/// The type is used by this panel's reset only; the base class always receives 0.
	/// </summary>
	public override void Reset(int type = 0)
	{
		this.reset(type);
		base.Reset(0);
	}

	/// <summary>
	/// Listeners exist only while the object is enabled. OnDisable removes them with fresh
	/// delegates, and these match the added ones because C# delegates compare equal by target and
	/// method.
	/// </summary>
	private void OnEnable()
	{
		BroadCastMessenger<int>.AddListener(BroadCastEventListenerID.SHOW_ACTIVATE_CHARACTER_ITEM, new PCallback<int>(this.OnClick_Inven_Item_ExitBtn));
		BroadCastMessenger.AddListener(BroadCastEventListenerID.ENHANCE_SCREEN_SET, new PCallback(this.OnClick_Ehance_Btn));
		BroadCastMessenger.AddListener(BroadCastEventListenerID.UP_DOWN_SCREEN_SET, new PCallback(this.OnClick_UpDown_Btn));
		BroadCastMessenger<int>.AddListener(BroadCastEventListenerID.MELT_SCREEN_SET, new PCallback<int>(this.OnClick_Melt_Btn));
		BroadCastMessenger.AddListener(BroadCastEventListenerID.INVEN_SLOT_INFO_REFRESH, new PCallback(this.OnEquipSlotInfoRefresh));
		BroadCastMessenger<int>.AddListener(BroadCastEventListenerID.TCP_INVENTORY_USE_ITEM, new PCallback<int>(this.OnInvenUseItem));
	}

	private void OnDisable()
	{
		BroadCastMessenger<int>.RemoveListener(BroadCastEventListenerID.SHOW_ACTIVATE_CHARACTER_ITEM, new PCallback<int>(this.OnClick_Inven_Item_ExitBtn));
		BroadCastMessenger.RemoveListener(BroadCastEventListenerID.ENHANCE_SCREEN_SET, new PCallback(this.OnClick_Ehance_Btn));
		BroadCastMessenger.RemoveListener(BroadCastEventListenerID.UP_DOWN_SCREEN_SET, new PCallback(this.OnClick_UpDown_Btn));
		BroadCastMessenger<int>.RemoveListener(BroadCastEventListenerID.MELT_SCREEN_SET, new PCallback<int>(this.OnClick_Melt_Btn));
		BroadCastMessenger.RemoveListener(BroadCastEventListenerID.INVEN_SLOT_INFO_REFRESH, new PCallback(this.OnEquipSlotInfoRefresh));
		BroadCastMessenger<int>.RemoveListener(BroadCastEventListenerID.TCP_INVENTORY_USE_ITEM, new PCallback<int>(this.OnInvenUseItem));
	}

	/// <summary>
	/// Every slot is reset with its own index. Each sub-panel is initialized if it is assigned. All
	/// tabs are drawn off, all action buttons are hidden, and the buff group follows
	/// IsActiveSuperPower.
	/// </summary>
	private void initialize()
	{
		for (int i = 0; i < this.Slots.Length; i++)
		{
			this.Slots[i].Reset(i);
		}
		if (null != this.equipmentItemInfo)
		{
			this.equipmentItemInfo.Initialize();
		}
		if (null != this.ItemScrollView)
		{
			this.ItemScrollView.Initialize();
		}
		if (null != this.StatMinimum)
		{
			this.StatMinimum.Initialize();
		}
		if (null != this.ItemThrowAwayInfo)
		{
			this.ItemThrowAwayInfo.Initialize();
		}
		if (null != this.CalculaterInfo)
		{
			this.CalculaterInfo.Initialize();
		}
		if (null != this.EnhanceInfo)
		{
			this.EnhanceInfo.initialize();
		}
		if (null != this.UpwardInfo)
		{
			this.UpwardInfo.initialize();
		}
		if (null != this.MeltInfo)
		{
			this.MeltInfo.initialize();
		}
		this.InitInvenTypeButton();
		if (null != this.UnEquipMentButton)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, new GameObject[]
			{
				this.UnEquipMentButton.gameObject
			});
		}
		this.NormalEquipButton.gameObject.SetActive(false);
		this.MainEquipButton.gameObject.SetActive(false);
		this.SubEquipButton.gameObject.SetActive(false);
		this.SellButton.gameObject.SetActive(false);
		this.Grp_ActiveBuff.gameObject.SetActive(UtilitySetting.IsActiveSuperPower());
		this.BuffToolTip.SetActive(false);
	}

	/// <summary>
	/// Slots are redrawn first, then the last selection is replayed through the path that
	/// isEquipItem names. UpdateEquipmentItem runs last.
	/// </summary>
	private void OnEquipSlotInfoRefresh()
	{
		for (int i = 0; i < this.Slots.Length; i++)
		{
			this.Slots[i].Reset(i);
		}
		if (this.isEquipItem)
		{
			this.OnSelectSlotItem(this.currSelectItemEquipInfoSlotIndex);
		}
		else
		{
			this.OnSelectInvenItem(this.currSelectInvenIndex, this.currSelectItemSlotIndex, this.currSelectItemInvenSlotIndex);
			// The equip category is turned into a slot index for the stat panel. For example,
			// category 9 gives slot 5, and an unlisted category gives -1.
			int slotIdx = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex);
			this.StatMinimum.OnClick_Inven_Item(this.currSelectInvenIndex, this.ConvertTo_SlotIndex(slotIdx), this.currSelectItemInvenSlotIndex);
		}
		this.UpdateEquipmentItem();
	}

	/// <summary>
	/// Clears every tab, then highlights one. The index must be valid for both tab arrays.
	/// </summary>
	private void SetInvenTypeButton(int index)
	{
		this.InitInvenTypeButton();
		this.Img_InvenTypeButton[index].spriteName = "UI_IMG_TAP_BG_ON";
		this.LB_InvenTypeButton[index].color = Color.white;
		this.currInvenTypeButtonIndex = index;
	}

	/// <summary>
	/// Maps the tab to a sort key: 0 to 5, 1 to 2, 2 to 8, 3 to 7. Any other index leaves the
	/// filter unchanged. Nothing runs, including closing the popup, when ItemScrollView is not
	/// assigned.
	/// </summary>
	private void SetInvenTypeScrollList(int index)
	{
		if (null != this.ItemScrollView)
		{
			if (index == 0)
			{
				this.ItemScrollView.SetCurrSelectItemTypeSort(5);
			}
			else if (index == 1)
			{
				this.ItemScrollView.SetCurrSelectItemTypeSort(2);
			}
			else if (index == 2)
			{
				this.ItemScrollView.SetCurrSelectItemTypeSort(8);
			}
			else if (index == 3)
			{
				this.ItemScrollView.SetCurrSelectItemTypeSort(7);
			}
			// The popup stays open while selling, so the item being picked for sale stays visible.
			if (!this.ItemThrowAwayInfo.gameObject.activeSelf)
			{
				this.equipmentItemInfo.OnClickExit();
			}
		}
	}

	/// <summary>
	/// LB_InvenTypeButton must be at least as long as Img_InvenTypeButton, since both are read with
	/// the same index.
	/// </summary>
	private void InitInvenTypeButton()
	{
		for (int i = 0; i < this.Img_InvenTypeButton.Length; i++)
		{
			this.Img_InvenTypeButton[i].spriteName = "UI_IMG_TAP_BG_OFF";
			this.LB_InvenTypeButton[i].color = new Color32(128, 121, 141, 255);
		}
	}

	/// <summary>
	/// The type argument is ignored; this only hides the four action buttons.
	/// </summary>
	private void OnClick_Inven_Item_ExitBtn(int currType)
	{
		this.NormalEquipButton.gameObject.SetActive(false);
		this.MainEquipButton.gameObject.SetActive(false);
		this.SubEquipButton.gameObject.SetActive(false);
		this.SellButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Message 391 is shown when the character is not idle, 390 on a tribe mismatch, and 389 when
	/// the level is too low. Only when all checks pass is the equip request sent.
	/// </summary>
	private void possibleToEquipItemAction()
	{
		if (UtilitySetting.isCheckAnimationIdle())
		{
			int num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currInvenSlotIndex].mIndex;
			// The required tribe is equip info 1 minus one, with anything at or below zero raised
			// to 0, and 0 means any tribe. For example, info 3 requires mTribe[0] equal to 2,
			// while info 1 or 0 gives 0 and places no restriction.
			int num2 = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(num) - 1;
			if (num2 <= 0)
			{
				num2 = 0;
			}
			if (num2 == 0 || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == num2)
			{
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(num))
				{
					S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_EQUIP(this.currInvenSlotIndex, this.currSelectItemEquipInfoSlotIndex);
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
	/// Redraws every slot, resets the popup and the stat panel, refreshes the buff group, and
	/// re-applies the current tab filter.
	/// </summary>
	public void UpdateEquipmentItem()
	{
		for (int i = 0; i < this.Slots.Length; i++)
		{
			this.Slots[i].UpdateEquipmentSet(i);
		}
		if (null != this.equipmentItemInfo)
		{
			this.equipmentItemInfo.Reset();
		}
		if (null != this.StatMinimum)
		{
			this.StatMinimum.Reset();
		}
		this.Grp_ActiveBuff.gameObject.SetActive(UtilitySetting.IsActiveSuperPower());
		this.SetInvenTypeScrollList(this.currInvenTypeButtonIndex);
	}

	/// <summary>
	/// Type 0 returns to tab 3; any other type keeps the current tab. The action buttons are hidden
	/// and the enhance, upgrade and melt screens are closed.
	/// </summary>
	private void reset(int type)
	{
		if (null != this.ItemScrollView)
		{
			this.ItemScrollView.Reset();
		}
		if (null != this.StatMinimum)
		{
			this.StatMinimum.Reset();
		}
		if (type == 0)
		{
			this.SetInvenTypeButton(3);
			this.SetInvenTypeScrollList(3);
		}
		else
		{
			this.SetInvenTypeButton(this.currInvenTypeButtonIndex);
			this.SetInvenTypeScrollList(this.currInvenTypeButtonIndex);
		}
		this.NormalEquipButton.gameObject.SetActive(false);
		this.MainEquipButton.gameObject.SetActive(false);
		this.SubEquipButton.gameObject.SetActive(false);
		this.SellButton.gameObject.SetActive(false);
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, new GameObject[]
		{
			this.EnhanceInfo.gameObject
		});
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, new GameObject[]
		{
			this.UpwardInfo.gameObject
		});
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, new GameObject[]
		{
			this.MeltInfo.gameObject
		});
	}

	private void changeMainEquipBtnLabel(int type)
	{
	}

	/// <summary>
	/// Checks the enhancement cap before opening the screen. The weapon slot 12 caps at 50, slot 9
	/// at 40, and other equipped slots at 50. An inventory item whose type info 2 is 29 caps at 40;
	/// other inventory items cap at 50.
	/// </summary>
	private void OnClick_Ehance_Btn()
	{
		if (this.isEquipItem)
		{
			if (this.currSelectItemEquipInfoSlotIndex == 12)
			{
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove >= 50)
				{
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 강화 최대치!! ", Color.red);
					return;
				}
			}
			else if (this.currSelectItemEquipInfoSlotIndex == 9)
			{
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[this.currSelectItemEquipInfoSlotIndex].mImprove >= 40)
				{
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 강화 최대치!! ", Color.red);
					return;
				}
			}
			else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[this.currSelectItemEquipInfoSlotIndex].mImprove >= 50)
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 강화 최대치!! ", Color.red);
				return;
			}
		}
		else if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex) == 29)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mImprove >= 40)
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 강화 최대치!! ", Color.red);
				return;
			}
		}
		else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mImprove >= 50)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 강화 최대치!! ", Color.red);
			return;
		}
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new");
		if (null != uIObj)
		{
			UICharacterPanel uICharacterPanel = uIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
			if (null != uICharacterPanel)
			{
				uICharacterPanel.CharModel.SetActiveCharacterCamera1(false);
			}
		}
		// Slot 12 uses the Sub entry point with only the slot atlas. Other selections pass the
		// item index, slot index, atlas, and true for equipped or false for inventory.
		this.EnhanceInfo.Reset(0);
		if (this.isEquipItem)
		{
			if (this.currSelectItemEquipInfoSlotIndex == 12)
			{
				this.EnhanceInfo.OnSelectInvenItem_Sub(this.Slots[this.currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas());
			}
			else
			{
				this.EnhanceInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[this.currSelectItemEquipInfoSlotIndex].mIndex, this.currSelectItemEquipInfoSlotIndex, this.Slots[this.currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas(), true);
			}
		}
		else
		{
			this.EnhanceInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex, this.currSelectItemInvenSlotIndex, S03_DATA_OBJECT.Instance.GetItemAtlas(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex), false);
		}
		this.EnhanceInfo.gameObject.SetActive(true);
	}

	/// <summary>
	/// Reads the item index from the weapon, the equipped slot, or the inventory item, depending on
	/// the selection.
	/// </summary>
	private void OnClick_UpDown_Btn()
	{
		int num = 0;
		if (this.isEquipItem)
		{
			if (this.currSelectItemEquipInfoSlotIndex == 12)
			{
				num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex;
			}
			else
			{
				num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[this.currSelectItemEquipInfoSlotIndex].mIndex;
			}
		}
		else
		{
			num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex;
		}
		// A next-upgrade index of -1 means the item is already at the top, and 0 means it cannot
		// be upgraded; each case shows its own message.
		if (S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(num) == -1)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 승급 최대치에 도달했습니다.", Color.red);
			return;
		}
		if (S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(num) == 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 승급 할 수 없는 아이템 입니다.", Color.red);
			return;
		}
		// Both the current item's and the next item's upgrade levels must not exceed the avatar
		// level. For example, at level 30, a current requirement of 25 with a next requirement of
		// 35 is refused.
		if (S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(num) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel || S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(num)) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 승급 될 아이템이 캐릭터 레벨보다 높습니다.", Color.red);
			return;
		}
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new");
		if (null != uIObj)
		{
			UICharacterPanel uICharacterPanel = uIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
			if (null != uICharacterPanel)
			{
				uICharacterPanel.CharModel.SetActiveCharacterCamera1(false);
			}
		}
		this.UpwardInfo.Reset(0);
		if (this.isEquipItem)
		{
			if (this.currSelectItemEquipInfoSlotIndex == 12)
			{
				this.UpwardInfo.OnSelectInvenItem_Sub(this.Slots[this.currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas());
			}
			else
			{
				this.UpwardInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[this.currSelectItemEquipInfoSlotIndex].mIndex, this.currSelectItemEquipInfoSlotIndex, this.Slots[this.currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas(), true);
			}
		}
		else
		{
			this.UpwardInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex, this.currSelectItemInvenSlotIndex, S03_DATA_OBJECT.Instance.GetItemAtlas(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex), false);
		}
		this.UpwardInfo.gameObject.SetActive(true);
	}

	/// <summary>
	/// The item index and melt value come from the same source as in the upgrade handler. Melting
	/// is refused when IsPossibleMelt is false or the item's melt check equals 2. invenIndex is
	/// passed to MeltInfo.Reset.
	/// </summary>
	private void OnClick_Melt_Btn(int invenIndex)
	{
		int num = 0;
		int num2 = 0;
		if (this.isEquipItem)
		{
			if (this.currSelectItemEquipInfoSlotIndex == 12)
			{
				num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex;
				num2 = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mMelt;
			}
			else
			{
				num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[this.currSelectItemEquipInfoSlotIndex].mIndex;
				num2 = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[this.currSelectItemEquipInfoSlotIndex].mMelt;
			}
		}
		else
		{
			num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex;
			num2 = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mMelt;
		}
		if (!UtilitySetting.IsPossibleMelt(num, num2))
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 지금은 제련할 수 없습니다.", Color.red);
			return;
		}
		if (S03_DATA_OBJECT.Instance.GET_CHECK_MELT_WITH_ITEM_DATA(num) == 2)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 지금은 제련할 수 없습니다.", Color.red);
			return;
		}
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new");
		if (null != uIObj)
		{
			UICharacterPanel uICharacterPanel = uIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
			if (null != uICharacterPanel)
			{
				uICharacterPanel.CharModel.SetActiveCharacterCamera1(false);
			}
		}
		this.MeltInfo.Reset(invenIndex);
		if (this.isEquipItem)
		{
			if (this.currSelectItemEquipInfoSlotIndex == 12)
			{
				this.MeltInfo.OnSelectInvenItem_Sub(this.Slots[this.currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas());
			}
			else
			{
				this.MeltInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[this.currSelectItemEquipInfoSlotIndex].mIndex, this.currSelectItemEquipInfoSlotIndex, this.Slots[this.currSelectItemEquipInfoSlotIndex].GetSlectSlotAtlas(), true);
			}
		}
		else
		{
			this.MeltInfo.OnSelectInvenItem(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex, this.currSelectItemInvenSlotIndex, S03_DATA_OBJECT.Instance.GetItemAtlas(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.currSelectItemInvenSlotIndex].mIndex), false);
		}
		this.MeltInfo.gameObject.SetActive(true);
	}

	/// <summary>
	/// Returns true when the item cannot be worn. It returns false when equip info 2 is 1. It
	/// returns true when the item level is above the avatar level. Otherwise it returns false when
	/// the tribe matches equip info 1 minus one or equip info 1 is 1.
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

	/// <summary>
	/// Only a result of 0 re-applies the current tab filter; any other result is ignored.
	/// </summary>
	private void OnInvenUseItem(int result)
	{
		if (result == 0)
		{
			this.SetInvenTypeScrollList(this.currInvenTypeButtonIndex);
		}
	}

	/// <summary>
	/// Maps an equip category to an equip slot index. For example, 2 gives 3, 6 gives 8, and 15
	/// gives 9; unlisted categories give -1.
	/// </summary>
	private int ConvertTo_SlotIndex(int equipType)
	{
		int result = -1;
		switch (equipType)
		{
		case 2:
			result = 3;
			break;
		case 3:
			result = 1;
			break;
		case 4:
			result = 2;
			break;
		case 5:
			result = 4;
			break;
		case 6:
			result = 8;
			break;
		case 7:
			result = 6;
			break;
		case 9:
			result = 5;
			break;
		case 15:
			result = 9;
			break;
		default:
			result = -1;
			break;
		}
		return result;
	}

	/// <summary>
	/// The tooltip is shown only while the buff icon is pressed; OnReleaseBuffIcon hides it again.
	/// </summary>
	public void OnPressBuffIcon()
	{
		this.BuffToolTip.SetActive(true);
	}

	public void OnReleaseBuffIcon()
	{
		this.BuffToolTip.SetActive(false);
	}
}
