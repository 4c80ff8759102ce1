/*
 * Popup that lists the current avatar's skills that can be placed in a skill hotkey slot. It feeds
 * the scroll view a count and answers position lookups through GetSkillDataIndex. SetActivate
 * records the slot being changed and finds the skill already in it for the current weapon. It then
 * rebuilds the list without that skill and shows or hides the popup. A choice is sent to
 * UIInGame's skill buttons with the recorded slot. Initialize must run first, because it creates
 * the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWeaponSkillList : MonoBehaviour
{
	public UIWeaponScrollView ScrollView;

	private List<int> weaponSkillList;

	/// <summary>
	/// Hotkey slot being edited, or -1 when none; OnSelectCurrWeaponSkill passes it on.
	/// </summary>
	private int currTryChangeSkillSlotIndex;

	public void Initialize()
	{
		initialize();
	}

	public void SetActivate(int tryChangeSkillSlotIndex, bool isActive)
	{
		currTryChangeSkillSlotIndex = tryChangeSkillSlotIndex;
		int selectedSkillIndex = -1;
		// The hotkey array holds four slots per weapon, offset 0, 4 and 8 for weapons 1, 2 and 3.
		// Example: slot 2 with weapon 3 reads entry 10. Any other weapon leaves -1, which matches
		// no listed skill, so none is excluded.
		switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
		{
		case 1:
			selectedSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[currTryChangeSkillSlotIndex];
			break;
		case 2:
			selectedSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[currTryChangeSkillSlotIndex + 4];
			break;
		case 3:
			selectedSkillIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[currTryChangeSkillSlotIndex + 8];
			break;
		}
		resetWeaponSkillScrollView(selectedSkillIndex);
		setActivate(isActive);
	}

	/// <summary>
	/// Maps a scroll position to a skill id, or -1 when the position is out of range.
	/// </summary>
	public int GetSkillDataIndex(int itemIndex)
	{
		if (itemIndex < 0)
		{
			return -1;
		}
		if (itemIndex >= weaponSkillList.Count)
		{
			return -1;
		}
		return weaponSkillList[itemIndex];
	}

	public void OnSelectCurrWeaponSkill(int currSkillIndex)
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		if (UIInGame.Instance != null)
		{
			UIInGame.Instance.UISkillBtns.SetRetistrationSkill(currTryChangeSkillSlotIndex, currSkillIndex);
		}
	}

	public void OnClickExitBtn()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Clears the edited slot before hiding, so nothing stays pending.
		currTryChangeSkillSlotIndex = -1;
		setActivate(false);
	}

	public bool IsActiveState()
	{
		return base.gameObject.activeSelf;
	}

	public void Reset()
	{
		reset();
	}

	private void initialize()
	{
		weaponSkillList = new List<int>();
		reset();
	}

	private void setActivate(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, base.gameObject);
	}

	private void resetWeaponSkillScrollView(int selectedSkillIndex)
	{
		if (weaponSkillList != null)
		{
			weaponSkillList.Clear();
		}
		// Length / 2 is the row count when the skill array has two columns; column 0 holds the
		// skill id.
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2; i++)
		{
			// Keeps an id only if it is above 0 and its type-1 value is 2. Its tribe value must be
			// 1 or equal FindCurrCharacterSkillTribeCondition(1, i). It must also not be the skill
			// already in the slot, and not already listed.
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] > 0 && S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) == 2 && (S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) == 1 || UtilitySetting.FindCurrCharacterSkillTribeCondition(1, i) == S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])) && selectedSkillIndex != S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] && !weaponSkillList.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))
			{
				weaponSkillList.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]);
			}
		}
		// The scroll view is cleared before it is re-initialized with the new count.
		if (null != ScrollView)
		{
			ScrollView.Clear();
			ScrollView.Initialize(weaponSkillList.Count);
		}
	}

	/// <summary>
	/// Uses the same filter as the rebuild, without excluding a selected skill. It initializes the
	/// scroll view without clearing it first, then hides the popup.
	/// </summary>
	private void reset()
	{
		currTryChangeSkillSlotIndex = -1;
		if (weaponSkillList != null)
		{
			weaponSkillList.Clear();
		}
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] > 0 && S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) == 2 && (S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) == 1 || UtilitySetting.FindCurrCharacterSkillTribeCondition(1, i) == S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])) && !weaponSkillList.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))
			{
				weaponSkillList.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]);
			}
		}
		if (null != ScrollView)
		{
			ScrollView.Initialize(weaponSkillList.Count);
		}
		setActivate(false);
	}
}
