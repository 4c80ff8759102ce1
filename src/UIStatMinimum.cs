/*
 * Shows the current avatar's stats on a panel and, when an inventory item is tapped, previews how
 * each stat would change if that item were equipped. Each value is computed by S03_DATA_OBJECT
 * from a working copy of the global avatar entry, paired with the first in-game player's avatar
 * info. InitStatInfo stores these values as the baseline, and changeStatInfo compares a preview
 * against that baseline through setStatValue. Broadcast listeners that are registered only while
 * the panel is enabled drive the preview, the return to the baseline and full refreshes. A
 * TweenPosition slides the panel open and closed, and two toggle buttons swap places when each
 * slide ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStatMinimum : MonoBehaviour {

	/// <summary>
	/// Caption labels that the set...Label helpers fill from the message table; an unassigned one
	/// is skipped rather than failing.
	/// </summary>
	public UILabel LBAttackSuccessText;
	public UILabel LBAttackDodgeText;
	public UILabel LBElementAtkPowerText;
	public UILabel LBElementDefenceText;
	public UILabel LBCriticalText;

	/// <summary>
	/// Value labels written by setStatValue, which returns early on a null label, so any of them
	/// may be left unassigned.
	/// </summary>
	public UILabel LBStaminaValue;
	public UILabel LBEffortValue;
	public UILabel LBAttackValue;
	public UILabel LBDefenceValue;
	public UILabel LBAttackSuccessValue;
	public UILabel LBAttackDodgeValue;
	public UILabel LBElementAtkPowerValue;
	public UILabel LBElementDefenceValue;
	public UILabel LBCriticalValue;

	/// <summary>
	/// Expects at least two entries: Open_Tween disables the collider of index 0, and Close_Tween
	/// disables the collider of index 1.
	/// </summary>
	public GameObject[] TweenPosButton;
	public UILabel LB_FightPower;
	
	// Character에 현재 탭되어 있는 장비의 StatInfo를 알아야 변경된 수치를 찍을 수 있음.
	// 장비 탭하면서 보여주는 데이터는 이 장비를 장착해야지만 변하는 수치를 보여주는 개념.
	private G_AVATAR_INFO currAvatarInfo = new G_AVATAR_INFO();
	// 현재 능력치
	private int staminaValue;
	private int effortValue;
	private int attackValue;
	private int defenceValue;
	private int attackSuccessValue;
	private int attackDodgeValue;
	private int elementAtkPowerValue;
	private int elementDefenceValue;
	private int criticalValue;
	private int fightPowerValue;

	/// <summary>
	/// Cached by Initialize, and Open_Tween and Close_Tween dereference it, so Initialize must run
	/// before either tween is started.
	/// </summary>
	private TweenPosition tweenPos = null;

	public void Initialize() {

		// A result of 0 takes the refresh branch of initialize, which loads the avatar and fills
		// both the captions and the values.
		this.initialize(0);

		this.tweenPos = GetComponent<TweenPosition>();
		// Starts in the closed state, with button 0 shown and button 1 hidden, because
		// OnFinished_Tween reads this state to tell which slide ended.
		this.TweenPosButton[0].gameObject.SetActive(true);
		this.TweenPosButton[1].gameObject.SetActive(false);
		return;
	}

	/// <summary>
	/// Reloads the avatar and recomputes the baseline like initialize does, but leaves the caption
	/// labels as they are.
	/// </summary>
	public void Reset() {

		this.currAvatarInfo.Initialize();
		this.currAvatarInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]);
		this.InitStatInfo(this.currAvatarInfo);
		return;
	}

	public void Open_Tween() {

		this.tweenPos.enabled = true;
		// The pressed button stays untappable during the slide; OnFinished_Tween re-enables the
		// collider of whichever button it shows.
		this.TweenPosButton[0].GetComponent<BoxCollider>().enabled = false;
		// Raises the panel by 50 on y at a fixed x of 66.5; Close_Tween uses the same two points
		// in reverse.
		this.tweenPos.from = new Vector3(66.5f, 0.0f, 0.0f);
		this.tweenPos.to = new Vector3(66.5f, 50.0f, 0.0f);
		// Restarting from the beginning makes the new from and to values take effect instead of
		// continuing an earlier run.
		this.tweenPos.ResetToBeginning();
		return;
	}

	public void Close_Tween() {

		this.tweenPos.enabled = true;
		this.TweenPosButton[1].GetComponent<BoxCollider>().enabled = false;
		this.tweenPos.from = new Vector3(66.5f, 50.0f, 0.0f);
		this.tweenPos.to = new Vector3(66.5f, 0.0f, 0.0f);
		this.tweenPos.ResetToBeginning();	
		return;
	}

	public void OnFinished_Tween() {

		// 현재 Tween 상태가 Open 상태라면
		if(this.TweenPosButton[0].gameObject.activeSelf == true) {
			this.TweenPosButton[0].gameObject.SetActive(false);
			this.TweenPosButton[1].gameObject.SetActive(true);
			this.TweenPosButton[1].GetComponent<BoxCollider>().enabled = true;
		}
		// 현재 Tween 상태가 Close 상태이며
		else {
			this.TweenPosButton[0].gameObject.SetActive(true);
			this.TweenPosButton[1].gameObject.SetActive(false);
			this.TweenPosButton[0].GetComponent<BoxCollider>().enabled = true;
		}
	}

	void OnEnable() {

		// The ids and delegates here must match those in OnDisable exactly, or the removal misses
		// and a handler stays registered.
		BroadCastMessenger<int, int, int>.AddListener(8, this.OnClick_Inven_Item);
		BroadCastMessenger<int>.AddListener(9, this.OnClick_Inven_Item_ExitBtn);
		// 아이템 장착 팝업, 제작 팝업에서 아이템 지급시에 수치 업데이트용.
		BroadCastMessenger<int>.AddListener(22, this.initialize);
		
	}

	void OnDisable() {

		// With the listeners removed, a disabled panel no longer recomputes stats when these
		// events fire.
		BroadCastMessenger<int, int, int>.RemoveListener(8, this.OnClick_Inven_Item);
		BroadCastMessenger<int>.RemoveListener(9, this.OnClick_Inven_Item_ExitBtn);
		BroadCastMessenger<int>.RemoveListener(22, this.initialize);
	}

	private void initialize(int result) {

		// A nonzero result leaves every label unchanged; only 0 reloads the avatar and redraws the
		// panel.
		if(result == 0) {
			this.currAvatarInfo.Initialize();
			// Initialize followed by Assign refreshes the working copy from the global entry at
			// CURR_AVATAR_INDEX, the same sequence used by Reset and OnClick_Inven_Item.
			this.currAvatarInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]);

			// 명중
			this.setATKSuccessLabel();
			// 회피
			this.setATKDodgeLabel();
			// 속성공격력
			this.setElementATKPowerLabel();
			// 속성방어력
			this.setElementDEFPowerLabel();
			// 치명타
			this.setCRTPowerLabel();

			// The captions are set first, and then the baseline is reset to this freshly loaded
			// avatar.
			this.InitStatInfo(this.currAvatarInfo);
		}

		return;
	}
	
	// 장비 아이템 Tap
	public void OnClick_Inven_Item(int currIndex, int equipSlotIndex, int invenInfoIndex) {
		// Each tap reloads the working copy, so the preview starts from the latest global data and
		// not from an earlier preview.
		this.currAvatarInfo.Initialize();
		this.currAvatarInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]);

		// The tapped item is looked up by invenInfoIndex in the working copy's inventory.
		ITEM_FACTOR tempItem = this.currAvatarInfo.mInventoryInfo[invenInfoIndex];

		// 해당 Item Type이 악세사리 트랜스포머일 시에는 변하는 장비스탯을 표시해주지 않는다
		if(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(tempItem.mIndex) == 1) {
			// Returning here leaves the labels exactly as they were before the tap.
			return;
		}

		// The change is applied to a separate avatar, so the working copy and the stored baseline
		// are untouched by the preview.
		G_AVATAR_INFO tempAvatarInfo = new G_AVATAR_INFO();
		tempAvatarInfo.Initialize();
		tempAvatarInfo.Assign(this.currAvatarInfo);

		// 들고 있는 아이템보다 장비한 아이템의 레벨이 높으면 , 임시 레벨도 변환 시켜준다
		if (InGameManager.Instance.Players[0].AvatarInfo.mLevel < S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA (tempItem.mIndex)) {

			tempAvatarInfo.mLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA (tempItem.mIndex); 
		
		}

		// A negative slot index skips the preview entirely and leaves the labels unchanged.
		if(equipSlotIndex >= 0) {
			// The tapped item replaces whatever the copy held in that slot, and the resulting
			// stats are then compared with the baseline fields.
			tempAvatarInfo.mEquipInfo[equipSlotIndex] = tempItem;
			this.changeStatInfo(tempAvatarInfo);
		}
		return;
	}

	private void OnClick_Inven_Item_ExitBtn(int isEquip) {

		// Redraws the baseline values, which clears any arrows and colours left by a preview.
		this.InitStatInfo(this.currAvatarInfo);
		return;
	}

	// 현재 나의 Stat 으로 Curr장비 착용 Stat으로 변경됨.
	private void InitStatInfo(G_AVATAR_INFO avatarInfo) {

		// 체력
		this.staminaValue = S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 투지
		this.effortValue = S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 공격
		this.attackValue = S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 방어
		this.defenceValue = S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 명중
		this.attackSuccessValue = S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 회피
		this.attackDodgeValue = S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 속성공격력
		this.elementAtkPowerValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 속성방어력
		this.elementDefenceValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		//치명타
		this.criticalValue = S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		//전투력
		this.fightPowerValue = S03_DATA_OBJECT.Instance.GET_CHARACTER_FIGHTING_POWER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);

		// Passing the same value as both current and next makes the difference zero, so every
		// label is drawn in white with no arrow.
		this.setStatValue(this.LBStaminaValue, this.staminaValue, this.staminaValue);
		this.setStatValue(this.LBEffortValue, this.effortValue, this.effortValue);
		this.setStatValue(this.LBAttackValue, this.attackValue, this.attackValue);
		this.setStatValue(this.LBDefenceValue, this.defenceValue, this.defenceValue);
		this.setStatValue(this.LBAttackSuccessValue, this.attackSuccessValue, this.attackSuccessValue);
		this.setStatValue(this.LBAttackDodgeValue, this.attackDodgeValue, this.attackDodgeValue);
		this.setStatValue(this.LBElementAtkPowerValue, this.elementAtkPowerValue, this.elementAtkPowerValue);
		this.setStatValue(this.LBElementDefenceValue, this.elementDefenceValue, this.elementDefenceValue);
		this.setStatValue(this.LBCriticalValue, this.criticalValue, this.criticalValue);
		this.setStatValue(this.LB_FightPower,this.fightPowerValue, this.fightPowerValue);
		return;
	}

	// 장착 해제하고 있는 Stat으로 변경됨.
	private void changeStatInfo(G_AVATAR_INFO avatarInfo) {

		// 체력
		int staminaValue = S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 투지
		int effortValue = S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 공격
		int attackValue = S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 방어
		int defenceValue = S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 명중
		int attackSuccessValue = S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 회피
		int attackDodgeValue= S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 속성공격력
		int elementAtkPowerValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		// 속성방어력
		int elementDefenceValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		//치명타
		int criticalValue = S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);
		//전투력
		int fightPowerValue = S03_DATA_OBJECT.Instance.GET_CHARACTER_FIGHTING_POWER(avatarInfo, InGameManager.Instance.Players[0].AvatarInfo);

		// The locals shadow the fields: this.x is the baseline from the last InitStatInfo, the
		// bare name is the preview, and the fields themselves are not changed.
		this.setStatValue(this.LBStaminaValue, this.staminaValue, staminaValue);
		this.setStatValue(this.LBEffortValue, this.effortValue, effortValue);
		this.setStatValue(this.LBAttackValue, this.attackValue, attackValue);
		this.setStatValue(this.LBDefenceValue, this.defenceValue, defenceValue);
		this.setStatValue(this.LBAttackSuccessValue, this.attackSuccessValue, attackSuccessValue);
		this.setStatValue(this.LBAttackDodgeValue, this.attackDodgeValue, attackDodgeValue);
		this.setStatValue(this.LBElementAtkPowerValue, this.elementAtkPowerValue, elementAtkPowerValue);
		this.setStatValue(this.LBElementDefenceValue, this.elementDefenceValue, elementDefenceValue);
		this.setStatValue(this.LBCriticalValue, this.criticalValue, criticalValue);
		this.setStatValue(this.LB_FightPower,this.fightPowerValue,fightPowerValue);
	}

	/// <summary>
	/// Writes nextValue with group separators and colours it by the direction of change. A lower
	/// value than currValue is red with ▼, a higher one is green with ▲, and an equal one is white.
	/// For example, currValue 1200 and nextValue 1350 give a difference of -150, so the label reads
	/// 1,350▲ in green.
	/// </summary>
	private void setStatValue(UILabel label, int currValue, int nextValue) {
		if(label == null) {
			return;
		}

		int compare = currValue - nextValue;
		if(compare > 0) {
			Color32 color = new Color32(255, 73, 73, 255);
			UtilitySetting.SET_LABEL(label, string.Format("{0:n0}▼", nextValue), color); 
		}
		else if(compare < 0) {
			Color32 color = new Color32(86, 255, 126, 255);
			UtilitySetting.SET_LABEL(label, string.Format("{0:n0}▲", nextValue), color);
		}
		else {
			Color32 color = Color.white;
			UtilitySetting.SET_LABEL(label, string.Format("{0:n0}", nextValue), color);
		}
		return;
	}
	
	/// <summary>
	/// Each caption helper puts one message-table text, by a fixed id, into its label in white;
	/// initialize calls all five before it fills the values.
	/// </summary>
	private void  setCRTPowerLabel() {
		if(null != this.LBCriticalText) {
			UtilitySetting.SET_LABEL(this.LBCriticalText, S03_DATA_OBJECT.Instance.GET_MESSAGE(155), Color.white);
		}
		
		return;
	}

	private void setElementDEFPowerLabel() {
		if(null != this.LBElementDefenceText) {
			UtilitySetting.SET_LABEL(this.LBElementDefenceText, S03_DATA_OBJECT.Instance.GET_MESSAGE(154), Color.white);
		}
		
		return;
	}

	private void setElementATKPowerLabel() {
		if(null != this.LBElementAtkPowerText) {
			UtilitySetting.SET_LABEL(this.LBElementAtkPowerText, S03_DATA_OBJECT.Instance.GET_MESSAGE(153), Color.white);
		}
		
		return;
	}
	
	private void setATKDodgeLabel() {	
		if(null != this.LBAttackDodgeText) {
			UtilitySetting.SET_LABEL(this.LBAttackDodgeText, S03_DATA_OBJECT.Instance.GET_MESSAGE(152), Color.white);
		}

		return;
	}
	
	private void setATKSuccessLabel() {
		if(null != this.LBAttackSuccessText) {
			UtilitySetting.SET_LABEL(this.LBAttackSuccessText, S03_DATA_OBJECT.Instance.GET_MESSAGE(124), Color.white);
		}
		
		return;
	}
}
