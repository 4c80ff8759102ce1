/*
 * Drives one slot button in the character-selection list. Initialize fills in the name, level and
 * tribe visuals for a slot index, and marks the slot active only when the name is non-empty. An
 * active slot sends clicks to the CHARSELECT panel's change handler with its slot index. An
 * inactive slot sends clicks to the panel's create handler instead, so one button serves both
 * existing characters and empty create slots. The selected look is switched from outside through
 * IsSelectedCharacter.
 */
using UnityEngine;
using Global;


public class CharacterBtnUiInfo : MonoBehaviour {


	public UILabel CharacterNameLabel;
	public UILabel CharacterLvLabel;
	public UISprite CharacterSelectSpr;
	public UISprite CharacterBgSpr;

	public UISprite CharacterTribeIcon;

	public UISprite CharacterCreateIcon;

	public UISprite[] SPTribeLight;

	public TweenRotation TRTribeLight;

	public UISprite IMG_Limit_LockIcon;

	/// <summary>
	/// Set by reset from the name length, and decides which of the two click handlers reacts.
	/// </summary>
	bool isActivate = false;
	/// <summary>
	/// Stays -1 until reset stores the slot, and the level label reads the global avatar entry at
	/// this index.
	/// </summary>
	int currSlotIndex = -1;

	//==================================================================================================//

	#region Interface_Function

	public void Initialize(string charName, int charLv, int charTribe, int slotIndex)
	{
		reset(charName, charLv, charTribe, slotIndex);
	}

	public void IsSelectedCharacter(bool isSelected)
    {
		setCharSelectSprIcon(isSelected);
    }

	public void OnClickCharacterCreate()
    {
		// Returns early when the slot holds a character, so only empty slots reach the panel's
		// create flow.
		if (isActivate == true)
        {
			return; 
        }
		// Looks up the active CHARSELECT panel of the TITLE scene on every click instead of
		// keeping a reference.
		CHARSELECTPanelUI CHARSELECTPANEL_UI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARSELECT").CurrSceneUIObj.GetComponent<CHARSELECTPanelUI>();

		if (null != CHARSELECTPANEL_UI)
        {
			CHARSELECTPANEL_UI.OnClickCharacterCreate();
        }
    }

	public void OnClickCharacterSelect()
    {

		// The opposite guard to the create handler: only slots that hold a character react.
		if (isActivate == false)
		{
			return;
		}
		CHARSELECTPanelUI CHARSELECTPANEL_UI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARSELECT").CurrSceneUIObj.GetComponent<CHARSELECTPanelUI>();

		if (null != CHARSELECTPANEL_UI)
		{
			// Passes the stored slot index so the panel knows which character was picked.
			CHARSELECTPANEL_UI.OnClickCharacterChange(currSlotIndex);
		}
	}

	#endregion
	//==================================================================================================//

	#region Private_Function

	private void setCharNameLabel(string charName)
    {
		if (null != CharacterNameLabel)
		{
			CharacterNameLabel.text = charName;
		}
    }

	private void setCharLvLabel(int charLv)
    {
		if (null != CharacterLvLabel)
		{
			// The text is the number, a space, then a level description read from the global
			// avatar info at currSlotIndex. For example, charLv 12 gives "12 " followed by that
			// description.
			CharacterLvLabel.text = charLv + " " + UtilitySetting.GetAvatarLevelDesc(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currSlotIndex].mLevel);
			// Hides the level label when the level is zero or less.
			setActive(charLv > 0 ? true : false, CharacterLvLabel.gameObject);
		}

    }

	private void setCharTribeIcon(int tribeIndex)
    {
		// Stays empty for any index no case matches, so a create slot's tribe icon is cleared.
		string tribeSprName = string.Empty;
		// Each tribe sets its icon, both light sprites to the same "_L" variant, and its own
		// selection background; these cases need two SPTribeLight entries and an assigned
		// CharacterSelectSpr.
		switch (tribeIndex)
        {
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768:
				tribeSprName = "UI_IMG_INFLUENCE01";
				SPTribeLight[0].spriteName = "UI_IMG_INFLUENCE01_L";
				SPTribeLight[1].spriteName = "UI_IMG_INFLUENCE01_L";
				CharacterSelectSpr.spriteName = "UI_IMG_CHA_SELECT_BG";
				break;
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA:
				tribeSprName = "UI_IMG_INFLUENCE02";
				SPTribeLight[0].spriteName = "UI_IMG_INFLUENCE02_L";
				SPTribeLight[1].spriteName = "UI_IMG_INFLUENCE02_L";
				CharacterSelectSpr.spriteName = "UI_IMG_CHA_SELECT_BG02";
				break;
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO:
				tribeSprName = "UI_IMG_INFLUENCE03";
				SPTribeLight[0].spriteName = "UI_IMG_INFLUENCE03_L";
				SPTribeLight[1].spriteName = "UI_IMG_INFLUENCE03_L";
				CharacterSelectSpr.spriteName = "UI_IMG_CHA_SELECT_BG03";
				break;
        }
		if (null != CharacterTribeIcon)
		{
			CharacterTribeIcon.spriteName = tribeSprName;

		}

		// Indices below 3 count as an existing character's tribe and hide the create and lock
		// icons; any other value is treated as an empty slot.
		if (tribeIndex < 3)
		{
			if (null != CharacterCreateIcon)
			{
				setActive(false, CharacterCreateIcon.gameObject);
				IMG_Limit_LockIcon.gameObject.SetActive(false);
			}

		}
		else
		{
			if (null != CharacterCreateIcon)
			{
				setActive(true, CharacterCreateIcon.gameObject);
				// The lock shows when total creation is limited, or when all three tribes are
				// limited; with only one or two tribes limited, another tribe can still be chosen,
				// so the slot stays unlocked.
				if(S01_GLOBAL_OBJECT.Instance.LimitTotalCreateState ==1||(S01_GLOBAL_OBJECT.Instance.LimiTribe1_CreateState == 1 && S01_GLOBAL_OBJECT.Instance.LimiTribe2_CreateState == 1 && S01_GLOBAL_OBJECT.Instance.LimiTribe3_CreateState == 1))
				{
					IMG_Limit_LockIcon.gameObject.SetActive(true);
				}
				else
				{
					IMG_Limit_LockIcon.gameObject.SetActive(false);
				}
			}
		}

	}

	private void setCharSelectSprIcon(bool isSelected)
    {
		if (null != CharacterSelectSpr)
		{
			// The highlight and the plain background are always shown opposite to each other.
			setActive(isSelected, CharacterSelectSpr.gameObject);
		}
		if (CharacterBgSpr != null)
        {
			setActive(!isSelected, CharacterBgSpr.gameObject);
        }
    }

	private void setActive(bool isActive, GameObject obj)
    {
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, obj);
	}

	private void reset(string charName, int charLv, int charTribe, int slotIndex)
    {
		// The slot index must be stored before setCharLvLabel reads it.
		currSlotIndex = slotIndex;
		setCharNameLabel(charName);
		setCharLvLabel(charLv);
		setCharTribeIcon(charTribe);
		// Runs after the tribe icon step, which may have renamed the select sprite, so every slot
		// starts unselected.
		setCharSelectSprIcon(false);

		// An empty name marks a create slot.
		if (charName.Length <= 0)
		{
			isActivate = false;
		}
		else
        {
			isActivate = true;
        }
    }

	#endregion
	//==================================================================================================//
}
