using UnityEngine;

/// <summary>
/// Character creation panel of the title scene. It walks through its screens in E_CharCreateStep
/// order: tribe choice (TribeSelect), gender and presets (CharCustomizing with CharPreset), a
/// motion preview (CharPreview) and the name input (CharNickName), sends the new avatar with
/// T_CREATE_AVATAR and goes back to character select when the server has made it.
/// Tribe and gender are 0-based on these screens and 1-based in the avatar data; hair, face and
/// weapon are 1-based in both.
/// </summary>
public class CHARCREATEPanelUI : UIObj
{
	public TribeSelect TribeSelectUI;

	public CharCustomizing CharCustomizingUI;

	public CharPreview CharPreviewUI;

	public CharNickName CharNickNameUI;

	/// <summary>
	/// Main camera's background animations; TribeSelect plays the chosen tribe's through it.
	/// </summary>
	public CharacterCreate_Camera CharacterCam { get; private set; }

	private int currStep;

	public override void Initialize(int depth)
	{
		setData(UtilitySetting.E_SCENE_TYPE.TITLE, base.gameObject);
		reset();
		base.Initialize(depth);
	}

	public override void ActivateUI()
	{
		// TribeSelect plays the tribe background as soon as it shows, so the camera comes first.
		CharacterCam = Camera.main.GetComponent<CharacterCreate_Camera>();
		setactivate(true);
		ChangeStep((int)E_CharCreateStep.TribeSelect);
		base.ActivateUI();
	}

	public override void DeActivateUI()
	{
		base.DeActivateUI();
		CharCustomizingUI.Reset();
		CharPreviewUI.ClearCharacterModel();
		setActiveAllContents(false);
		setactivate(false);
	}

	public void ChangeStep(int nextStep)
	{
		int prevStep = currStep;
		currStep = nextStep;
		CharPreset charPreset = CharCustomizingUI.CharPreset;

		switch (nextStep)
		{
		case (int)E_CharCreateStep.TribeSelect:
			setActiveAllContents(false);
			TribeSelectUI.SetActive(true);
			break;
		case (int)E_CharCreateStep.Customzing:
			TribeSelectUI.SetActive(false);
			CharPreviewUI.SetActive(false);
			CharNickNameUI.SetActive(false);
			CharCustomizingUI.SetActive(true);
			// Coming from the tribe choice, or from the preview that took the model's place, the
			// model is built again for the chosen tribe and gender.
			if (prevStep == (int)E_CharCreateStep.TribeSelect || prevStep == (int)E_CharCreateStep.PreviewCharacter)
			{
				CharPreviewUI.ClearCharacterModel();
				CharCustomizingUI.SetCurrTribeCharPresets(TribeSelectUI.CurrSelectTribeIndex, charPreset.CurrSelectGenderIndex);
			}
			break;
		case (int)E_CharCreateStep.PreviewCharacter:
			CharCustomizingUI.SetActive(false);
			// Active before the data is set: the preview starts its idle coroutine only when shown.
			CharPreviewUI.SetActive(true);
			charPreset.ClearChar3DModel();
			CharPreviewUI.SetChacterData(TribeSelectUI.CurrSelectTribeIndex, charPreset.CurrSelectGenderIndex, charPreset.CurrSelectHairIndex, charPreset.CurrSelectFaceIndex, charPreset.CurrSelectWeaponIndex);
			break;
		case (int)E_CharCreateStep.InputNickName:
			// The name input opens over the customizing screen.
			CharNickNameUI.SetActive(true);
			CharNickNameUI.SetCharacterAvatarData(TribeSelectUI.CurrSelectTribeIndex, charPreset.CurrSelectGenderIndex, charPreset.CurrSelectHairIndex, charPreset.CurrSelectFaceIndex, charPreset.CurrSelectWeaponIndex);
			break;
		}
	}

	public void OnClickNextBtn()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		if (currStep == (int)E_CharCreateStep.TribeSelect)
		{
			ChangeStep((int)E_CharCreateStep.Customzing);
		}
	}

	public void OnClickBackBtn()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		switch (currStep)
		{
		case (int)E_CharCreateStep.TribeSelect:
			// Leaving creation: back to the characters, or to the server list when there are none.
			if (isCharacterExist())
			{
				TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_SELECT);
			}
			else
			{
				S02_NETWORK_OBJECT.Instance.Close();
				TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE);
			}
			break;
		case (int)E_CharCreateStep.Customzing:
			ChangeStep((int)E_CharCreateStep.TribeSelect);
			break;
		default:
			ChangeStep((int)E_CharCreateStep.Customzing);
			break;
		}
	}

	/// <summary>
	/// CharPreset reports every weapon change with its 1-based index; the description is only on
	/// the customizing screen, which counts weapons from 0 (E_WeaponType).
	/// </summary>
	public void SetCurrSelectWeaponDesc(int currSelectWeaponIndex)
	{
		if (currStep == (int)E_CharCreateStep.Customzing)
		{
			CharCustomizingUI.SetCurrSelectWeaponDesc(currSelectWeaponIndex - 1);
		}
	}

	/// <summary>
	/// Sends the new avatar for the first empty slot. Tribe and gender come 0-based from the
	/// screens and go 1-based to the server.
	/// </summary>
	public void CreateAvatar(int tribe, int gender, int hair, int face, int weapon, string avatarName)
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		int slotNumber = 0;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length <= 0)
			{
				slotNumber = i + 1;
				break;
			}
		}
		if (slotNumber == 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("더 이상 캐릭터를 생성할 수 없습니다.");
			return;
		}
		S02_NETWORK_OBJECT.Instance.T_CREATE_AVATAR(slotNumber, avatarName, tribe + 1, gender + 1, hair, face, weapon);
	}

	/// <summary>
	/// Server reply to T_CREATE_AVATAR: result 0 and the 1-based slot the avatar was made in. The
	/// new avatar becomes the selected one and character select opens on it; any other result
	/// keeps the name input open with an error: 1 the name is taken, 2 the slot is not free.
	/// </summary>
	public void R_CREATE_AVATAR_OK(int tResult, int tSlotNumber, G_AVATAR_INFO tG_AVATAR_INFO)
	{
		if (tResult != 0)
		{
			string message = S03_DATA_OBJECT.Instance.GET_MESSAGE(12);
			if (tResult == 1)
			{
				message = "이미 사용중인 이름입니다.";
			}
			else if (tResult == 2)
			{
				message = "더 이상 캐릭터를 생성할 수 없습니다.";
			}
			COMMONPanelUI commonPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
			if (null != commonPanel)
			{
				commonPanel.SetLabelText(message, Color.red);
			}
			return;
		}
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[tSlotNumber - 1].Assign(tG_AVATAR_INFO);
		PlayerPrefs.SetInt(PlayerPrefs.GetString(UtilitySetting.id + "mI_ID") + "mAVATAR_SLOT", tSlotNumber);
		TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_SELECT);
	}

	private bool isCharacterExist()
	{
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length > 0)
			{
				return true;
			}
		}
		return false;
	}

	private void setActiveAllContents(bool isActive)
	{
		TribeSelectUI.SetActive(isActive);
		CharCustomizingUI.SetActive(isActive);
		CharPreviewUI.SetActive(isActive);
		CharNickNameUI.SetActive(isActive);
	}

	private void reset()
	{
		// The screens share this panel's camera and one model (CharPreset).
		TribeSelectUI.OwnerPanel = this;
		TribeSelectUI.CharPreset = CharCustomizingUI.CharPreset;
		setActiveAllContents(false);
		TribeSelectUI.Initialize();
		TribeSelectUI.TribeInfoUI.Initialize();
		CharCustomizingUI.Initialize();
		CharPreviewUI.Intialize();
		CharNickNameUI.Initialize();
		currStep = (int)E_CharCreateStep.TribeSelect;
		setactivate(false);
	}
}
