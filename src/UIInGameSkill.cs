/*
 * Drives the in-game skill hotbar for the current avatar. InitializeSetData, and later Reset,
 * rebuild reservationSkillList from the avatar's hotkey slots. Only slots in the equipped weapon
 * type's block that do not hold base or vocation-normal skills are kept, and one entry then goes
 * to each SkillHotBtn. The same refresh sets the main weapon icon, shows or hides the lock
 * overlays for the high-class buff, buff and charging skills, and switches their background
 * effects off. Registering a skill only sends a request through S02_NETWORK_OBJECT, while
 * ACT_SKILL and SetActiveBuffBgSkillEffectSpr play effects on buttons already set up.
 */
using UnityEngine;

public class UIInGameSkill : MonoBehaviour
{
	public UISkillHotBtn[] SkillHotBtn;
	public UISprite       mainWeaponIconSpr;
	/// <summary>
	/// Last loop value handed to a button by reset; InitializeSetData sets it to -1 just before
	/// reset fills it in.
	/// </summary>
	private int           currPageLastSkillIndex;
	/// <summary>
	/// Skill index per hot button, in the same order and length as SkillHotBtn; entries left at 0
	/// by the clear hold no skill for the current weapon.
	/// </summary>
	private int[]         reservationSkillList;
	public  UIWeaponSkillList WeaponSkillLists;

	public UISprite Sp_HighclassBuffSkill;
	public GameObject Obj_HighclassBuffLock;
	public GameObject Obj_ChargingSkillLock;
	public GameObject Obj_BuffSkillLock;

	/// <summary>
	/// Background effects indexed by EBuffEffector values such as HIGHCLASS, BUFF and CHARGING; the
	/// helpers below tolerate a null array, a short array or null entries.
	/// </summary>
	public UIBuffSkillEffector[] sprBuffBgEffect;
	public void InitializeSetData()
	{
		currPageLastSkillIndex = -1;
		// Allocated only once and sized to SkillHotBtn, so later calls keep the same array; it
		// must exist before setReserveSkillData, whose Array.Clear needs a non-null array.
		if (null == reservationSkillList)
		{
			reservationSkillList = new int[SkillHotBtn.Length];
		}
		if (null != WeaponSkillLists)
		{
			WeaponSkillLists.Initialize();
		}
		setReserveSkillData();
		setMainWeapnIconSpr();

		// Reserve data has to be built first because reset reads reservationSkillList for every
		// button.
		reset(0);

		Reset_HighclassBuffSkill();
		Reset_BuffSkill();
		Reset_ChargingSkill();

	}
	public void OnSkillChange(int dir)
	{

	}
	/// <summary>
	/// The caller's slot index is 0-based and the value sent with T_SET_SKILL_HOTKEY is one higher,
	/// so slot 0 goes out as 1. A skill that fails IsPossibleToReservationHotSKill shows message
	/// 410 in red and nothing is sent.
	/// </summary>
	public void SetRetistrationSkill(int tryChangeSkillSlotIndex, int tryChangeSkillIndex)
	{
		if (UtilitySetting.IsPossibleToReservationHotSKill(tryChangeSkillIndex) == false)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(410), Color.red);
			return;
		}
		int iHotSkillSlotIndex = tryChangeSkillSlotIndex + 1;
		setRegistrationSkill(iHotSkillSlotIndex, tryChangeSkillIndex);
	}
	/// <summary>
	/// Repeats the refresh of InitializeSetData without allocating reservationSkillList, so
	/// InitializeSetData must have run once before; the weapon skill list gets Reset rather than
	/// Initialize.
	/// </summary>
	public void Reset()
	{
		setReserveSkillData();
		setMainWeapnIconSpr();
		Reset_HighclassBuffSkill();
		Reset_BuffSkill();
		Reset_ChargingSkill();
		reset(0);
		if (null != WeaponSkillLists)
		{
			WeaponSkillLists.Reset();
		}
	}
	/// <summary>
	/// Only one weapon skill list can be open: if it is already active, message 374 is shown and it
	/// is left alone, otherwise it is reset and opened for the given slot.
	/// </summary>
	public void SetActiveWeaponSkillLists(int tryChangeSkillSlotIndex)
	{
		if (null != WeaponSkillLists)
		{
			if (WeaponSkillLists.IsActiveState())
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(374), Color.red);
			}
			else
			{
				WeaponSkillLists.Reset();
				WeaponSkillLists.SetActivate(tryChangeSkillSlotIndex, true);
			}
		}
	}
	public void ACT_SKILL(int currActSkillIndex)
	{
		if (null == SkillHotBtn)
		{
			return;
		}
		if (null == reservationSkillList)
		{
			return;
		}
		// Picks the first button whose reserved skill matches and whose actCurrSkillSlotIndex is
		// not -1; with no match nothing plays. The loop reads reservationSkillList by button
		// index, relying on both arrays having the same length.
		int actSkillBtnIndex = -1;
		for (int i = 0; i < SkillHotBtn.Length; i++)
		{
			if (reservationSkillList[i] == currActSkillIndex && SkillHotBtn[i].actCurrSkillSlotIndex != -1)
			{
				actSkillBtnIndex = i;
				break;
			}
		}
		if (actSkillBtnIndex < 0)
		{
			return;
		}
		if (actSkillBtnIndex >= SkillHotBtn.Length)
		{
			return;
		}
		if (null != SkillHotBtn[actSkillBtnIndex])
		{
			SkillHotBtn[actSkillBtnIndex].SetActiveSkillActEffect();
		}
	}
	/// <summary>
	/// Turns the effect at index on with Initialze(true); a null array, an index outside the array
	/// or a null entry returns without doing anything.
	/// </summary>
	public void SetActiveBuffBgSkillEffectSpr(int index)
	{
		if (null == sprBuffBgEffect)
		{
			return;
		}
		if (index < 0)
		{
			return;
		}
		if (index >= sprBuffBgEffect.Length)
		{
			return;
		}
		if (null == sprBuffBgEffect[index])
		{
			return;
		}
		sprBuffBgEffect[index].Initialze(true);
	}
	#region private function
	/// <summary>
	/// Looks up the type of the item in equip slot 5 of the current avatar and maps it to a weapon
	/// sprite name; any type not listed falls back to the JUNGPA_GUM sprite.
	/// </summary>
	private void setMainWeapnIconSpr()
	{
		if (null != mainWeaponIconSpr)
		{
			switch (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[5].mIndex))
			{
				case (int)S01_GLOBAL_OBJECT.EQUIP_TYPE.EQUIP_WEAPON_JUNGPA_GUM:
					mainWeaponIconSpr.spriteName = "UI_ICON_WEAPON_JUNGPA_GUM";
					break;
				case (int)S01_GLOBAL_OBJECT.EQUIP_TYPE.EQUIP_WEAPON_JUNGPA_DO:
					mainWeaponIconSpr.spriteName = "UI_ICON_WEAPON_JUNGPA_DO";
					break;

				case (int)S01_GLOBAL_OBJECT.EQUIP_TYPE.EQUIP_WEAPON_JUNGPA_KWON:
					mainWeaponIconSpr.spriteName = "UI_ICON_WEAPON_JUNGPA_KWON";
					break;
				
				case (int)S01_GLOBAL_OBJECT.EQUIP_TYPE.EQUIP_WEAPON_SAPA_TAEDO:
					mainWeaponIconSpr.spriteName = "UI_ICON_WEAPON_SAPA_TAEDO";
					break;
				
				case (int)S01_GLOBAL_OBJECT.EQUIP_TYPE.EQUIP_WEAPON_SAPA_SSANGKEUK:
					mainWeaponIconSpr.spriteName = "UI_ICON_WEAPON_SAPA_SSANGKEUK";
					break;

				case (int)S01_GLOBAL_OBJECT.EQUIP_TYPE.EQUIP_WEAPON_SAPA_BEEPA:
					mainWeaponIconSpr.spriteName = "UI_ICON_WEAPON_SAPA_BEEPA";
					break;
				
				case (int)S01_GLOBAL_OBJECT.EQUIP_TYPE.EQUIP_WEAPON_MAGYO_BAKDO:
					mainWeaponIconSpr.spriteName = "UI_ICON_WEAPON_MAGYO_BAKDO";
					break;

				case (int)S01_GLOBAL_OBJECT.EQUIP_TYPE.EQUIP_WEAPON_MAGYO_JANGCHANG:
					mainWeaponIconSpr.spriteName = "UI_ICON_WEAPON_MAGYO_JANGCHANG";
					break;
				
				case (int)S01_GLOBAL_OBJECT.EQUIP_TYPE.EQUIP_WEAPON_MAGYO_GUMKANGJU:
					mainWeaponIconSpr.spriteName = "UI_ICON_WEAPON_MAGYO_GUMKANGJU";
					break;
				
				default:
					mainWeaponIconSpr.spriteName = "UI_ICON_WEAPON_JUNGPA_GUM";
					break;
			}
		}
	}
	private void setRegistrationSkill(int tryChangeSkillSlotIndex, int tryChangeSkillIndex)
	{
		S02_NETWORK_OBJECT.Instance.T_SET_SKILL_HOTKEY(tryChangeSkillSlotIndex, tryChangeSkillIndex);
	}
	/// <summary>
	/// Returns false when the skill in the given slot is one of the three normal skills of the
	/// avatar's vocation, taken from mTribe[0], or one of the three ESkillBaseIndex skills, so
	/// those never reach the hotbar. result starts true and only these matches clear it; a vocation
	/// not listed still gets the base-skill checks.
	/// </summary>
	private bool checkCurrSkillReservePossible(int hotSkillSlotIndex)
	{
		bool result = true;
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] <= 0)
		{
			result = true;
		}
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == (int)SkillData.EVocation.SURUN_MAN)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillAvatarNormalIndex.INDEX_1 ||
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillAvatarNormalIndex.INDEX_2 ||
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillAvatarNormalIndex.INDEX_3)
			{
				result = false;
			}
		}
		else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == (int)SkillData.EVocation.GOONG_SUL_SA)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillMageNormalIndex.INDEX_1 ||
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillMageNormalIndex.INDEX_2 ||
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillMageNormalIndex.INDEX_3)
			{
				result = false;
			}
		}
		else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == (int)SkillData.EVocation.AHYUP_BEOB_SA)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillThiefNormalIndex.INDEX_1 ||
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillThiefNormalIndex.INDEX_2 ||
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillThiefNormalIndex.INDEX_3)
			{
				result = false;
			}
		}
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillBaseIndex.INDEX_1)
		{
			result = false;
		}
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillBaseIndex.INDEX_2)
		{
			result = false;
		}
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[hotSkillSlotIndex] == (int)SkillData.ESkillBaseIndex.INDEX_3)
		{
			result = false;
		}
		return result;
	}
	private void setReserveSkillData()
	{
		// Clearing first removes skills copied for the previously equipped weapon.
		System.Array.Clear(reservationSkillList, 0, reservationSkillList.Length);
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo.Length; i++)
		{
			if (checkCurrSkillReservePossible(i) == false)
			{
				continue;
			}
			// Hotkey slots form consecutive blocks of MAX_EQUIP_WEAPON_KIND per weapon type: sword
			// from EQUIP_WEAPON_GUM up to MAX, axe from MAX up to 2*MAX, bow from 2*MAX up to
			// 3*MAX. Only the equipped weapon's block is copied, shifted to start at 0, so with a
			// MAX of 4 axe slot 5 lands in entry 1; any other weapon value leaves every entry 0.
			switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
			{
				case (int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_TYPE.EQUIP_WEAPON_TYPE_SWORD:
					if ((int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.EQUIP_WEAPON_GUM <= i && i < (int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND)
					{
						reservationSkillList[i] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i];
					}
					break;
				case (int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_TYPE.EQUIP_WEAPON_TYPE_AXE:
					if ((int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND <= i && i < ((int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND + (int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND))
					{
						reservationSkillList[i - (int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i];
					}
					break;
				case (int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_TYPE.EQUIP_WEAPON_TYPE_BOW:
					if (((int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND + (int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND) <= i && i < ((int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND + (int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND + (int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND))
					{
						reservationSkillList[i - ((int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND + (int)S01_GLOBAL_OBJECT.EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND)] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[i];
					}
					break;
			}
		}
	}
	/// <summary>
	/// Visits Length consecutive values from startindex, wrapping the button index with % but
	/// reading reservationSkillList at the unwrapped value. Every call here passes 0, so button k
	/// gets entry k and currPageLastSkillIndex ends at Length - 1, which is 5 for six buttons.
	/// </summary>
	private void reset(int startindex)
	{
		for (int i = startindex; i < SkillHotBtn.Length + startindex; i++)
		{
			SkillHotBtn[i % SkillHotBtn.Length].Initialize(i, reservationSkillList[i]);
			currPageLastSkillIndex = i;
		}
	}

	void Reset_HighclassBuffSkill()
	{
		bool isContain = false;
		// mSkillInfo is two-dimensional; Length / 2 gives its row count when each row has two
		// columns, and column 0 holds the skill index. The lock stays visible unless either DOPING
		// skill is found.
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2; i++)
		{
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] == (int)SkillData.ESkillIndex.DOPING_BERSERK || 
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] == (int)SkillData.ESkillIndex.DOPING_SHADE_DASH)
			{
				isContain = true;
				break;
			}
		}
		Obj_HighclassBuffLock.SetActive(!isContain);
		resetSprBuffBgEffect((int)EBuffEffector.HIGHCLASS, false);
	}

	void Reset_ChargingSkill()
	{
		// The charging lock hides once the vocation's damage skill is in the avatar's skill info.
		int damageSkillIndex = S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
		bool isContain		 = UtilitySetting.IsContainNetSkillInfo(damageSkillIndex);
		Obj_ChargingSkillLock.SetActive(!isContain);
		resetSprBuffBgEffect((int)EBuffEffector.CHARGING, false);
	}

	void Reset_BuffSkill()
	{
		int bufCommonSkillIndex = S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
		int bufWeaponSkillIndex  = S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mWeapon);
		// Either the weapon-specific buff for this vocation and weapon or the vocation's common
		// buff is enough to hide the buff lock.
		bool isContain	 = UtilitySetting.IsContainNetSkillInfo(bufWeaponSkillIndex) || UtilitySetting.IsContainNetSkillInfo(bufCommonSkillIndex);
		Obj_BuffSkillLock.SetActive(!isContain);
		resetSprBuffBgEffect((int)EBuffEffector.BUFF, false);
	}

	/// <summary>
	/// Uses the same guards as SetActiveBuffBgSkillEffectSpr and switches the effect off through
	/// Initialze(false).
	/// </summary>
	void resetSprBuffBgEffect(int index, bool isActive)
	{
		if (null == sprBuffBgEffect)
		{
			return;
		}
		if (index < 0)
		{
			return;
		}
		if (index >= sprBuffBgEffect.Length)
		{
			return;
		}
		if (null == sprBuffBgEffect[index])
		{
			return;
		}
		sprBuffBgEffect[index].Initialze(false);
	}

	#endregion
}
