/*
 * Shows the HP and MP potion hot buttons for the current avatar. initialize reads the item hotkey
 * slots, with button 0 feeding the HP fields and every later button the MP fields. It stores each
 * item index with a starting count from GetMAXAmountPotionItem and fills the buttons, and Reset
 * then counts down one use at a time. Use passes the live inventory count to a button, and the
 * handler registered in OnEnable reloads a slot when a secondary weapon change finishes.
 */
using UnityEngine;

public class UIInGameUseItem : MonoBehaviour
{
    public UIItemHotBtn[] ItemHotkeyBtns;
    public UISecondaryWeaponSet uiSecondaryWeaponSet;
    private int currHpAmount;
    private int currHpIndex;
    private int currMpAmount;
    private int currMpIndex;
	public void InitializeSetData()
	{
		initialize();
		for (int i = 0; i < ItemHotkeyBtns.Length; i++)
		{
			ItemHotkeyBtns[i].Init();
		}
	}
	/// <summary>
	/// slotIndex is 1-based, so slot 1 reads mItemHotkeyInfo[0] and button 0. The first inventory
	/// entry within mInventoryInfoSize holding that item gives its mDuplication; with no match the
	/// button receives -1.
	/// </summary>
	public void Use(int slotIndex)
	{
		int iAmount = -1;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
			{
				continue;
			}
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[slotIndex - 1] == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex)
			{
				iAmount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;
				break;
			}
		}
		if (null != ItemHotkeyBtns[slotIndex - 1])
		{
			ItemHotkeyBtns[slotIndex - 1].UseItem(iAmount);
		}
	}
	public void SetEnable(bool isEnable)
	{
		for (int i = 0; i < ItemHotkeyBtns.Length; i++)
		{
			ItemHotkeyBtns[i].SetEnable(isEnable);
		}
	}
	public void Decrease_PotionAmount()
	{

	}
	public void Reset(int sortIndex)
	{
		reset(sortIndex);
	}

	#region private function
	/// <summary>
	/// sort is 1-based like Use: the HP value drives button sort - 1 with the HP count, and every
	/// other value is treated as MP. Each call takes one off the stored count before passing it on,
	/// so a stored 10 is shown as 9.
	/// </summary>
	private void reset(int sort)
	{
		if (sort == (int)SkillData.EPotionIndex.HP)
		{
			currHpAmount = currHpAmount - 1;
			ItemHotkeyBtns[sort - 1].Reset(currHpAmount, currHpIndex);
		}
		else
		{
			currMpAmount = currMpAmount - 1;
			ItemHotkeyBtns[sort - 1].Reset(currMpAmount, currMpIndex);
		}
	}
	private void initialize()
	{
		G_AVATAR_INFO mG_AVATAR_INFO = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX];
		for (int i = 0; i < ItemHotkeyBtns.Length; i++)
		{
			if (i == 0)
			{
				currHpIndex = mG_AVATAR_INFO.mItemHotkeyInfo[i];
				currHpAmount = UtilitySetting.GetMAXAmountPotionItem(mG_AVATAR_INFO.mItemHotkeyInfo[i]);
			}
			else
			{
				currMpIndex = mG_AVATAR_INFO.mItemHotkeyInfo[i];
				currMpAmount = UtilitySetting.GetMAXAmountPotionItem(mG_AVATAR_INFO.mItemHotkeyInfo[i]);
			}
			// A hotkey value of 0 or less sets the button up as empty.
			if (mG_AVATAR_INFO.mItemHotkeyInfo[i] <= 0)
			{
				ItemHotkeyBtns[i].SetHotKeyItem(false, mG_AVATAR_INFO.mItemHotkeyInfo[i], UtilitySetting.GetMAXAmountPotionItem(mG_AVATAR_INFO.mItemHotkeyInfo[i]));
			}
			else
			{
				ItemHotkeyBtns[i].SetHotKeyItem(true, mG_AVATAR_INFO.mItemHotkeyInfo[i], UtilitySetting.GetMAXAmountPotionItem(mG_AVATAR_INFO.mItemHotkeyInfo[i]));
			}
		}
		if (null != uiSecondaryWeaponSet)
		{
			uiSecondaryWeaponSet.Initialize();
		}
	}
	#endregion

	#region server function
	/// <summary>
	/// Registered in OnEnable for UI_SECONDARYWEAPON_CHANGE_END. The stored index and count for the
	/// given type are reloaded from hotkey data, but the button is redrawn only when
	/// potionItemIndex equals the reloaded item.
	/// </summary>
	private void Server_R_UpdatePotionData(int potionType, int potionItemIndex)
	{
		G_AVATAR_INFO mG_AVATAR_INFO = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX];
		if (potionType == (int)SkillData.EPotionType.HP)
		{
			currHpIndex = mG_AVATAR_INFO.mItemHotkeyInfo[(int)SkillData.EPotionInex.HP_RECOVERY];
			currHpAmount = UtilitySetting.GetMAXAmountPotionItem(mG_AVATAR_INFO.mItemHotkeyInfo[(int)SkillData.EPotionInex.HP_RECOVERY]);
			if (potionItemIndex == currHpIndex)
			{
				if (mG_AVATAR_INFO.mItemHotkeyInfo[(int)SkillData.EPotionInex.HP_RECOVERY] <= 0)
				{

					ItemHotkeyBtns[(int)SkillData.EPotionInex.HP_RECOVERY].SetHotKeyItem(false, currHpIndex, currHpAmount);
				}
				else
				{
					ItemHotkeyBtns[(int)SkillData.EPotionInex.HP_RECOVERY].SetHotKeyItem(true, currHpIndex, currHpAmount);
				}
			}
		}
		if (potionType == (int)SkillData.EPotionType.MP)
		{
			currMpIndex = mG_AVATAR_INFO.mItemHotkeyInfo[(int)SkillData.EPotionInex.MP_RECOVERY];
			currMpAmount = UtilitySetting.GetMAXAmountPotionItem(mG_AVATAR_INFO.mItemHotkeyInfo[(int)SkillData.EPotionInex.MP_RECOVERY]);
			if (potionItemIndex == currMpIndex)
			{
				if (mG_AVATAR_INFO.mItemHotkeyInfo[(int)SkillData.EPotionInex.MP_RECOVERY] <= 0)
				{

					ItemHotkeyBtns[(int)SkillData.EPotionInex.MP_RECOVERY].SetHotKeyItem(false, currMpIndex, currMpAmount);
				}
				else
				{
					ItemHotkeyBtns[(int)SkillData.EPotionInex.MP_RECOVERY].SetHotKeyItem(true, currMpIndex, currMpAmount);
				}
			}
		}
	}	
	#endregion
	void OnEnable()
	{
		// Each button's potion option panel starts hidden whenever this object is enabled.
		for(int i=0; i<ItemHotkeyBtns.Length; i++)
		{
			ItemHotkeyBtns[i].PotionOption.gameObject.SetActive(false);
		}
		// Paired with RemoveListener in OnDisable so a disabled object receives no updates.
		BroadCastMessenger<int, int>.AddListener(BroadMsg.UI_SECONDARYWEAPON_CHANGE_END, Server_R_UpdatePotionData);
	}
	void OnDisable()
	{
		BroadCastMessenger<int, int>.RemoveListener(BroadMsg.UI_SECONDARYWEAPON_CHANGE_END, Server_R_UpdatePotionData);
	}
}
