/*
 * Drives one row of a skill list. SetSkillDataType stores the skill index, item index and display
 * mode, then SetSkillData fills in the name, icon, level text and descriptions. It also picks a
 * SkillItemStatus, which decides which status objects and buttons are shown. The mode in
 * currSkillVisibletype chooses where clicks go: 0 sends them out through BroadCastMessenger, and
 * other values forward them to the auto-setting panel of the active UIOption. Before any new state
 * enables its objects, every status object is hidden. The learn handler checks skill points and
 * max level against the same data the row shows, then asks the network object to spend points.
 */
using UnityEngine;

public class UISkillItem_New : MonoBehaviour {
	
	/// <summary>
	/// Display states of the row: setSkillStatus picks one, and SekSkillStatusInfo turns each into
	/// a set of visible objects and a learn-button look.
	/// </summary>
	private enum SkillItemStatus {
		None = 0,
		NOT_LEARN_SKILL,
		IMPOSSIBLE_REGIST_SKILL,
		REGIST_SKILL,
		NOT_REGIST_SKILL,
		OPTION_AUTO_HUNTING,
	}

	// skill name
	public UILabel SkillName;
	/// <summary>
	/// Item position passed along with the skill index on every click route.
	/// </summary>
	public int CurrItemIndex { get; set; }

	// skill level
	public UILabel SkillLevel;
	
	/// <summary>
	/// Skill whose data the row shows; it is set only by SetSkillDataType and read by every handler
	/// and by SetOptionSkillInfo.
	/// </summary>
	public int CurrSkillIndex { get; private set; }
	
	public UILabel SkillDesc_1;
	public UILabel SkillDesc_2;
	public UILabel SkillDesc_3;
	public UILabel SkillDesc_4;
	
	public UISprite SkilIcon;

	// 선택시 나타나는 오브젝트
	public GameObject SelectObj;
	
	// 스킬 미습득 중일때.
	public GameObject NotLearn_Status_Obj;
	
	// 장착 중일때.
	public GameObject Regist_Status_Obj;
	
	// 옵션 세팅 중일때.
	public GameObject OptionObj;
		
	// 장착 중화된 버튼 
	public GameObject RegistrationBtn;
	
	// 스킬 습득 / 강화 버튼.
	public UIButton LearnButton;
	public UILabel LearnBtnLabel;
	
	// 스킬 습득 / 강화 버튼.
	public GameObject LearnBtn_Block_Obj;

	public UILabel SelectedSkillManaCostLabel;
	public UILabel CurrSkillManaCost;
	/// <summary>
	/// SetOptionSkillInfo indexes these directly at 0, 1 and 2, so both arrays need at least three
	/// slots when the row is in auto-hunting mode; null slots are skipped.
	/// </summary>
	public UILabel[] SelectedSkillOptionLabels;
	public UILabel[] SelectedSkillOptionValueLabels;

	// Skill Status Check
	private SkillItemStatus SkillStatus = SkillItemStatus.None;
	/// <summary>
	/// 0 is the normal skill list and 1 is the auto-hunting option list. Click handlers treat any
	/// non-zero value like 1, while setSkillStatus and setActiveLearnBtn test for exactly 1.
	/// </summary>
	private int currSkillVisibletype;

	public void OnClickSelectSkillItem() {
		// Effect Sound
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Normal list: the selection goes out as message 12 with the skill and item index to
		// whatever listeners are registered.
		if (0 == currSkillVisibletype) {
			BroadCastMessenger<int, int>.Broadcast(12, this.CurrSkillIndex, CurrItemIndex);
		} else {
			// 캐릭터 스킬 자동 설정에서 발동한 버튼인경우.
			UIObj curr_ui_obeject = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption");
			// Each lookup step can find nothing when the option UI is not open, and the click then
			// does nothing beyond the sound.
			if(null != curr_ui_obeject) {
				UIOption CurrUIOption = curr_ui_obeject.CurrSceneUIObj.GetComponent<UIOption>();
				if(null != CurrUIOption) {
					CurrUIOption.uiObjContents[(int)UIOption.E_PANNEL_TYPE.AUTO_SETTING].GetComponent<AutoHuntingOptionSetting>().UiOptionSkillList.SetSkillInfo(this.CurrSkillIndex, this.CurrItemIndex);
				}
			}
		}
	}
	
	// 스킬 등록 버튼.
	public void OnClickRegistrationSelectedSkillItem() {
		// A negative level means the skill is not learned, so registration is refused before any
		// sound plays.
		if (0 > UtilitySetting.GetCurrSkillLv(CurrSkillIndex)) {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(337), Color.red);
			return;
		}
		
		// Effect Sound
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		
		// Only attack-type skills can be registered; any other skill gets a red message and stops
		// here.
		if (false == UtilitySetting.IsCurrSkillTypeAttack(CurrSkillIndex)) {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(338), Color.red);
			return;
		}
		
		// Same routing as OnClickSelectSkillItem, but the normal list broadcasts message 13.
		if (0 == currSkillVisibletype) {
			BroadCastMessenger<int, int>.Broadcast(13, CurrSkillIndex, CurrItemIndex);
		} else {
			// 캐릭터 스킬 자동 설정에서 발동한 버튼인경우.
			UIObj curr_ui_obeject = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption");
			if(null != curr_ui_obeject) {
				UIOption CurrUIOption = curr_ui_obeject.CurrSceneUIObj.GetComponent<UIOption>();
				if(null != CurrUIOption) {
					CurrUIOption.uiObjContents[(int)UIOption.E_PANNEL_TYPE.AUTO_SETTING].GetComponent<AutoHuntingOptionSetting>().UiOptionSkillList.SetRegistrationCurrSkill(CurrSkillIndex);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs three checks in order: any skill points at all, enough points for this skill's cost,
	/// and level below the maximum. The first check that fails shows a red message and stops. For
	/// example, a cost of 3 with 2 points left fails the second check and shows message 335.
	/// </summary>
	public void OnClickLearnCurrSelectSkill() {
		// 스킬 포인트 못찍음.
		if (0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint) {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(335), Color.red);
			return;
		}
		
		// Effect Sound
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		
		int need_learn_point_count = S03_DATA_OBJECT.Instance.GET_NEED_LEARN_POINT_WITH_SKILL_DATA(this.CurrSkillIndex);
		if (need_learn_point_count > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint) {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(335), Color.red);
			return;
		}
		
		if (S03_DATA_OBJECT.Instance.GetMaxUpgradePoint(CurrSkillIndex) <= UtilitySetting.GetCurrSkillLv(CurrSkillIndex)) {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(336), Color.red);
			return;
		}

		// Refreshes the character panel's skill view before the request is sent; this step is
		// skipped when that panel is not active.
		UIObj curUiObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
		if(null != curUiObj) {
			UICharacterPanel _uiCharacterPanel = curUiObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
			if(null != _uiCharacterPanel) {
				_uiCharacterPanel.Skill.SetSkillInfo(CurrSkillIndex, CurrItemIndex);
			}
		}

		// When the skill is already in the network skill info, only one point is sent instead of
		// the full learn cost.
		if (true == UtilitySetting.IsContainNetSkillInfo(CurrSkillIndex)) {
			need_learn_point_count = 1;
		}
		 
		S02_NETWORK_OBJECT.Instance.T_USE_SKILL_POINT(need_learn_point_count, CurrSkillIndex);
	}
	/// <summary>
	/// The fields must be stored first, because SetSkillData's helpers read CurrSkillIndex and
	/// currSkillVisibletype from the fields rather than from their arguments.
	/// </summary>
	public void SetSkillDataType(int currSkillIndex, int curritemIndex, int type) {
		this.CurrItemIndex = curritemIndex;
		this.CurrSkillIndex = currSkillIndex;
		this.currSkillVisibletype = type;		
		SetSkillData(this.CurrSkillIndex, UtilitySetting.GetCurrSkillLv(CurrSkillIndex));
	}

	/// <summary>
	/// The level argument is only used for the level label; the status and learn-button state are
	/// recomputed from the skill's current level.
	/// </summary>
	public void SetSkillData(int currSkillIndex, int skillLv) {

		SkillName.text = S03_DATA_OBJECT.Instance.GET_NAME_WITH_SKILL_DATA(currSkillIndex);
		
		SkilIcon.spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(currSkillIndex)));
		setSkillLevel(currSkillIndex, skillLv);
		
		setSkillDesc(currSkillIndex);
		
		// setSkillStatus hides every status object before choosing a state, and SekSkillStatusInfo
		// then enables the objects for that state. Swapping these two calls would hide what was
		// just shown.
		setSkillStatus(currSkillIndex);
		SekSkillStatusInfo(SkillStatus);
		
		setActiveLearnBtn(currSkillIndex);
	}

	public void SetOnSelectSkillSpr(bool isActive) {
		SelectObj.SetActive(isActive);
	}
	
	/// <summary>
	/// Takes the first state that matches, in this order: auto-hunting mode, not learned (negative
	/// level), not attack type, already on a hotkey, and otherwise an attack skill not yet
	/// registered.
	/// </summary>
	public void setSkillStatus(int skillIndex) {
		SekSkillStatusInfo(SkillItemStatus.None);
		if (1 == currSkillVisibletype) {
			SkillStatus = SkillItemStatus.OPTION_AUTO_HUNTING;
			return;
		}
		if (0 > UtilitySetting.GetCurrSkillLv(skillIndex)) {
			SkillStatus = SkillItemStatus.NOT_LEARN_SKILL;
			return;
		}

		if (false == UtilitySetting.IsCurrSkillTypeAttack(skillIndex)) {
			SkillStatus = SkillItemStatus.IMPOSSIBLE_REGIST_SKILL;
			return;
		}

		if (UtilitySetting.IsContainHotkeySkillInfo(skillIndex)) {
			SkillStatus = SkillItemStatus.REGIST_SKILL;
			return;
		}
		
		SkillStatus = SkillItemStatus.NOT_REGIST_SKILL;
	}
	
	private void setSkillDesc(int skillIndex) {
		SkillDesc_1.text = S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA(skillIndex, 1);
		SkillDesc_2.text = S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA(skillIndex, 2);
		SkillDesc_3.text = S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA(skillIndex, 3);
		SkillDesc_4.text = S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_SKILL_DATA(skillIndex, 4);
	}
	
	private void setSkillLevel(int skillIndex, int lv) {
		// Clamps the level to 0..max before formatting. With a max of 5: -1 shows as a grey level
		// 0, 3 shows the level label with 3 in blue markup, and 7 becomes 5 and shows the
		// max-level message in orange.
		if (0 > lv) {
			lv = 0;
		}
		if (lv >= S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(skillIndex)) {
			lv = S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(skillIndex);
		}
		
		if (null != SkillLevel) {
			if (lv >= S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(skillIndex)) {
				SkillLevel.text = string.Format("[ffa264]{0}[-]", S03_DATA_OBJECT.Instance.GET_MESSAGE(353));
			}
			else if (0 == lv) {
				SkillLevel.text = string.Format("[999999]{0} {1}[-]", S03_DATA_OBJECT.Instance.GET_MESSAGE(169), lv);
			}
			else {
				SkillLevel.text = string.Format("{0} [84d8fe]{1}[-]", S03_DATA_OBJECT.Instance.GET_MESSAGE(169), lv);
			}
		}
	}

	/// <summary>
	/// Apart from the auto-hunting case, which also hides two objects, this only turns objects on.
	/// It relies on the None call in setSkillStatus to clear the previous state.
	/// </summary>
	private void SekSkillStatusInfo(SkillItemStatus status) {
		switch(status) {
		case SkillItemStatus.NOT_LEARN_SKILL:
			NotLearn_Status_Obj.SetActive (true);
			LearnButton.gameObject.SetActive(true);
			LearnButton.normalSprite = "UI_BTN_BLUE2_H56";
			LearnBtnLabel.text = "습득";
			break;
		// A learned non-attack skill shows only the red-styled learn button, with no registration
		// button or registered marker.
		case SkillItemStatus.IMPOSSIBLE_REGIST_SKILL:
			LearnButton.gameObject.SetActive(true);
			LearnButton.normalSprite = "UI_BTN_RED2_H56";
			LearnBtnLabel.text = "강화";
			break;
		case SkillItemStatus.REGIST_SKILL:
			Regist_Status_Obj.SetActive (true);
			LearnButton.gameObject.SetActive(true);
			LearnButton.normalSprite = "UI_BTN_RED2_H56";
			LearnBtnLabel.text = "강화";
			break;
		case SkillItemStatus.NOT_REGIST_SKILL:
			RegistrationBtn.gameObject.SetActive (true);
			LearnButton.gameObject.SetActive(true);
			LearnButton.normalSprite = "UI_BTN_RED2_H56";
			LearnBtnLabel.text = "강화";
			break;
		// Auto-hunting rows hide the learn button and instead show registration plus the mana and
		// option details.
		case SkillItemStatus.OPTION_AUTO_HUNTING:
			RegistrationBtn.gameObject.SetActive (true);
			Regist_Status_Obj.SetActive (false);
			LearnButton.gameObject.SetActive(false);
			
			SetOptionSkillInfo();
			       
            OptionObj.SetActive (true);
			break;
		default:
			NotLearn_Status_Obj.SetActive (false);
			Regist_Status_Obj.SetActive (false);
			RegistrationBtn.gameObject.SetActive (false);
			LearnButton.gameObject.SetActive(false);
			OptionObj.SetActive (false);
			break;
		}
	}

	/// <summary>
	/// Shows the block object over the learn button when learning cannot go ahead. Its checks
	/// mirror OnClickLearnCurrSelectSkill, so the cover matches what a click would reject.
	/// Auto-hunting rows never show it.
	/// </summary>
	private void setActiveLearnBtn(int skillIndex) {
		if (1 == currSkillVisibletype) {
			LearnBtn_Block_Obj.SetActive (false);
			return;
		}

		if (UtilitySetting.GetCurrSkillLv(skillIndex) >= S03_DATA_OBJECT.Instance.GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(skillIndex)) {
			LearnBtn_Block_Obj.SetActive(true);
			return;
		}
		if (0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint) {
			LearnBtn_Block_Obj.SetActive(true);
			return;
		}

		int need_learn_point_count = S03_DATA_OBJECT.Instance.GET_NEED_LEARN_POINT_WITH_SKILL_DATA(CurrSkillIndex);
		if (need_learn_point_count > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint) {
			LearnBtn_Block_Obj.SetActive(true);
			return;
		}

		LearnBtn_Block_Obj.SetActive(false);
	}

	/// <summary>
	/// Fills the auto-hunting detail panel from the skill's current level: mana cost, attack power
	/// with thousands separators and a percent suffix, and radius with an M suffix.
	/// </summary>
	private void SetOptionSkillInfo() {
		int skillLv = UtilitySetting.GetCurrSkillLv(this.CurrSkillIndex);

		UtilitySetting.SET_LABEL_FIXCOLOR(SelectedSkillManaCostLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(170));
		UtilitySetting.SET_LABEL_FIXCOLOR(CurrSkillManaCost, S03_DATA_OBJECT.Instance.GetManaSize(CurrSkillIndex, skillLv).ToString());
		
		// 기존 스킬 설정 - MagicPower.
		int curskillMagicValue = S03_DATA_OBJECT.Instance.GetApplyAttackPower(CurrSkillIndex, skillLv);
		// A positive attack power goes to slot 0 with the true flag; zero or a negative value goes
		// to slot 1 with false.
		if (0 < curskillMagicValue) {
			if (null != SelectedSkillOptionLabels[0]) {
				UtilitySetting.SetSkillOptionData_FixColor(SelectedSkillOptionLabels[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(412), true, Color.white);
			}
			if (null != SelectedSkillOptionValueLabels[0]) {
				UtilitySetting.SetSkillOptionData_FixColor(SelectedSkillOptionValueLabels[0], string.Format("{0:n0}(%)", curskillMagicValue), true, Color.white);
			}
		}
		else {
			if (null != SelectedSkillOptionLabels[1]) {
				UtilitySetting.SetSkillOptionData_FixColor(SelectedSkillOptionLabels[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(412), false, Color.white);
			}
			if (null != SelectedSkillOptionValueLabels[1]) {
				UtilitySetting.SetSkillOptionData_FixColor(SelectedSkillOptionValueLabels[1], string.Format("{0:n0}(%)", curskillMagicValue), false, Color.white);
			}
		}
		
		if (null != SelectedSkillOptionLabels[1]) {
			UtilitySetting.SetSkillOptionData_FixColor(SelectedSkillOptionLabels[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(412), false, Color.white);
		}
		if (null != SelectedSkillOptionValueLabels[1]) {
			UtilitySetting.SetSkillOptionData_FixColor(SelectedSkillOptionValueLabels[1], string.Format("{0:n0}(%)", curskillMagicValue), false, Color.white);
		}
		
		// 기존 스킬 설정 - 범위.
		if (null != SelectedSkillOptionLabels[2]) {
			UtilitySetting.SetSkillOptionData_FixColor(SelectedSkillOptionLabels[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(343), true, Color.white);
		}
		if (null != SelectedSkillOptionValueLabels[2]) {
			UtilitySetting.SetSkillOptionData_FixColor(SelectedSkillOptionValueLabels[2], string.Format("{0:n0}(M)", S03_DATA_OBJECT.Instance.GET_RADIUS_WITH_SKILL_DATA(CurrSkillIndex)), true, Color.white);
		}
	}
}
