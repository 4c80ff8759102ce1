/*
 * Keeps two lists built from the current avatar's inventory slots: every occupied slot, and the
 * subset whose item has secondary type 2. The tab buttons call changeStep, which clears the sort
 * type, lights the matching tab sprite and switches the content panel. While the window is
 * visible, an inventory change patches the item list in place so its current order survives; while
 * hidden, the list is rebuilt from the avatar data. Initialize must run before the getters,
 * because reset creates both lists and the trade panel is only looked up there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIInven : UIObj
{
	/// <summary>
	/// One sprite per tab, indexed by the same step number that changeStep passes to the content
	/// panels; doActive shows only the sprite at the active step.
	/// </summary>
	public UISprite[] SelectMenuTabSpr;

	/// <summary>
	/// One entry per occupied slot, holding the slot index and its item factor; it stays in slot
	/// order until ReSortItemListType reorders it.
	/// </summary>
	private List<tempInvenItemFactor> invenItemList;

	/// <summary>
	/// Entries for slots whose item has secondary type 2; resetInvenItemDatas clears and rebuilds
	/// this list after every change.
	/// </summary>
	private List<tempPotionItemData> potionItemList;

	/// <summary>
	/// The trade panel, found in Initialize as content index 2, which is the step OnClickTrande
	/// selects.
	/// </summary>
	private UIInven_Trade tradeContents;

	/// <summary>
	/// Set to -1 by reset so that the first changeStep(0) from ActivateUI differs from it and
	/// actually runs.
	/// </summary>
	private int currActiveStep;

	/// <summary>
	/// Chooses the case in comparer; -1 matches no case, so every pair compares equal.
	/// </summary>
	private int itemSortType;

	public UIInven_Trade UITrade => tradeContents;

	/// <summary>
	/// Each tab handler passes a fixed step from 0 to 5; that number picks both the tab sprite and
	/// the content panel.
	/// </summary>
	public void OnClickPackUP()
	{
		changeStep(0);
	}

	public void OnClickRegistration()
	{
		changeStep(1);
	}

	public void OnClickTrande()
	{
		changeStep(2);
	}

	public void OnClickEnhance()
	{
		changeStep(3);
	}

	public void OnClickUpWard()
	{
		changeStep(4);
	}

	public void OnClickDownWard()
	{
		changeStep(5);
	}

	/// <summary>
	/// Full rebuild of both lists from the avatar data, then the trade panel refreshes its own
	/// items.
	/// </summary>
	public void UpdateItem()
	{
		resetInvenItemLists();
		if (null != tradeContents)
		{
			tradeContents.UpdateTradeItem();
		}
	}

	/// <summary>
	/// When visible, only the one changed slot is applied, so a sorted list keeps its order. When
	/// hidden, both lists are rebuilt instead, and ActivateUI rebuilds them again on showing.
	/// </summary>
	public void UpdateInventory(int invenInfoSlotIndex, ITEM_FACTOR itemFactor)
	{
		if (base.gameObject.activeSelf)
		{
			updateInvenItemLists(invenInfoSlotIndex, itemFactor);
		}
		else
		{
			resetInvenItemLists();
		}
	}

	/// <summary>
	/// Returns null instead of throwing for any index outside 0 to Count - 1.
	/// </summary>
	public tempInvenItemFactor GetCurrInvenItemData(int index)
	{
		if (index < 0)
		{
			return null;
		}
		if (index >= invenItemList.Count)
		{
			return null;
		}
		return invenItemList[index];
	}

	public int GetCurrInvenItemCnt()
	{
		return invenItemList.Count;
	}

	public tempPotionItemData GetCurrPotionItemData(int index)
	{
		if (index < 0)
		{
			return null;
		}
		if (index >= potionItemList.Count)
		{
			return null;
		}
		return potionItemList[index];
	}

	public int GetCurrPotionItemCnt()
	{
		return potionItemList.Count;
	}

	/// <summary>
	/// Sorts in place with comparer while the loading sequence is shown. The sort type stays set
	/// until the tab changes, but later slot additions are appended unsorted at the end.
	/// </summary>
	public void ReSortItemListType(int type)
	{
		UIController.Instance.SetActiveServerLoadingSequence(isActive: true);
		itemSortType = type;
		invenItemList.Sort(comparer);
		UIController.Instance.SetActiveServerLoadingSequence(isActive: false);
	}

	/// <summary>
	/// Order matters: setData runs first, reset then creates and fills the lists and hides the
	/// object, and the trade panel is fetched before base.Initialize.
	/// </summary>
	public override void Initialize(int depth)
	{
		setData(UtilitySetting.E_SCENE_TYPE.PLAY, base.gameObject);
		reset();
		tradeContents = FindCurrentActiveUIContents(2).GetComponent<UIInven_Trade>();
		base.Initialize(depth);
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
	}

	/// <summary>
	/// Shows the window, rebuilds the lists, resets the trade panel, then selects tab 0. If tab 0
	/// was already the active step, changeStep returns early, so no sound plays and the earlier
	/// sort type is kept.
	/// </summary>
	public override void ActivateUI()
	{
		setactivate(isActivate: true);
		resetInvenItemLists();
		if (null != tradeContents)
		{
			tradeContents.Reset(0);
		}
		changeStep(0);
		base.ActivateUI();
	}

	public override void DeActivateUI()
	{
		setactivate(isActivate: false);
		base.DeActivateUI();
	}

	/// <summary>
	/// Each sort type moves items whose secondary type is in its category to the front. Type 1
	/// picks the category from the avatar's first tribe value: 1 uses 13-15, 2 uses 16-18, 3 uses
	/// 19-21. Type 2 uses 9, 10 and 12; type 3 uses 7 and 11; type 4 uses 6; type 5 uses 8; type 6
	/// uses 22. Two matching items compare as 0, as does every pair under an unknown type, so the
	/// order within a group is not fixed.
	/// </summary>
	private int comparer(tempInvenItemFactor a, tempInvenItemFactor b)
	{
		// Hold the secondary types of a and b; every case that reads them assigns them first.
		int num = -1;
		int num2 = -1;
		switch (itemSortType)
		{
		case 1:
			// Sort type 1 reads the first tribe value of the current avatar. Any tribe other than
			// 1, 2 or 3 returns 0, so the list is left in no particular order.
			switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
			{
			case 1:
				num = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
				num2 = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);
				// Example: if a has type 14 and b has type 16, the result is -1 and a goes first.
				// With the two swapped, the result is 1.
				if (num == 13 || num == 14 || num == 15)
				{
					if (num2 == 13 || num2 == 14 || num2 == 15)
					{
						return 0;
					}
					return -1;
				}
				if (num2 == 13 || num2 == 14 || num2 == 15)
				{
					return 1;
				}
				return 0;
			case 2:
				num = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
				num2 = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);
				if (num == 16 || num == 17 || num == 18)
				{
					if (num2 == 16 || num2 == 17 || num2 == 18)
					{
						return 0;
					}
					return -1;
				}
				if (num2 == 16 || num2 == 17 || num2 == 18)
				{
					return 1;
				}
				return 0;
			case 3:
				num = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
				num2 = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);
				if (num == 19 || num == 20 || num == 21)
				{
					if (num2 == 19 || num2 == 20 || num2 == 21)
					{
						return 0;
					}
					return -1;
				}
				if (num2 == 19 || num2 == 20 || num2 == 21)
				{
					return 1;
				}
				return 0;
			default:
				return 0;
			}
		case 2:
			num = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
			num2 = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);
			if (num == 9 || num == 10 || num == 12)
			{
				if (num2 == 9 || num2 == 10 || num2 == 12)
				{
					return 0;
				}
				return -1;
			}
			if (num2 == 9 || num2 == 10 || num2 == 12)
			{
				return 1;
			}
			return 0;
		case 3:
			num = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
			num2 = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);
			if (num == 7 || num == 11)
			{
				if (num2 == 7 || num2 == 11)
				{
					return 0;
				}
				return -1;
			}
			if (num2 == 7 || num2 == 11)
			{
				return 1;
			}
			return 0;
		case 4:
			num = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
			num2 = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);
			if (num == 6)
			{
				if (num2 == 6)
				{
					return 0;
				}
				return -1;
			}
			if (num2 == 6)
			{
				return 1;
			}
			return 0;
		case 5:
			num = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
			num2 = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);
			if (num == 8)
			{
				if (num2 == 8)
				{
					return 0;
				}
				return -1;
			}
			if (num2 == 8)
			{
				return 1;
			}
			return 0;
		case 6:
			num = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(a.invenItemFactor.mIndex);
			num2 = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(b.invenItemFactor.mIndex);
			if (num == 22)
			{
				if (num2 == 22)
				{
					return 0;
				}
				return -1;
			}
			if (num2 == 22)
			{
				return 1;
			}
			return 0;
		default:
			return 0;
		}
	}

	/// <summary>
	/// A click on the tab that is already active does nothing. In that case no sound plays and the
	/// sort type is kept. Moving to another tab resets the sort type to -1.
	/// </summary>
	private void changeStep(int nextStep)
	{
		if (currActiveStep != nextStep)
		{
			itemSortType = -1;
			currActiveStep = nextStep;
			doActive(currActiveStep);
		}
	}

	/// <summary>
	/// Turns on the tab sprite at the step and turns off all the others. It then plays UI sound 3
	/// and passes the step to ActiveUIObjContentsOnlyOne to switch the shown content.
	/// </summary>
	private void doActive(int activeStep)
	{
		// A step outside the sprite array's range leaves every tab sprite off.
		for (int i = 0; i < SelectMenuTabSpr.Length; i++)
		{
			if (i == activeStep)
			{
				setSelectMenuTabSpr(i, isActive: true);
			}
			else
			{
				setSelectMenuTabSpr(i, isActive: false);
			}
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		ActiveUIObjContentsOnlyOne(activeStep);
	}

	private void setSelectMenuTabSpr(int index, bool isActive)
	{
		if (SelectMenuTabSpr != null)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectMenuTabSpr[index].gameObject);
		}
	}

	/// <summary>
	/// A stack count of 0 means the slot was emptied, so its entry is removed. A slot that already
	/// has an entry gets the new factor. Any other slot is appended
	/// as a new entry. The potion list is rebuilt afterwards in every case.
	/// </summary>
	private void updateInvenItemLists(int invenItemInfoSlotIndex, ITEM_FACTOR itemFactor)
	{
		if (invenItemList != null)
		{
			// Only the first entry with this slot index is removed; if none matches, the list is
			// unchanged.
			if (itemFactor.mDuplication == 0)
			{
				for (int i = 0; i < invenItemList.Count; i++)
				{
					if (invenItemInfoSlotIndex == invenItemList[i].invenItemSlotIndex)
					{
						invenItemList.RemoveAt(i);
						break;
					}
				}
			}
			else if (invenItemList.Exists((tempInvenItemFactor x) => x.invenItemSlotIndex == invenItemInfoSlotIndex))
			{
				for (int j = 0; j < invenItemList.Count; j++)
				{
					if (invenItemInfoSlotIndex == invenItemList[j].invenItemSlotIndex)
					{
						invenItemList[j].invenItemFactor = itemFactor;
						break;
					}
				}
			}
			else
			{
				// A new slot is appended at the end, so after a sort it appears last whatever the
				// sort type.
				tempInvenItemFactor tempInvenItemFactor = new tempInvenItemFactor();
				tempInvenItemFactor.invenItemSlotIndex = invenItemInfoSlotIndex;
				tempInvenItemFactor.invenItemFactor = itemFactor;
				if (!invenItemList.Contains(tempInvenItemFactor))
				{
					invenItemList.Add(tempInvenItemFactor);
				}
			}
		}
		// The potion list is rebuilt from the avatar's inventory, not from itemFactor.
		resetInvenItemDatas();
	}

	/// <summary>
	/// Clears and refills the item list. A slot counts only if its index is below
	/// mInventoryInfoSize and its item index is above 0. Example: with an array of 60 and a size of
	/// 40, only slots 0 to 39 are read.
	/// </summary>
	private void resetInvenItemLists()
	{
		if (invenItemList != null)
		{
			invenItemList.Clear();
			for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
			{
				if (i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize && S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex > 0)
				{
					tempInvenItemFactor tempInvenItemFactor = new tempInvenItemFactor();
					tempInvenItemFactor.invenItemSlotIndex = i;
					tempInvenItemFactor.invenItemFactor = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i];
					if (!invenItemList.Contains(tempInvenItemFactor))
					{
						invenItemList.Add(tempInvenItemFactor);
					}
				}
			}
		}
		resetInvenItemDatas();
	}

	/// <summary>
	/// Uses the same slot filter as the item list, plus secondary type 2. Amount is copied from the
	/// slot's mDuplication.
	/// </summary>
	private void resetInvenItemDatas()
	{
		if (potionItemList != null)
		{
			potionItemList.Clear();
			for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
			{
				if (i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize && S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex > 0 && S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) == 2)
				{
					tempPotionItemData tempPotionItemData = new tempPotionItemData();
					tempPotionItemData.InvenItemSlotIndex = i;
					tempPotionItemData.InvenItemSlotItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
					tempPotionItemData.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;
					if (!potionItemList.Contains(tempPotionItemData))
					{
						potionItemList.Add(tempPotionItemData);
					}
				}
			}
		}
	}

	/// <summary>
	/// Creates the lists only if they are null. It then fills them with the same filters as
	/// resetInvenItemLists and resetInvenItemDatas, and finally hides the object.
	/// </summary>
	private void reset()
	{
		currActiveStep = -1;
		itemSortType = -1;
		if (invenItemList == null)
		{
			invenItemList = new List<tempInvenItemFactor>();
		}
		if (potionItemList == null)
		{
			potionItemList = new List<tempPotionItemData>();
		}
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			if (i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize && S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex > 0)
			{
				tempInvenItemFactor tempInvenItemFactor = new tempInvenItemFactor();
				tempInvenItemFactor.invenItemSlotIndex = i;
				tempInvenItemFactor.invenItemFactor = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i];
				if (!invenItemList.Contains(tempInvenItemFactor))
				{
					invenItemList.Add(tempInvenItemFactor);
				}
			}
		}
		for (int j = 0; j < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; j++)
		{
			if (j < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize && S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[j].mIndex > 0 && S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[j].mIndex) == 2)
			{
				tempPotionItemData tempPotionItemData = new tempPotionItemData();
				tempPotionItemData.InvenItemSlotIndex = j;
				tempPotionItemData.InvenItemSlotItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[j].mIndex;
				tempPotionItemData.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[j].mDuplication;
				if (!potionItemList.Contains(tempPotionItemData))
				{
					potionItemList.Add(tempPotionItemData);
				}
			}
		}
		// The window starts hidden; ActivateUI is what shows it.
		setactivate(isActivate: false);
	}
}
