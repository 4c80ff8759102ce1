/*
 * Runs a character stat panel where the player spends unallocated stat points across four base
 * stats before committing them. Clicks change a working avatar record and four per-stat pending
 * counters. After each change, the derived combat values of the working record are compared with
 * the stored avatar entry in S01_GLOBAL_OBJECT, and the differences appear as preview labels, with
 * active skill buffs then drawn over the value labels. Saving sends only the per-stat deltas to
 * S02_NETWORK_OBJECT and disables the save button collider until the panel is refreshed. reset()
 * is the shared path that reloads the working record from the stored entry and redraws the labels,
 * so setup, discarding and refreshing all end up in it.
 */
using UnityEngine;

/// <summary>
/// Content page derived from UIObjContents. InitializeContents and Reset do their own work first
/// and call the base hook last. Most labels are null-checked inside their setter, so an unassigned
/// label is skipped. The labels, sprites and objects that are written directly (guild point, PvP,
/// potion, pending-count labels, minus buttons, plus icons, Symbol, TribeBG, ResetButton) are not
/// checked this way and must be assigned.
/// </summary>
public class UIStat : UIObjContents
{
	[SerializeField]
	public UILabel LBStatDivisionText;

	[SerializeField]
	public UILabel LBVitalityText;

	[SerializeField]
	public UILabel LBManaText;

	[SerializeField]
	public UILabel LBStreghText;

	[SerializeField]
	public UILabel LBDexText;

	[SerializeField]
	public UILabel LBStatPointText;

	[SerializeField]
	public UILabel LBStatSaveText;

	[SerializeField]
	public UILabel LBVitality;

	[SerializeField]
	public UILabel LBMana;

	[SerializeField]
	public UILabel LBStregh;

	[SerializeField]
	public UILabel LBDex;

	/// <summary>
	/// Shows the current step size from upStatPointArray as " +N". Up clicks spend that many points
	/// per click.
	/// </summary>
	[SerializeField]
	public UILabel LBStatAddPoint;

	/// <summary>
	/// Shows currStatPoint, the points still unspent in the working session, rather than the stored
	/// total.
	/// </summary>
	[SerializeField]
	public UILabel LBStatPoint;

	/// <summary>
	/// Pending-count labels, one per base stat. Each is visible only while its tempUp_ counter is
	/// above zero, and SetTemp*Btn writes its text.
	/// </summary>
	[SerializeField]
	public UILabel LBTempVitality;

	[SerializeField]
	public UILabel LBTempMana;

	[SerializeField]
	public UILabel LBTempStregh;

	[SerializeField]
	public UILabel LBTempDex;

	/// <summary>
	/// For each stat, either the minus button or the plus icon is visible, never both. The matching
	/// SetTemp*Btn method swaps them based on that stat's pending counter.
	/// </summary>
	[SerializeField]
	public GameObject Btn_Minus_Vitality;

	[SerializeField]
	public GameObject Btn_Minus_Mana;

	[SerializeField]
	public GameObject Btn_Minus_Stregh;

	[SerializeField]
	public GameObject Btn_Minus_Dex;

	[SerializeField]
	public GameObject Icon_Plus_Vitality;

	[SerializeField]
	public GameObject Icon_Plus_Mana;

	[SerializeField]
	public GameObject Icon_Plus_Stregh;

	[SerializeField]
	public GameObject Icon_Plus_Dex;

	[SerializeField]
	public UILabel LBTribeText;

	[SerializeField]
	public UILabel LBGuildText;

	[SerializeField]
	public UILabel LBTitleText;

	[SerializeField]
	public UISprite TribeBG;

	[SerializeField]
	public UISprite Symbol;

	[SerializeField]
	public UILabel LBLevel;

	[SerializeField]
	public UILabel LBCharNickName;

	[SerializeField]
	public UILabel LBTribeName;

	[SerializeField]
	public UILabel LBGuildName;

	[SerializeField]
	public UILabel LBTitle;

	[SerializeField]
	public UILabel LBStaminaText;

	[SerializeField]
	public UILabel LBEffortText;

	[SerializeField]
	public UILabel LBAttackText;

	[SerializeField]
	public UILabel LBDefenceText;

	[SerializeField]
	public UILabel LBAttackSuccessText;

	[SerializeField]
	public UILabel LBAttackDodgeText;

	[SerializeField]
	public UILabel LBElementAtkPowerText;

	[SerializeField]
	public UILabel LBElementDefenceText;

	[SerializeField]
	public UILabel LBCriticalText;

	[SerializeField]
	public UILabel LBCowText;

	[SerializeField]
	public UILabel LBStaminaValue;

	[SerializeField]
	public UILabel LBEffortValue;

	[SerializeField]
	public UILabel LBAttackValue;

	[SerializeField]
	public UILabel LBDefenceValue;

	[SerializeField]
	public UILabel LBAttackSuccessValue;

	[SerializeField]
	public UILabel LBAttackDodgeValue;

	[SerializeField]
	public UILabel LBElementAtkPowerValue;

	[SerializeField]
	public UILabel LBElementDefenceValue;

	[SerializeField]
	public UILabel LBCriticalValue;

	[SerializeField]
	public UILabel LBCowValue;

	[SerializeField]
	public UILabel LBGuildPoint;

	/// <summary>
	/// Preview labels showing how far each derived value of the working record differs from the
	/// stored entry. They are hidden when the difference is zero, and all use previewColor.
	/// </summary>
	[SerializeField]
	public UILabel PreviewNext_VITALITY_Value;

	[SerializeField]
	public UILabel PreviewNext_MANA_Value;

	[SerializeField]
	public UILabel PreviewNext_ATTACK_Value;

	[SerializeField]
	public UILabel PreviewNext_DEFENCE_Value;

	[SerializeField]
	public UILabel PreviewNext_ATTACKSUCCESS_Value;

	[SerializeField]
	public UILabel PreviewNext_ATTACKBLOCK_Value;

	[SerializeField]
	public UILabel PreviewNext_ELEMENTATTACK_Value;

	[SerializeField]
	public UILabel PreviewNext_ELEMENTDEFFENCE_Value;

	[SerializeField]
	public UILabel PreviewNext_CRITICAL_Value;

	/// <summary>
	/// Disabled while a save request is outstanding so repeated taps cannot send it twice.
	/// UpDataStatData, Reset and initialize enable it again.
	/// </summary>
	[SerializeField]
	public BoxCollider SaveBtnCollider;

	[SerializeField]
	public UILabel PvPValue;

	/// <summary>
	/// Potion counters per base stat, filled by setDrugStat. Each is hidden when its counter is
	/// zero or below.
	/// </summary>
	[SerializeField]
	public UILabel Vitality_Drug;

	[SerializeField]
	public UILabel Mana_Drug;

	[SerializeField]
	public UILabel Strengh_Drug;

	[SerializeField]
	public UILabel Dex_Drug;

	/// <summary>
	/// Made visible by Reset only while the stored avatar level is 50 or lower.
	/// </summary>
	[SerializeField]
	public GameObject ResetButton;

	/// <summary>
	/// Points added per up click. It normally equals upStatPointArray[currStatPointIndex], but an
	/// up click may shrink it to the points that were left. Down clicks and cycle clicks reload it
	/// from the table before using it.
	/// </summary>
	private int defaultPlusStatPoint;

	/// <summary>
	/// Unspent points in the working session. Up clicks lower it, never below zero. Down clicks
	/// return points to it. Reset paths reload it from the stored mStatPoint.
	/// </summary>
	private int currStatPoint;

	/// <summary>
	/// Points added to each stat in this session and not yet saved. Down clicks can remove at most
	/// this many, and the minus button shows only while it is positive.
	/// </summary>
	private int tempUp_Vitiality_Stat;

	private int tempUp_Mana_Stat;

	private int tempUp_Strength_Stat;

	private int tempUp_Dex_Stat;

	/// <summary>
	/// Green tint with full alpha, used for every preview-difference label.
	/// </summary>
	private Color32 previewColor = new Color32(86, byte.MaxValue, 126, byte.MaxValue);

	/// <summary>
	/// Working avatar record that up and down clicks change. Saving sends its difference from the
	/// stored entry, and reset() reloads it from the stored entry.
	/// </summary>
	private G_AVATAR_INFO tempInfo;

	/// <summary>
	/// Step sizes the cycle button rotates through, in order: 1, 10, 50, 100, then back to 1.
	/// </summary>
	private int[] upStatPointArray = new int[4] { 1, 10, 50, 100 };

	/// <summary>
	/// Index into upStatPointArray. reset() sets defaultPlusStatPoint back to 1 and this index
	/// back to 0, so the next cycle click moves on from the first entry.
	/// </summary>
	private int currStatPointIndex;

	/// <summary>
	/// Moves the step size to the next table entry, wrapping from the last to the first: 1 becomes
	/// 10, 10 becomes 50, 50 becomes 100, 100 becomes 1. It does nothing when no points remain to
	/// spend. It only changes the step and its label; no stat changes here.
	/// </summary>
	public void OnClickPlusStatPoint()
	{
		if (currStatPoint <= 0)
		{
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Checking against Length - 1 keeps the index inside the four-entry table. With index 3
		// (step 100) the next click resets it to 0 rather than reading past the end.
		if (currStatPointIndex >= upStatPointArray.Length - 1)
		{
			currStatPointIndex = 0;
		}
		else
		{
			currStatPointIndex++;
		}
		defaultPlusStatPoint = upStatPointArray[currStatPointIndex];
		setPlusStatPointLabel(defaultPlusStatPoint);
	}

	/// <summary>
	/// Spends one step of points on vitality in the working record. The step is capped at the
	/// points left, then the stat label, previews, remaining-point label and pending counter are
	/// all updated. When no points remain it shows message 382 in red and changes nothing.
	/// </summary>
	public void OnClickUP_VITIALITY_STAT_POINT()
	{
		if (currStatPoint <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(382), Color.red);
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Subtracting first and then correcting caps the spend. With 7 points left and a step of
		// 10, currStatPoint becomes -3, the step becomes 10 + (-3) = 7 and currStatPoint is set to
		// 0, so vitality gains exactly 7.
		currStatPoint -= defaultPlusStatPoint;
		if (currStatPoint <= 0)
		{
			defaultPlusStatPoint += currStatPoint;
			currStatPoint = 0;
		}
		// The working record must change before updateAvatarAbilibyInfo runs, because the previews
		// are computed from tempInfo against the stored entry.
		tempInfo.mVitality += defaultPlusStatPoint;
		setStatVitalityPowerLabel(tempInfo.mVitality);
		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		// The pending counter grows by the same capped amount, so a later down click can give back
		// exactly what was spent.
		tempUp_Vitiality_Stat += defaultPlusStatPoint;
		SetTempVitaialityBtn();
	}

	/// <summary>
	/// Removes points from vitality in the working record and returns them to the unspent pool. It
	/// can never remove more than this session added, so vitality never drops below the stored
	/// value through this panel. With nothing pending it returns silently.
	/// </summary>
	public void OnClickDown_VITIALITY_STAT_POINT()
	{
		if (tempUp_Vitiality_Stat <= 0)
		{
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Reloads the step from the table because an earlier up click may have shrunk
		// defaultPlusStatPoint to the leftover points.
		defaultPlusStatPoint = upStatPointArray[currStatPointIndex];
		int amount = 0;
		// Caps the removal at the pending amount. With 7 pending and a step of 10, 7 - 10 is below
		// zero, so amount is 7 and the counter ends at 0. With 30 pending and a step of 10, amount
		// is 10.
		if (tempUp_Vitiality_Stat - defaultPlusStatPoint <= 0)
		{
			amount = tempUp_Vitiality_Stat;
		}
		else
		{
			amount = defaultPlusStatPoint;
		}
		currStatPoint += amount;
		tempInfo.mVitality -= amount;
		setStatVitalityPowerLabel(tempInfo.mVitality);
		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Vitiality_Stat -= amount;
		SetTempVitaialityBtn();
	}

	/// <summary>
	/// Swaps vitality's minus button and plus icon from the pending counter. While points are
	/// pending, the pending-count label shows their number.
	/// </summary>
	private void SetTempVitaialityBtn()
	{
		if (tempUp_Vitiality_Stat <= 0)
		{
			Btn_Minus_Vitality.gameObject.SetActive(false);
			LBTempVitality.gameObject.SetActive(false);
			Icon_Plus_Vitality.gameObject.SetActive(true);
		}
		else
		{
			Btn_Minus_Vitality.gameObject.SetActive(true);
			LBTempVitality.text = tempUp_Vitiality_Stat.ToString("n0");
			LBTempVitality.gameObject.SetActive(true);
			Icon_Plus_Vitality.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same spending flow as the vitality up click, applied to the mKi field of the working record
	/// and the mana labels. It uses the same step cap and the same message when no points are left.
	/// </summary>
	public void OnClickUP_MANA_STAT_POINT()
	{
		if (currStatPoint <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(382), Color.red);
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Caps the spend at the remaining points. For example, 4 left with a step of 50 adds only
		// 4 and leaves currStatPoint at 0.
		currStatPoint -= defaultPlusStatPoint;
		if (currStatPoint <= 0)
		{
			defaultPlusStatPoint += currStatPoint;
			currStatPoint = 0;
		}
		// Update the record first so the derived-value previews below reflect the new mKi.
		tempInfo.mKi += defaultPlusStatPoint;
		setStatManaPowerLabel(tempInfo.mKi);
		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Mana_Stat += defaultPlusStatPoint;
		SetTempManaBtn();
	}

	/// <summary>
	/// Returns up to one step of pending mKi points to the unspent pool. The amount is capped at
	/// what this session added.
	/// </summary>
	public void OnClickDown_MANA_STAT_POINT()
	{
		if (tempUp_Mana_Stat <= 0)
		{
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Restores the table step, since an up click may have reduced defaultPlusStatPoint.
		defaultPlusStatPoint = upStatPointArray[currStatPointIndex];
		int amount = 0;
		// Picks the smaller of the pending amount and the step. A pending amount equal to the step
		// also takes the first branch, which gives the same value.
		if (tempUp_Mana_Stat - defaultPlusStatPoint <= 0)
		{
			amount = tempUp_Mana_Stat;
		}
		else
		{
			amount = defaultPlusStatPoint;
		}
		currStatPoint += amount;
		tempInfo.mKi -= amount;
		setStatManaPowerLabel(tempInfo.mKi);
		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Mana_Stat -= amount;
		SetTempManaBtn();
	}

	/// <summary>
	/// Shows the mana minus button and pending count while any mKi points are pending, and the plus
	/// icon otherwise.
	/// </summary>
	private void SetTempManaBtn()
	{
		if (tempUp_Mana_Stat <= 0)
		{
			Btn_Minus_Mana.gameObject.SetActive(false);
			LBTempMana.gameObject.SetActive(false);
			Icon_Plus_Mana.gameObject.SetActive(true);
		}
		else
		{
			Btn_Minus_Mana.gameObject.SetActive(true);
			LBTempMana.text = tempUp_Mana_Stat.ToString("n0");
			LBTempMana.gameObject.SetActive(true);
			Icon_Plus_Mana.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Spends one step of points on mStrength in the working record, using the same capping and
	/// refresh order as the other up handlers. It refuses with message 382 when nothing remains.
	/// </summary>
	public void OnClickUP_STRENGTH_STAT_POINT()
	{
		if (currStatPoint <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(382), Color.red);
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Subtract-then-correct cap: with 1 point left and a step of 100, the step becomes 1 and
		// currStatPoint ends at 0.
		currStatPoint -= defaultPlusStatPoint;
		if (currStatPoint <= 0)
		{
			defaultPlusStatPoint += currStatPoint;
			currStatPoint = 0;
		}
		// mStrength drives the strength label. The previews recompute from the whole working
		// record, so every derived value can change, not just one.
		tempInfo.mStrength += defaultPlusStatPoint;
		setStatStrengthPowerLabel(tempInfo.mStrength);
		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Strength_Stat += defaultPlusStatPoint;
		SetTempStrengthBtn();
	}

	/// <summary>
	/// Gives back up to one step of pending mStrength points. Both the pending counter and the
	/// working record drop by the same amount, which keeps them consistent with the points
	/// returned.
	/// </summary>
	public void OnClickDown_STRENGTH_STAT_POINT()
	{
		if (tempUp_Strength_Stat <= 0)
		{
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Uses the table step rather than a step an up click may have shrunk.
		defaultPlusStatPoint = upStatPointArray[currStatPointIndex];
		int amount = 0;
		// Caps the removal at the pending amount, so the counter never goes negative.
		if (tempUp_Strength_Stat - defaultPlusStatPoint <= 0)
		{
			amount = tempUp_Strength_Stat;
		}
		else
		{
			amount = defaultPlusStatPoint;
		}
		currStatPoint += amount;
		tempInfo.mStrength -= amount;
		setStatStrengthPowerLabel(tempInfo.mStrength);
		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Strength_Stat -= amount;
		SetTempStrengthBtn();
	}

	/// <summary>
	/// Swaps the strength minus button and plus icon from the pending counter, and writes the
	/// pending count while it is positive.
	/// </summary>
	private void SetTempStrengthBtn()
	{
		if (tempUp_Strength_Stat <= 0)
		{
			Btn_Minus_Stregh.gameObject.SetActive(false);
			LBTempStregh.gameObject.SetActive(false);
			Icon_Plus_Stregh.gameObject.SetActive(true);
		}
		else
		{
			Btn_Minus_Stregh.gameObject.SetActive(true);
			LBTempStregh.text = tempUp_Strength_Stat.ToString("n0");
			LBTempStregh.gameObject.SetActive(true);
			Icon_Plus_Stregh.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Spends one step of points on the stat shown in the Dex labels, which is stored in the
	/// working record's mWisdom field. It uses the same capping and refresh order as the other up
	/// handlers.
	/// </summary>
	public void OnClickUP_DEX_STAT_POINT()
	{
		if (currStatPoint <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(382), Color.red);
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Caps the spend at the remaining points. With 60 left and a step of 50, 10 points remain
		// afterwards and the full 50 is applied.
		currStatPoint -= defaultPlusStatPoint;
		if (currStatPoint <= 0)
		{
			defaultPlusStatPoint += currStatPoint;
			currStatPoint = 0;
		}
		// Dex labels read and write mWisdom, both here and in the save delta.
		tempInfo.mWisdom += defaultPlusStatPoint;
		setStatDexPowerLabel(tempInfo.mWisdom);
		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Dex_Stat += defaultPlusStatPoint;
		SetTempDexBtn();
	}

	/// <summary>
	/// Returns up to one step of pending mWisdom points to the pool. It does nothing when none are
	/// pending.
	/// </summary>
	public void OnClickDown_DEX_STAT_POINT()
	{
		if (tempUp_Dex_Stat <= 0)
		{
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Reloads the table step in case a previous up click capped it.
		defaultPlusStatPoint = upStatPointArray[currStatPointIndex];
		int amount = 0;
		// Caps the removal at the pending amount. With 3 pending and a step of 1, amount is 1 and
		// 2 stay pending.
		if (tempUp_Dex_Stat - defaultPlusStatPoint <= 0)
		{
			amount = tempUp_Dex_Stat;
		}
		else
		{
			amount = defaultPlusStatPoint;
		}
		currStatPoint += amount;
		tempInfo.mWisdom -= amount;
		setStatDexPowerLabel(tempInfo.mWisdom);
		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Dex_Stat -= amount;
		SetTempDexBtn();
	}

	/// <summary>
	/// Swaps the Dex minus button and plus icon from the pending counter.
	/// </summary>
	private void SetTempDexBtn()
	{
		if (tempUp_Dex_Stat <= 0)
		{
			Btn_Minus_Dex.gameObject.SetActive(false);
			LBTempDex.gameObject.SetActive(false);
			Icon_Plus_Dex.gameObject.SetActive(true);
		}
		else
		{
			Btn_Minus_Dex.gameObject.SetActive(true);
			LBTempDex.text = tempUp_Dex_Stat.ToString("n0");
			LBTempDex.gameObject.SetActive(true);
			Icon_Plus_Dex.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Discards every unsaved allocation. It restores the unspent pool from the stored mStatPoint,
	/// then reset() reloads the working record and zeroes all pending counters.
	/// </summary>
	public void OnClickResetPoint()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		currStatPoint = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStatPoint;
		setCurrStatPointLabel();
		reset();
	}

	/// <summary>
	/// Commits the session's allocations. Each stat delta is the working value minus the stored
	/// value, and all four are sent in one network request.
	/// </summary>
	public void OnClickSaveStatPoint()
	{
		// This check uses the stored point total, not currStatPoint. A player with stored points
		// may therefore reach the delta check even after spending them all in the session.
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStatPoint <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(382), Color.red);
			return;
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		int vitalityDelta = tempInfo.mVitality - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality;
		int manaDelta = tempInfo.mKi - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi;
		int strengthDelta = tempInfo.mStrength - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength;
		int dexDelta = tempInfo.mWisdom - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom;
		// When no stat increased there is nothing to send, so it returns without disabling the
		// save button.
		if (vitalityDelta <= 0 && manaDelta <= 0 && strengthDelta <= 0 && dexDelta <= 0)
		{
			return;
		}
		// Disables the save collider before sending, so a second tap cannot send the same deltas
		// again before the panel is refreshed.
		SetActivateSaveBtnCollider(false);
		S02_NETWORK_OBJECT.Instance.T_USE_STAT_POINT(vitalityDelta, manaDelta, strengthDelta, dexDelta);
	}

	/// <summary>
	/// Rebuilds the panel from the stored avatar entry, discarding any working changes, and enables
	/// the save button again. It rewrites the stat and derived-value labels and the guild point,
	/// then recomputes the previews and buff overlay.
	/// </summary>
	public void UpDataStatData()
	{
		reset();
		setPlusStatPointLabel(defaultPlusStatPoint);
		// reset() does not touch currStatPoint, so the unspent pool is reloaded here from the
		// stored total.
		currStatPoint = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStatPoint;
		setCurrStatPointLabel();
		setStatVitalityPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality);
		setStatManaPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi);
		setStatStrengthPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength);
		setStatDexPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom);
		// Each derived value is computed from the stored entry together with the first player's
		// in-game AvatarInfo, matching the arguments used for the previews.
		setLifeValueLabel(S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setEffortValueLabel(S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setATKValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setDEFValueLabel(S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setATKSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setElementATKPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setATKDodgeSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setElementDEFPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setCriticalPowerValueLabel(S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setCowPointValueLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint);
		LBGuildPoint.text = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint.ToString("n0");
		// Called after the plain values are written so that isBuffState can draw the buff overlay
		// on top of them.
		updateAvatarAbilibyInfo();
		SetActivateSaveBtnCollider(true);
	}

	/// <summary>
	/// Sets the step to 1 before initialize, because initialize draws the step label from
	/// defaultPlusStatPoint. The base hook runs only after the panel is fully drawn.
	/// </summary>
	public override void InitializeContents()
	{
		defaultPlusStatPoint = 1;
		initialize();
		reset();
		base.InitializeContents();
	}

	/// <summary>
	/// Brings the panel back to the stored state whenever the base content is reset. reset() runs
	/// first and then again inside OnClickResetPoint, after the unspent pool is reloaded. The step
	/// label, previews and save button are then refreshed, and the reset button is shown only up to
	/// level 50. The type argument is not used here, and the base is called with its default.
	/// </summary>
	public override void Reset(int type = 0)
	{
		reset();
		OnClickResetPoint();
		setPlusStatPointLabel(defaultPlusStatPoint);
		updateAvatarAbilibyInfo();
		SetActivateSaveBtnCollider(true);
		// Level 50 is the boundary: the reset button is shown at level 50 or below and hidden from
		// level 51 upward.
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel <= 50)
		{
			ResetButton.gameObject.SetActive(true);
		}
		else
		{
			ResetButton.gameObject.SetActive(false);
		}
		base.Reset();
	}

	/// <summary>
	/// Sends an inventory-item use request with fixed arguments. Nothing in the panel changes here,
	/// so any refresh depends on a later call such as UpDataStatData or Reset.
	/// </summary>
	public void SendResetStat()
	{
		S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(-2, -1);
	}

	/// <summary>
	/// Toggles the save button's collider object through the utility helper. An unassigned collider
	/// is skipped.
	/// </summary>
	private void SetActivateSaveBtnCollider(bool isActive)
	{
		if (null != SaveBtnCollider)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SaveBtnCollider.gameObject);
		}
	}

	/// <summary>
	/// Computes, for each of nine derived values, the working record's result minus the stored
	/// entry's result, and hands the difference to the matching preview setter. For example, if
	/// spending points raises life from 1,200 to 1,260, the vitality preview shows "▲ 60".
	/// isBuffState runs last because the buff overlay writes to the value labels.
	/// </summary>
	private void updateAvatarAbilibyInfo()
	{
		int lifeDiff = S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(tempInfo, InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_VITALITY_VALUE(lifeDiff);
		int manaDiff = S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(tempInfo, InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_MANA_VALUE(manaDiff);
		int attackDiff = S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(tempInfo, InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_ATTACK_VALUE(attackDiff);
		int defenceDiff = S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(tempInfo, InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_DEFENCE_VALUE(defenceDiff);
		int attackSuccessDiff = S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(tempInfo, InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_ATTACKSUCCESS_VALUE(attackSuccessDiff);
		int attackBlockDiff = S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(tempInfo, InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_ATTACKBLOCK_VALUE(attackBlockDiff);
		int elementAttackDiff = S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(tempInfo, InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_ELEMENTATTACK_VALUE(elementAttackDiff);
		int elementDefenceDiff = S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(tempInfo, InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_ELEMENTDEFFENCE_VALUE(elementDefenceDiff);
		int criticalDiff = S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(tempInfo, InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_CRITICAL_VALUE(criticalDiff);
		isBuffState();
	}

	/// <summary>
	/// Walks the first player's buff table and lets addBuffValue decide, row by row, whether each
	/// value label shows a buff bonus. It returns at once when UIInGame has no instance, which
	/// leaves the labels plain.
	/// </summary>
	private void isBuffState()
	{
		if (null == UIInGame.Instance)
		{
			return;
		}
		// mSkillBuffInfo is a two-column rectangular array, and Length counts every element, so
		// halving it gives the row count. For example, 22 elements give 11 rows, numbered 0 to 10.
		// The row number is passed as the buff type.
		for (int i = 0; i < InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo.Length / 2; i++)
		{
			// A row passes its second column only when the first column is non-zero and the second
			// is zero or above. Any other row passes 0, which addBuffValue treats as no active
			// bonus.
			if (InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 0] != 0 && InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 1] >= 0)
			{
				addBuffValue(i, InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 0], InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 1]);
			}
			else
			{
				addBuffValue(i, InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 0], 0);
			}
		}
	}

	/// <summary>
	/// Redraws one value label for the buff type. When deltaT is positive, it shows the buffed
	/// value and, in brackets, the buffed value minus the unbuffed one, in yellow. Otherwise it
	/// writes the plain buffed value in white. Types 0, 8, 9 and 10 leave every label as it is.
	/// </summary>
	private void addBuffValue(int type, int value, int deltaT)
	{
		switch (type)
		{
		case 0:
			break;
		case 1:
			// Example for type 1: a buffed attack of 540 and an unbuffed attack of 500 give "540
			// +(40)" in yellow. A deltaT of 0 or below falls to the white, plain path instead.
			if (deltaT > 0)
			{
				// The bonus is an integer difference stored in a float. The n0 format prints it
				// with no decimals.
				float buffBonus = S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER_NoneBuf(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
				if (null != LBAttackValue)
				{
					UtilitySetting.SET_LABEL(LBAttackValue, $"{S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo):n0} +({buffBonus:n0})", Color.yellow);
				}
			}
			else
			{
				setATKValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
			}
			break;
		case 2:
			// Defence uses the same rule: yellow "value +(bonus)" while deltaT is positive,
			// otherwise a white plain value.
			if (deltaT > 0)
			{
				float buffBonus = S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER_NoneBuf(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
				if (null != LBDefenceValue)
				{
					UtilitySetting.SET_LABEL(LBDefenceValue, $"{S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo):n0} +({buffBonus:n0})", Color.yellow);
				}
			}
			else
			{
				setDEFValueLabel(S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
			}
			break;
		case 3:
			// Attack success uses the same buffed-minus-unbuffed bonus display.
			if (deltaT > 0)
			{
				float buffBonus = S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER_NoneBuf(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
				if (null != LBAttackSuccessValue)
				{
					UtilitySetting.SET_LABEL(LBAttackSuccessValue, $"{S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo):n0} +({buffBonus:n0})", Color.yellow);
				}
			}
			else
			{
				setATKSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
			}
			break;
		case 4:
			// Row 4 drives the attack-dodge label, using the ATTACK_BLOCK calculators.
			if (deltaT > 0)
			{
				float buffBonus = S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER_NoneBuf(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
				if (null != LBAttackDodgeValue)
				{
					UtilitySetting.SET_LABEL(LBAttackDodgeValue, $"{S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo):n0} +({buffBonus:n0})", Color.yellow);
				}
			}
			else
			{
				setATKDodgeSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
			}
			break;
		case 5:
			// Row 5 drives the element attack label.
			if (deltaT > 0)
			{
				float buffBonus = S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER_NoneBuf(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
				if (null != LBElementAtkPowerValue)
				{
					UtilitySetting.SET_LABEL(LBElementAtkPowerValue, $"{S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo):n0} +({buffBonus:n0})", Color.yellow);
				}
			}
			else
			{
				setElementATKPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
			}
			break;
		case 6:
			// Row 6 drives the element defence label.
			if (deltaT > 0)
			{
				float buffBonus = S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER_NoneBuf(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
				if (null != LBElementDefenceValue)
				{
					UtilitySetting.SET_LABEL(LBElementDefenceValue, $"{S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo):n0} +({buffBonus:n0})", Color.yellow);
				}
			}
			else
			{
				setElementDEFPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
			}
			break;
		case 7:
			// Row 7 drives the critical label, which is the last row with a display.
			if (deltaT > 0)
			{
				float buffBonus = S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo) - S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER_NoneBuf(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
				if (null != LBCriticalValue)
				{
					UtilitySetting.SET_LABEL(LBCriticalValue, $"{S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo):n0} +({buffBonus:n0})", Color.yellow);
				}
			}
			else
			{
				setCriticalPowerValueLabel(S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
			}
			break;
		case 8:
			break;
		case 9:
			break;
		case 10:
			break;
		}
	}

	/// <summary>
	/// Hides the preview when the difference is zero but still writes its text. Showing it again
	/// later is then just a matter of a new non-zero value. The first four previews prefix the
	/// number with an up-triangle.
	/// </summary>
	private void setPREV_VITALITY_VALUE(int power)
	{
		if (null != PreviewNext_VITALITY_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_VITALITY_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_VITALITY_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_VITALITY_Value, $"▲ {power:n0}", previewColor);
		}
	}

	/// <summary>
	/// Same show-or-hide rule as the vitality preview, applied to the mana difference.
	/// </summary>
	private void setPREV_MANA_VALUE(int power)
	{
		if (null != PreviewNext_MANA_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_MANA_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_MANA_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_MANA_Value, $"▲ {power:n0}", previewColor);
		}
	}

	/// <summary>
	/// Same rule for the attack difference, also with the up-triangle prefix.
	/// </summary>
	private void setPREV_ATTACK_VALUE(int power)
	{
		if (null != PreviewNext_ATTACK_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_ATTACK_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_ATTACK_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_ATTACK_Value, $"▲ {power:n0}", previewColor);
		}
	}

	/// <summary>
	/// Same rule for the defence difference. It is the last preview that uses the triangle prefix.
	/// </summary>
	private void setPREV_DEFENCE_VALUE(int power)
	{
		if (null != PreviewNext_DEFENCE_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_DEFENCE_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_DEFENCE_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_DEFENCE_Value, $"▲ {power:n0}", previewColor);
		}
	}

	/// <summary>
	/// From this preview onward the text is the bare number, with no triangle prefix.
	/// </summary>
	private void setPREV_ATTACKSUCCESS_VALUE(int power)
	{
		if (null != PreviewNext_ATTACKSUCCESS_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_ATTACKSUCCESS_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_ATTACKSUCCESS_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_ATTACKSUCCESS_Value, $"{power:n0}", previewColor);
		}
	}

	/// <summary>
	/// Bare-number preview of the attack-block difference, hidden at zero.
	/// </summary>
	private void setPREV_ATTACKBLOCK_VALUE(int power)
	{
		if (null != PreviewNext_ATTACKBLOCK_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_ATTACKBLOCK_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_ATTACKBLOCK_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_ATTACKBLOCK_Value, $"{power:n0}", previewColor);
		}
	}

	/// <summary>
	/// Bare-number preview of the element attack difference, hidden at zero.
	/// </summary>
	private void setPREV_ELEMENTATTACK_VALUE(int power)
	{
		if (null != PreviewNext_ELEMENTATTACK_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_ELEMENTATTACK_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_ELEMENTATTACK_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_ELEMENTATTACK_Value, $"{power:n0}", previewColor);
		}
	}

	/// <summary>
	/// Bare-number preview of the element defence difference, hidden at zero.
	/// </summary>
	private void setPREV_ELEMENTDEFFENCE_VALUE(int power)
	{
		if (null != PreviewNext_ELEMENTDEFFENCE_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_ELEMENTDEFFENCE_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_ELEMENTDEFFENCE_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_ELEMENTDEFFENCE_Value, $"{power:n0}", previewColor);
		}
	}

	/// <summary>
	/// Bare-number preview of the critical difference, hidden at zero.
	/// </summary>
	private void setPREV_CRITICAL_VALUE(int power)
	{
		if (null != PreviewNext_CRITICAL_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_CRITICAL_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_CRITICAL_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_CRITICAL_Value, $"{power:n0}", previewColor);
		}
	}

	/// <summary>
	/// First full draw of the panel. It loads the unspent pool and working record from the stored
	/// entry, writes every caption and character detail, and writes the plain derived values. Every
	/// preview is hidden by passing 0, and the save button is enabled. InitializeContents calls
	/// reset() right afterwards, which redraws much of the same state.
	/// </summary>
	private void initialize()
	{
		// The default value is replaced two lines later by the stored entry.
		tempInfo = default(G_AVATAR_INFO);
		currStatPoint = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStatPoint;
		tempInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
		setStatTitleLabel();
		setStatVitalityLabel();
		setStatManaLabel();
		setStatStrengthLabel();
		setStatDexLabel();
		setStatPointLabel();
		setStatVitalityPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality);
		setStatManaPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi);
		setStatStrengthPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength);
		setStatDexPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom);
		// Relies on defaultPlusStatPoint having been set beforehand; InitializeContents sets it to
		// 1 before calling here.
		setPlusStatPointLabel(defaultPlusStatPoint);
		setCurrStatPointLabel();
		setBtnSaveLabel();
		setCharTribeLabel();
		setCharGuildLabel();
		setCharGuildRoleLabel();
		// The level number comes from UtilitySetting.GetCharLv. setCharLvLabel appends the level
		// description text to it.
		setCharLvLabel(UtilitySetting.GetCharLv(UtilitySetting.CURR_AVATAR_INDEX));
		setCharNameLabel();
		setCharTribeNameLabel();
		setCharGuildData();
		setVitalityLabel();
		setEffortLabel();
		setATKLabel();
		setDefenceLabel();
		setLifeValueLabel(S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setEffortValueLabel(S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setATKValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setDEFValueLabel(S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setATKSuccessLabel();
		setATKDodgeLabel();
		setElementATKPowerLabel();
		setElementDEFPowerLabel();
		setCRTPowerLabel();
		setCowPointLabel();
		setATKSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setElementATKPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setATKDodgeSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setElementDEFPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setCriticalPowerValueLabel(S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setCowPointValueLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint);
		LBGuildPoint.text = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint.ToString("n0");
		// Passing zero hides every preview label, since nothing has been allocated yet.
		setPREV_VITALITY_VALUE(0);
		setPREV_MANA_VALUE(0);
		setPREV_ATTACK_VALUE(0);
		setPREV_DEFENCE_VALUE(0);
		setPREV_ATTACKSUCCESS_VALUE(0);
		setPREV_ATTACKBLOCK_VALUE(0);
		setPREV_ELEMENTATTACK_VALUE(0);
		setPREV_ELEMENTDEFFENCE_VALUE(0);
		setPREV_CRITICAL_VALUE(0);
		SetActivateSaveBtnCollider(true);
		setDrugStat();
	}

	/// <summary>
	/// Plain white critical value. addBuffValue may later replace it with a yellow buffed form.
	/// </summary>
	private void setCriticalPowerValueLabel(int power)
	{
		if (null != LBCriticalValue)
		{
			UtilitySetting.SET_LABEL(LBCriticalValue, $"{power:n0}", Color.white);
		}
	}

	private void setElementDEFPowerValueLabel(int power)
	{
		if (null != LBElementDefenceValue)
		{
			UtilitySetting.SET_LABEL(LBElementDefenceValue, $"{power:n0}", Color.white);
		}
	}

	private void setElementATKPowerValueLabel(int power)
	{
		if (null != LBElementAtkPowerValue)
		{
			UtilitySetting.SET_LABEL(LBElementAtkPowerValue, $"{power:n0}", Color.white);
		}
	}

	private void setATKDodgeSuccessValueLabel(int power)
	{
		if (null != LBAttackDodgeValue)
		{
			UtilitySetting.SET_LABEL(LBAttackDodgeValue, $"{power:n0}", Color.white);
		}
	}

	private void setATKSuccessValueLabel(int power)
	{
		if (null != LBAttackSuccessValue)
		{
			UtilitySetting.SET_LABEL(LBAttackSuccessValue, $"{power:n0}", Color.white);
		}
	}

	private void setCowPointValueLabel(int power)
	{
		if (null != LBCowValue)
		{
			UtilitySetting.SET_LABEL(LBCowValue, $"{power:n0}", Color.white);
		}
	}

	/// <summary>
	/// Writes a fixed literal caption rather than a message-table string like the other captions.
	/// </summary>
	private void setCowPointLabel()
	{
		if (null != LBCowText)
		{
			UtilitySetting.SET_LABEL(LBCowText, "공적치", Color.white);
		}
	}

	private void setCRTPowerLabel()
	{
		if (null != LBCriticalText)
		{
			UtilitySetting.SET_LABEL(LBCriticalText, S03_DATA_OBJECT.Instance.GET_MESSAGE(155), Color.white);
		}
	}

	private void setElementDEFPowerLabel()
	{
		if (null != LBElementDefenceText)
		{
			UtilitySetting.SET_LABEL(LBElementDefenceText, S03_DATA_OBJECT.Instance.GET_MESSAGE(154), Color.white);
		}
	}

	private void setElementATKPowerLabel()
	{
		if (null != LBElementAtkPowerText)
		{
			UtilitySetting.SET_LABEL(LBElementAtkPowerText, S03_DATA_OBJECT.Instance.GET_MESSAGE(153), Color.white);
		}
	}

	private void setATKDodgeLabel()
	{
		if (null != LBAttackDodgeText)
		{
			UtilitySetting.SET_LABEL(LBAttackDodgeText, S03_DATA_OBJECT.Instance.GET_MESSAGE(152), Color.white);
		}
	}

	private void setATKSuccessLabel()
	{
		if (null != LBAttackSuccessText)
		{
			UtilitySetting.SET_LABEL(LBAttackSuccessText, S03_DATA_OBJECT.Instance.GET_MESSAGE(124), Color.white);
		}
	}

	private void setDEFValueLabel(int power)
	{
		if (null != LBDefenceValue)
		{
			UtilitySetting.SET_LABEL(LBDefenceValue, $"{power:n0}", Color.white);
		}
	}

	private void setATKValueLabel(int power)
	{
		if (null != LBAttackValue)
		{
			UtilitySetting.SET_LABEL(LBAttackValue, $"{power:n0}", Color.white);
		}
	}

	private void setEffortValueLabel(int power)
	{
		if (null != LBEffortValue)
		{
			UtilitySetting.SET_LABEL(LBEffortValue, $"{power:n0}", Color.white);
		}
	}

	private void setLifeValueLabel(int power)
	{
		if (null != LBStaminaValue)
		{
			UtilitySetting.SET_LABEL(LBStaminaValue, $"{power:n0}", Color.white);
		}
	}

	private void setDefenceLabel()
	{
		if (null != LBDefenceText)
		{
			UtilitySetting.SET_LABEL(LBDefenceText, S03_DATA_OBJECT.Instance.GET_MESSAGE(151), Color.white);
		}
	}

	private void setATKLabel()
	{
		if (null != LBAttackText)
		{
			UtilitySetting.SET_LABEL(LBAttackText, S03_DATA_OBJECT.Instance.GET_MESSAGE(150), Color.white);
		}
	}

	private void setEffortLabel()
	{
		if (null != LBEffortText)
		{
			UtilitySetting.SET_LABEL(LBEffortText, S03_DATA_OBJECT.Instance.GET_MESSAGE(103), Color.white);
		}
	}

	private void setVitalityLabel()
	{
		if (null != LBStaminaText)
		{
			UtilitySetting.SET_LABEL(LBStaminaText, S03_DATA_OBJECT.Instance.GET_MESSAGE(102), Color.white);
		}
	}

	/// <summary>
	/// Picks the avatar badge. With an empty guild name it uses the sprite for the first tribe
	/// entry in white; otherwise it uses the guild icon sort and guild colour. The badge is made
	/// visible either way.
	/// </summary>
	private void setCharGuildSymbolSpr()
	{
		string mGuildName = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName;
		// The test is for exactly the empty string. setCharGuildNameLabel, by contrast, also
		// treats null as no guild.
		if (mGuildName == string.Empty)
		{
			Symbol.spriteName = UtilitySetting.Get_TribeSpriteName(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
			Symbol.color = Color.white;
		}
		else
		{
			Symbol.spriteName = UtilitySetting.Get_GuildIconSpriteName(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkSort);
			Symbol.color = UtilitySetting.Get_GuildColor(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkColor);
		}
		if (null != Symbol)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Symbol.gameObject);
		}
	}

	/// <summary>
	/// Chooses the flag sprite from the first tribe entry. Tribe values other than 1, 2 and 3 fall
	/// back to the same flag as tribe 1.
	/// </summary>
	private void setCharTribeBG()
	{
		switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
		{
		case 1:
			TribeBG.spriteName = "UI_IMG_FLAG_BLUE";
			break;
		case 2:
			TribeBG.spriteName = "UI_IMG_FLAG_PURPLE";
			break;
		case 3:
			TribeBG.spriteName = "UI_IMG_FLAG_RED";
			break;
		default:
			TribeBG.spriteName = "UI_IMG_FLAG_BLUE";
			break;
		}
	}

	/// <summary>
	/// Hides the guild name label when the stored guild name is null or empty. Otherwise it writes
	/// the name in white and shows the label.
	/// </summary>
	private void setCharGuildNameLabel()
	{
		if (null != LBGuildName)
		{
			if (string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName))
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, LBGuildName.gameObject);
				return;
			}
			UtilitySetting.SET_LABEL(LBGuildName, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName, Color.white);
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, LBGuildName.gameObject);
		}
	}

	/// <summary>
	/// Always hides the title label, whatever the avatar's guild data.
	/// </summary>
	private void setCharGuildRole()
	{
		if (null != LBTitle)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, LBTitle.gameObject);
		}
	}

	/// <summary>
	/// Redraws badge, guild name, title visibility and tribe flag together. Both initialize and
	/// reset() use it, so the guild data follows the stored entry after each refresh.
	/// </summary>
	private void setCharGuildData()
	{
		setCharGuildSymbolSpr();
		setCharGuildNameLabel();
		setCharGuildRole();
		setCharTribeBG();
	}

	/// <summary>
	/// Maps tribe 1, 2 and 3 to message ids 53, 55 and 57. Any other tribe value falls back to the
	/// tribe 1 text.
	/// </summary>
	private void setCharTribeNameLabel()
	{
		string text = string.Empty;
		switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
		{
		case 1:
			text = S03_DATA_OBJECT.Instance.GET_MESSAGE(53);
			break;
		case 2:
			text = S03_DATA_OBJECT.Instance.GET_MESSAGE(55);
			break;
		case 3:
			text = S03_DATA_OBJECT.Instance.GET_MESSAGE(57);
			break;
		default:
			text = S03_DATA_OBJECT.Instance.GET_MESSAGE(53);
			break;
		}
		if (null != LBTribeName)
		{
			UtilitySetting.SET_LABEL(LBTribeName, text, Color.white);
		}
	}

	private void setCharNameLabel()
	{
		if (null != LBCharNickName)
		{
			UtilitySetting.SET_LABEL(LBCharNickName, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName, Color.white);
		}
	}

	/// <summary>
	/// lv is an int, so + concatenates it with the level description string. The result is drawn in
	/// yellow, unlike the white captions.
	/// </summary>
	private void setCharLvLabel(int lv)
	{
		if (null != LBLevel)
		{
			UtilitySetting.SET_LABEL(LBLevel, lv + UtilitySetting.GetAvatarLevelDesc(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel), Color.yellow);
		}
	}

	private void setCharGuildRoleLabel()
	{
		if (null != LBTitleText)
		{
			UtilitySetting.SET_LABEL(LBTitleText, S03_DATA_OBJECT.Instance.GET_MESSAGE(149), Color.white);
		}
	}

	private void setCharGuildLabel()
	{
		if (null != LBGuildText)
		{
			UtilitySetting.SET_LABEL(LBGuildText, S03_DATA_OBJECT.Instance.GET_MESSAGE(104), Color.white);
		}
	}

	private void setCharTribeLabel()
	{
		if (null != LBTribeText)
		{
			UtilitySetting.SET_LABEL(LBTribeText, S03_DATA_OBJECT.Instance.GET_MESSAGE(148), Color.white);
		}
	}

	private void setBtnSaveLabel()
	{
		if (null != LBStatSaveText)
		{
			UtilitySetting.SET_LABEL(LBStatSaveText, S03_DATA_OBJECT.Instance.GET_MESSAGE(147), Color.white);
		}
	}

	/// <summary>
	/// Shows the session's unspent points, not the stored total, so it must be called after every
	/// change to currStatPoint.
	/// </summary>
	private void setCurrStatPointLabel()
	{
		if (null != LBStatPoint)
		{
			UtilitySetting.SET_LABEL(LBStatPoint, $"{currStatPoint:n0}", Color.white);
		}
	}

	/// <summary>
	/// Formats the step with a leading space and plus sign and no thousands separator. A step of
	/// 100 gives " +100".
	/// </summary>
	private void setPlusStatPointLabel(int plusStatPoint)
	{
		if (null != LBStatAddPoint)
		{
			UtilitySetting.SET_LABEL(LBStatAddPoint, $" +{plusStatPoint}", Color.white);
		}
	}

	/// <summary>
	/// Writes the Dex base stat value. Callers pass either the working mWisdom or the stored
	/// mWisdom.
	/// </summary>
	private void setStatDexPowerLabel(int power)
	{
		if (null != LBDex)
		{
			UtilitySetting.SET_LABEL(LBDex, $"{power:n0}", Color.white);
		}
	}

	private void setStatStrengthPowerLabel(int power)
	{
		if (null != LBStregh)
		{
			UtilitySetting.SET_LABEL(LBStregh, $"{power:n0}", Color.white);
		}
	}

	private void setStatManaPowerLabel(int power)
	{
		if (null != LBMana)
		{
			UtilitySetting.SET_LABEL(LBMana, $"{power:n0}", Color.white);
		}
	}

	private void setStatVitalityPowerLabel(int power)
	{
		if (null != LBVitality)
		{
			UtilitySetting.SET_LABEL(LBVitality, $"{power:n0}", Color.white);
		}
	}

	/// <summary>
	/// Writes the same caption with the same message id as setBtnSaveLabel.
	/// </summary>
	private void setSaveStatPointLabel()
	{
		if (null != LBStatSaveText)
		{
			UtilitySetting.SET_LABEL(LBStatSaveText, S03_DATA_OBJECT.Instance.GET_MESSAGE(147), Color.white);
		}
	}

	private void setStatPointLabel()
	{
		if (null != LBStatPointText)
		{
			UtilitySetting.SET_LABEL(LBStatPointText, S03_DATA_OBJECT.Instance.GET_MESSAGE(146), Color.white);
		}
	}

	private void setStatDexLabel()
	{
		if (null != LBDexText)
		{
			UtilitySetting.SET_LABEL(LBDexText, S03_DATA_OBJECT.Instance.GET_MESSAGE(145), Color.white);
		}
	}

	private void setStatStrengthLabel()
	{
		if (null != LBStreghText)
		{
			UtilitySetting.SET_LABEL(LBStreghText, S03_DATA_OBJECT.Instance.GET_MESSAGE(144), Color.white);
		}
	}

	private void setStatManaLabel()
	{
		if (null != LBManaText)
		{
			UtilitySetting.SET_LABEL(LBManaText, S03_DATA_OBJECT.Instance.GET_MESSAGE(143), Color.white);
		}
	}

	private void setStatVitalityLabel()
	{
		if (null != LBVitalityText)
		{
			UtilitySetting.SET_LABEL(LBVitalityText, S03_DATA_OBJECT.Instance.GET_MESSAGE(142), Color.white);
		}
	}

	private void setStatTitleLabel()
	{
		if (null != LBStatDivisionText)
		{
			UtilitySetting.SET_LABEL(LBStatDivisionText, S03_DATA_OBJECT.Instance.GET_MESSAGE(141), Color.white);
		}
	}

	/// <summary>
	/// Shows each of the four potion counters from the stored entry only when it is above zero,
	/// with n0 formatting. For example, 1500 is shown as "1,500", while 0 hides the label.
	/// </summary>
	private void setDrugStat()
	{
		int mLifePotion = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLifePotion;
		int mManaPotion = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mManaPotion;
		int mStrengthPotion = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrengthPotion;
		int mWisdomPotion = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdomPotion;
		if (mLifePotion > 0)
		{
			Vitality_Drug.text = mLifePotion.ToString("n0");
			Vitality_Drug.gameObject.SetActive(true);
		}
		else
		{
			Vitality_Drug.gameObject.SetActive(false);
		}
		if (mManaPotion > 0)
		{
			Mana_Drug.text = mManaPotion.ToString("n0");
			Mana_Drug.gameObject.SetActive(true);
		}
		else
		{
			Mana_Drug.gameObject.SetActive(false);
		}
		if (mStrengthPotion > 0)
		{
			Strengh_Drug.text = mStrengthPotion.ToString("n0");
			Strengh_Drug.gameObject.SetActive(true);
		}
		else
		{
			Strengh_Drug.gameObject.SetActive(false);
		}
		if (mWisdomPotion > 0)
		{
			Dex_Drug.text = mWisdomPotion.ToString("n0");
			Dex_Drug.gameObject.SetActive(true);
		}
		else
		{
			Dex_Drug.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Discards all working changes. It reloads tempInfo from the stored entry, sets the step back
	/// to 1 and zeroes every pending counter, then redraws labels, previews, minus buttons, PvP
	/// figures, potions and guild data. It leaves currStatPoint untouched; callers that also need a
	/// fresh unspent pool set it themselves.
	/// </summary>
	private void reset()
	{
		tempInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
		defaultPlusStatPoint = 1;
		currStatPointIndex = 0;
		tempUp_Vitiality_Stat = 0;
		tempUp_Mana_Stat = 0;
		tempUp_Strength_Stat = 0;
		tempUp_Dex_Stat = 0;
		// Labels are redrawn from the stored entry, not tempInfo, though the two now hold the same
		// data.
		setCharLvLabel(UtilitySetting.GetCharLv(UtilitySetting.CURR_AVATAR_INDEX));
		setStatVitalityPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality);
		setStatManaPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi);
		setStatStrengthPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength);
		setStatDexPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom);
		setVitalityLabel();
		setEffortLabel();
		setATKLabel();
		setDefenceLabel();
		setLifeValueLabel(S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setEffortValueLabel(S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setATKValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setDEFValueLabel(S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setATKSuccessLabel();
		setATKDodgeLabel();
		setElementATKPowerLabel();
		setElementDEFPowerLabel();
		setCRTPowerLabel();
		setCowPointLabel();
		setATKSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setElementATKPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setATKDodgeSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setElementDEFPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setCriticalPowerValueLabel(S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo));
		setCowPointValueLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint);
		LBGuildPoint.text = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint.ToString("n0");
		setPlusStatPointLabel(defaultPlusStatPoint);
		// With tempInfo just reloaded, each preview compares the stored entry with itself. Running
		// this before the SetTemp*Btn calls also refreshes the buff overlay.
		updateAvatarAbilibyInfo();
		// The counters were zeroed above, so these calls hide every minus button and pending count
		// and show every plus icon.
		SetTempVitaialityBtn();
		SetTempManaBtn();
		SetTempStrengthBtn();
		SetTempDexBtn();
		setCowPointValueLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint);
		// Shows the first and second entries of the kill-point array separated by a slash, without
		// number formatting.
		PvPValue.text = $"{S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[0]}/{S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[1]}";
		LBGuildPoint.text = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint.ToString("n0");
		// Potion counters and guild data are refreshed last, from the stored entry.
		setDrugStat();
		setCharGuildData();
	}
}
