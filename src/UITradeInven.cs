/*
 * Lists the current avatar's tradable inventory slots and tracks which item the player has
 * selected for a trade. The list includes only slots below mInventoryInfoSize that hold an item
 * (mIndex > 0) and are not locked by S03_DATA_OBJECT. Register clicks open a confirmation popup.
 * Its callbacks find the active "UITrade" UI object and hand it the selection, then clear the
 * selection and the popup. A selection value of -1 means nothing is selected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITradeInven : MonoBehaviour
{
	public int CurrSelectItemIndex { get; private set; }

	public int CurrSelectItemInventorySlotIndex { get; private set; }

	public List<tempInvenItemFactor> invenItemList;

	public GameObject[] BtnObjs;

	public void Initialize()
	{
		initialize();
	}

	public void Reset()
	{
		// Rebuilds the list from the current inventory first, then clears the selection.
		reLoadInvenItem();
		reset();
	}

	public void SetActivate(bool isActive)
	{
		setActiveBtnObjs(isActive);
		setActivate(isActive);
	}

	public void SetCurrSelectItem(int selectItemIndex, int selectItemInventorySlotIndex)
	{
		CurrSelectItemIndex = selectItemIndex;
		CurrSelectItemInventorySlotIndex = selectItemInventorySlotIndex;
	}

	public void OnClickRegister()
	{
		// A negative index means nothing is selected, so the player sees a red message and no
		// popup opens.
		if (CurrSelectItemIndex < 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 선택된 아이템이 없습니다.", Color.red);
		}
		else
		{
			UIController.Instance.SetActiveQAPopup(0, string.Empty, onRegisterItemConfirmCallback, onRegisterItemCancelCallback);
		}
	}

	public void OnClickSilverRegister()
	{
		UIController.Instance.SetActiveQAPopup(0, string.Empty, onRegisterSilverItemConfirmCallback, onRegisterSilverItemCancelCallback);
	}

	public int GetCurrInvenItemCnt()
	{
		if (invenItemList == null)
		{
			return 0;
		}
		return invenItemList.Count;
	}

	public tempInvenItemFactor GetItemData(int index)
	{
		// Out-of-range indexes return null instead of throwing. A null invenItemList still throws
		// here, unlike in GetCurrInvenItemCnt.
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

	public void SetLockTradeInven(bool isActive)
	{
		// Inverted on purpose: locking the trade inventory hides its buttons.
		setActiveBtnObjs(!isActive);
	}

	private void initialize()
	{
		if (invenItemList == null)
		{
			invenItemList = new List<tempInvenItemFactor>();
		}
		addListInvenItem();
		reset();
		// The panel starts hidden, with an empty selection.
		setActivate(false);
	}

	private void setActiveBtnObjs(bool isActive)
	{
		if (BtnObjs == null)
		{
			return;
		}
		// Assumes BtnObjs has at least two elements; only the first two are toggled.
		if (null != BtnObjs[0].gameObject)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, BtnObjs[0]);
		}
		if (null != BtnObjs[1].gameObject)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, BtnObjs[1]);
		}
	}

	private void reLoadInvenItem()
	{
		if (invenItemList != null)
		{
			invenItemList.Clear();
		}
		addListInvenItem();
	}

	private void addListInvenItem()
	{
		// The loop runs over the whole array but skips every index at or beyond
		// mInventoryInfoSize, so only the avatar's usable slots are listed.
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
			{
				continue;
			}
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
			{
				continue;
			}
			tempInvenItemFactor tempInvenItemFactor2 = new tempInvenItemFactor();
			tempInvenItemFactor2.invenItemSlotIndex = i;
			tempInvenItemFactor2.invenItemFactor = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i];
			// Any non-zero lock result excludes the item from trading.
			if (S03_DATA_OBJECT.Instance.GET_ITEM_CHECK_LOCK(tempInvenItemFactor2.invenItemFactor.mIndex) != 0)
			{
				continue;
			}
			if (!invenItemList.Contains(tempInvenItemFactor2))
			{
				invenItemList.Add(tempInvenItemFactor2);
			}
		}
	}

	private void onRegisterItemConfirmCallback()
	{
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade");
		if (null != uIObj)
		{
			UITrade component = uIObj.CurrSceneUIObj.GetComponent<UITrade>();
			if (null != component)
			{
				// Registers the selected item with an amount of 1. The selection is cleared right
				// after, so UITrade must use the values passed here.
				component.SetRegisterItem(CurrSelectItemIndex, CurrSelectItemInventorySlotIndex, 1);
			}
		}
		reset();
		if (null != UIController.Instance)
		{
			UIController.Instance.ClearPopup();
		}
	}

	private void onRegisterItemCancelCallback()
	{
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade");
		if (null != uIObj)
		{
			UITrade component = uIObj.CurrSceneUIObj.GetComponent<UITrade>();
			if (null != component)
			{
				component.Reset();
			}
		}
		reset();
		if (null != UIController.Instance)
		{
			UIController.Instance.ClearPopup();
		}
	}

	private void onRegisterSilverItemConfirmCallback()
	{
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade");
		if (null != uIObj)
		{
			UITrade component = uIObj.CurrSceneUIObj.GetComponent<UITrade>();
			if (null != component)
			{
				// The silver path sends no item and only opens the calculator on UITrade.
				component.SetActiveCalculater();
			}
		}
		reset();
		if (null != UIController.Instance)
		{
			UIController.Instance.ClearPopup();
		}
	}

	private void onRegisterSilverItemCancelCallback()
	{
		reset();
		if (null != UIController.Instance)
		{
			UIController.Instance.ClearPopup();
		}
	}

	private void setActivate(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, base.gameObject);
	}

	private void reset()
	{
		CurrSelectItemIndex = -1;
		CurrSelectItemInventorySlotIndex = -1;
	}
}
