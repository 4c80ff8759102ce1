/*
 * Drives the title scene's character-select screen. For the chosen avatar slot it shows the stats,
 * tribe art and slot buttons, builds the 3D model from parts, and sends delete, delete-cancel and
 * zone-entry requests. All data comes from S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO, indexed by
 * the zero-based charAvatarSlotIndex, while network calls and PlayerPrefs use the slot number one
 * higher. Initialize (through reset) allocates the model array, so it must run before ActivateUI,
 * whose rebuild writes into that array. Obj_Block is raised while a request is pending and lowered
 * by T_ZONE_LOAD_OK and R_DELETE_AVATAR_OK.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CHARSELECTPanelUI : UIObj
{
	public UILabel CurrStepNameLabel;

	public UILabel CharDeleteLabel;

	public UILabel ConnectLabel;

	public UILabel HpLabel;

	public UILabel AtkLabel;

	public UILabel GuildLabel;

	public UISprite GuildSymbol;

	public UILabel CharLvLabel;

	public UILabel CharNameLabel;

	public UILabel CharHpLabel;

	public UILabel CharAtkLabel;

	public UILabel CharGuildLabel;

	public UILabel Lb_RemainDeleteTime;

	public UILabel Lb_Delete;

	public UISprite CharTribeSpr;

	public UISprite[] SPTribeLight;

	public CharacterBtnUiInfo[] CharacterBtnUiInfo;

	public GameObject Obj_DeleteButton;

	public GameObject Obj_DeletecancelButton;

	public GameObject Obj_ConnectButton;

	public GameObject Obj_Block;

	/// <summary>
	/// Eight part models, filled by loadCharacter3DModel: 0 hair, 1 face, 2 body, 3 leg, 4 weapon,
	/// 5 cape, 6 deco, 7 costume. Parts that are not loaded stay null. Index 0 is the camera
	/// target, and indexes 1 and 4 carry the weapon-effect components.
	/// </summary>
	private GameObject[] charModelObjs;

	/// <summary>
	/// Zero-based slot index into mG_AVATAR_INFO. A negative value means no selection, and most
	/// methods return early on it. It is set from UtilitySetting.CURR_AVATAR_INDEX on activation,
	/// from a slot button, or from the delete reply.
	/// </summary>
	private int charAvatarSlotIndex;

	private GameObject mainCastleObjs;

	private CharacterCreate_Camera CharacterCam;

	private void OnEnable()
	{
		// Registered here and removed in OnDisable, so delete replies with id 2300 reach the panel
		// only while it is enabled.
		BroadCastMessenger<int, int>.AddListener(2300, R_DELETE_AVATAR_OK);
	}

	private void OnDisable()
	{
		BroadCastMessenger<int, int>.RemoveListener(2300, R_DELETE_AVATAR_OK);
	}

	/// <summary>
	/// The models are destroyed before the step change, so they do not stay in the scene behind the
	/// title screen.
	/// </summary>
	public void OnClickBackBtn()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		if (null != S02_NETWORK_OBJECT.Instance)
		{
			S02_NETWORK_OBJECT.Instance.Close();
		}
		clearCharacter3DModel();
		if (null != TitleController.Instance)
		{
			TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE);
		}
	}

	public void OnClickDeleteCharacter()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		if (charAvatarSlotIndex < 0)
		{
			return;
		}
		int friendCount = 0;
		// Deletion is refused while the character has any friend entry, a party, a guild, or a
		// pending guild application. The checks run in that order, so only the first matching
		// message is shown. They read the selected slot, charAvatarSlotIndex.
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mFriendInfo.Length; i++)
		{
			if (!string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mFriendInfo[i]))
			{
				friendCount++;
			}
		}
		// The COMMON panel is looked up once and reused by every refusal below. Each refusal still
		// returns when the panel is missing, so deletion stays blocked without a message.
		COMMONPanelUI commonPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
		if (friendCount > 0)
		{
			if (null != commonPanel)
			{
				commonPanel.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(528), Color.red);
			}
			return;
		}
		if (0 < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mPartyName.Length)
		{
			if (null != commonPanel)
			{
				commonPanel.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(529), Color.red);
			}
			return;
		}
		if (0 < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mGuildName.Length)
		{
			if (null != commonPanel)
			{
				commonPanel.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(530), Color.red);
			}
			return;
		}
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mGuildNameForPermit != string.Empty)
		{
			if (null != commonPanel)
			{
				commonPanel.SetLabelText("문파 가입 신청 중이어서 캐릭터를 삭제 할 수 없습니다.", Color.red);
			}
			return;
		}
		// Only when all four checks pass does the confirmation popup open; its answer arrives in
		// the two callbacks below.
		if (null != UIController.Instance)
		{
			UIController.Instance.SetActiveCharDeletePopup(onConfirmCHARDeleteCallback, onCancelCHARDeleteCallback);
		}
	}

	/// <summary>
	/// Sends the delete request with the one-based slot number, so index 0 goes out as slot 1. The
	/// block overlay is raised only when the send reports success, and it stays up until
	/// R_DELETE_AVATAR_OK lowers it.
	/// </summary>
	private void onConfirmCHARDeleteCallback()
	{
		if (null != UIController.Instance)
		{
			UIController.Instance.ClearPopup();
		}
		if (S02_NETWORK_OBJECT.Instance.T_DELETE_AVATAR(charAvatarSlotIndex + 1))
		{
			Obj_Block.SetActive(true);
		}
	}

	private void onCancelCHARDeleteCallback()
	{
		if (null != UIController.Instance)
		{
			UIController.Instance.ClearPopup();
		}
	}

	/// <summary>
	/// Asks for zone entry for slot index+1 with a second argument of 0. Only when the send
	/// succeeds are the saved camera values loaded and input blocked until T_ZONE_LOAD_OK answers.
	/// </summary>
	public void OnClickPLAYGAME()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		if (S02_NETWORK_OBJECT.Instance.T_ZONE_1(charAvatarSlotIndex + 1, 0))
		{
			getCamPrefsData();
			Obj_Block.SetActive(true);
		}
	}

	public void T_ZONE_LOAD_OK(int result, int zoneNumber, string zoneIP, int zonePort)
	{
		// Result 0 enters the game, result 1 shows message 15, and any other result only removes
		// the block overlay.
		switch (result)
		{
		case 0:
			// The zone number, address and port are stored in the global object before the loading
			// scene is requested.
			S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER = zoneNumber;
			S01_GLOBAL_OBJECT.Instance.mZONE_IP = zoneIP;
			S01_GLOBAL_OBJECT.Instance.mZONE_PORT = zonePort;
			SceneManager.LoadScene("M06_LOADING");
			Obj_Block.SetActive(false);
			break;
		case 1:
		{
			COMMONPanelUI commonPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
			if (null != commonPanel)
			{
				commonPanel.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(15), Color.red);
			}
			Obj_Block.SetActive(false);
			break;
		}
		default:
			Obj_Block.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// The reply carries a one-based slot and its delete time. Slot 2 becomes index 1, and that
	/// index becomes the current selection before the rebuild. Onclick_DeleteCancel sends the same
	/// request, so its reply also lands here. A delete time of 0 puts the slot back to the connect
	/// and delete buttons in Set_Connectbutton.
	/// </summary>
	public void R_DELETE_AVATAR_OK(int slotnumber, int delteTime)
	{
		Obj_Block.SetActive(false);
		COMMONPanelUI commonPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
		charAvatarSlotIndex = slotnumber - 1;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mDeleteTime = delteTime;
		Reset_CharacterData();
	}

	public void Onclick_DeleteCancel()
	{
		if (charAvatarSlotIndex < 0)
		{
			return;
		}
		// A delete time of 0 means no deletion is scheduled, so the expiry check is skipped and
		// the request is sent.
		int deleteTime = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mDeleteTime;
		// When the scheduled time has already passed, nothing is sent. The selection goes back to
		// CURR_AVATAR_INDEX, the screen is rebuilt, and the cancel button is relabelled.
		if (deleteTime != 0 && UtilitySetting.SetRemainTime(deleteTime).TotalSeconds <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이미 캐릭터가 삭제 되었습니다. 재접속 후 데이터는 갱신됩니다.");
			charAvatarSlotIndex = UtilitySetting.CURR_AVATAR_INDEX;
			Reset_CharacterData();
			Lb_Delete.text = "삭제 취소 불가";
			return;
		}
		S02_NETWORK_OBJECT.Instance.T_DELETE_AVATAR(charAvatarSlotIndex + 1);
	}

	public void OnClickCharacterCreate()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// Creation is refused when the total limit state is 1, or when all three tribe limit
		// states are 1. Tribe states 1, 1, 0 still allow creation.
		if (S01_GLOBAL_OBJECT.Instance.LimitTotalCreateState == 1 || (S01_GLOBAL_OBJECT.Instance.LimiTribe1_CreateState == 1 && S01_GLOBAL_OBJECT.Instance.LimiTribe2_CreateState == 1 && S01_GLOBAL_OBJECT.Instance.LimiTribe3_CreateState == 1))
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("더 이상 캐릭터를 생성할 수 없습니다.");
			return;
		}
		clearCharacter3DModel();
		if (null != TitleController.Instance)
		{
			TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_CREATE);
		}
	}

	public void OnClickCharacterChange(int selectedSlotIndex)
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		// The old models are destroyed before the index changes, because the clear empties
		// whatever the array currently holds.
		clearCharacter3DModel();
		charAvatarSlotIndex = selectedSlotIndex;
		// The key is the string saved under UtilitySetting.id + "mI_ID" followed by
		// "mAVATAR_SLOT". If that string is "abc", index 1 is saved as 2 under "abcmAVATAR_SLOT".
		PlayerPrefs.SetInt(PlayerPrefs.GetString(UtilitySetting.id + "mI_ID") + "mAVATAR_SLOT", charAvatarSlotIndex + 1);
		setCharacterData();
		loadCharacter3DModel();
		Set_Connectbutton();
		// The camera follows the hair model only when one was loaded. A costume with no hair part
		// leaves index 0 null and the camera keeps its old target.
		if (null != charModelObjs[0])
		{
			Camera.main.GetComponent<S12_CAMERA_OBJECT>().SetTarget(charModelObjs[0].transform);
			Camera.main.GetComponent<S12_CAMERA_OBJECT>().Reset();
		}
		// The camera keys are built from UtilitySetting.CURR_AVATAR_INDEX, which this method does
		// not change.
		getCamPrefsData();
	}

	/// <summary>
	/// The index only gates the call. Any non-negative value activates the same mainCastleObjs.
	/// </summary>
	public void SetActiveMainCastle(int activeCastleIndex)
	{
		if (null == mainCastleObjs)
		{
			return;
		}
		if (activeCastleIndex < 0)
		{
			return;
		}
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, mainCastleObjs);
	}

	/// <summary>
	/// Registers the panel under the TITLE scene, then runs reset, which allocates the model array
	/// and fills the static labels before the base initialization.
	/// </summary>
	public override void Initialize(int depth)
	{
		setData(UtilitySetting.E_SCENE_TYPE.TITLE, base.gameObject);
		reset();
		base.Initialize(depth);
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
	}

	public override void ActivateUI()
	{
		// The block overlay is cleared first, so a request left pending from an earlier visit does
		// not freeze the screen.
		Obj_Block.SetActive(false);
		charAvatarSlotIndex = UtilitySetting.CURR_AVATAR_INDEX;
		// CharacterCam must be fetched before Reset_CharacterData, because setCharacterData uses
		// it to play the tribe background animation.
		CharacterCam = Camera.main.transform.GetComponent<CharacterCreate_Camera>();
		charAvatarSlotIndex = UtilitySetting.CURR_AVATAR_INDEX;
		// Sets the scene number to 5, replacing the 1 that reset wrote during Initialize.
		S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER = 5;
		Reset_CharacterData();
		getCamPrefsData();
		setactivate(true);
		base.ActivateUI();
	}

	public override void DeActivateUI()
	{
		base.DeActivateUI();
		setactivate(false);
	}

	/// <summary>
	/// Clears the name in the given one-based slot, then saves a slot number for every slot that
	/// still has a name. Each save overwrites the last, so the highest remaining slot wins: names
	/// in slots 1 and 3 leave 3 saved.
	/// </summary>
	private void resetGlobalAvatarData(int slotNumber)
	{
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[slotNumber - 1].mAvatarName = string.Empty;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length > 0)
			{
				PlayerPrefs.SetInt(PlayerPrefs.GetString(UtilitySetting.id + "mI_ID") + "mAVATAR_SLOT", i + 1);
			}
		}
	}

	/// <summary>
	/// Each entry is set to null after it is destroyed, so the null checks on indexes 0, 1 and 4
	/// elsewhere see an empty slot.
	/// </summary>
	private void clearCharacter3DModel()
	{
		if (charModelObjs != null)
		{
			for (int i = 0; i < charModelObjs.Length; i++)
			{
				UnityEngine.Object.DestroyImmediate(charModelObjs[i]);
				charModelObjs[i] = null;
			}
		}
	}

	private void loadCharacter3DModel()
	{
		if (charAvatarSlotIndex < 0)
		{
			return;
		}
		G_AVATAR_INFO avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex];
		// Equipment entry 9 is the costume item. When it is 0, the separate hair, face, body, leg,
		// weapon and optional cape parts are built.
		int costumeIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mEquipInfo[9].mIndex;
		if (costumeIndex == 0)
		{
			charModelObjs[0] = loadHair(charAvatarSlotIndex);
			charModelObjs[1] = loadFace(charAvatarSlotIndex);
			charModelObjs[2] = loadBody(charAvatarSlotIndex);
			charModelObjs[3] = loadLeg(charAvatarSlotIndex);
			charModelObjs[4] = loadWeapon(charAvatarSlotIndex);
			// The cape loads only when equipment entry 1 holds an item; otherwise index 5 is
			// cleared.
			if (avatarInfo.mEquipInfo[1].mIndex != 0)
			{
				charModelObjs[5] = loadCape(charAvatarSlotIndex);
			}
			else
			{
				charModelObjs[5] = null;
			}
		}
		else
		{
			// With a costume, only the face, weapon and costume are built. Body and leg are
			// skipped.
			charModelObjs[1] = loadFace(charAvatarSlotIndex);
			charModelObjs[4] = loadWeapon(charAvatarSlotIndex);
			charModelObjs[7] = loadCostume(charAvatarSlotIndex);
			// For any costume other than 6191, a deco from equipment entry 10 replaces the hair,
			// and the hair loads only when no deco is equipped. With 6191, neither loads.
			if (costumeIndex != 6191)
			{
				if (avatarInfo.mEquipInfo[10].mIndex != 0)
				{
					charModelObjs[6] = loadDECO_1(charAvatarSlotIndex);
				}
				else
				{
					charModelObjs[0] = loadHair(charAvatarSlotIndex);
				}
			}
		}
		// The weapon transform is copied onto the face's effect component before the effect is
		// switched on. Both steps need indexes 1 and 4 to be loaded.
		CopyEnhanceEffectTransform();
		SetWeaponEffect();
		loadCharAnim(charModelObjs, charAvatarSlotIndex);
	}

	/// <summary>
	/// Plays the clip whose name is the number as text ("2") on each loaded part that has that
	/// clip. Empty entries and parts without the clip are skipped.
	/// </summary>
	private void playCharAnim(GameObject[] objs, int currAvatarSlotindex, int playAnimIndex)
	{
		if (objs == null)
		{
			return;
		}
		for (int i = 0; i < objs.Length; i++)
		{
			if (null == objs[i])
			{
				continue;
			}
			Animation anim = objs[i].GetComponent<Animation>();
			if (null != anim && anim.GetClip(playAnimIndex.ToString()) != null)
			{
				anim.Play(playAnimIndex.ToString());
			}
		}
	}

	private void loadCharAnim(GameObject[] objs, int currAvatarSlotIndex)
	{
		if (objs == null)
		{
			return;
		}
		// Clip 2 is built for the avatar's tribe and gender and added under the name "2" to every
		// loaded part, so all parts play in step.
		int animIndex = 2;
		for (int i = 0; i < objs.Length; i++)
		{
			if (null == objs[i])
			{
				continue;
			}
			// Any exception on a part, such as one without an Animation component, is swallowed,
			// so the remaining parts still get the clip.
			try
			{
				objs[i].GetComponent<Animation>().AddClip(CreateCharacterAniClip(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, animIndex), animIndex.ToString());
			}
			catch (Exception)
			{
			}
		}
		playCharAnim(objs, currAvatarSlotIndex, animIndex);
	}

	/// <summary>
	/// Hair and face pass the avatar's mHead and mFace values straight through as the resource
	/// index, with part codes 1 and 2.
	/// </summary>
	private GameObject loadHair(int currAvatarSlotIndex)
	{
		return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 1, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mHead);
	}

	private GameObject loadFace(int currAvatarSlotIndex)
	{
		return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 2, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mFace);
	}

	/// <summary>
	/// Maps the item in equipment entry 2 to its 3D data number and loads it as part 3. Legs use
	/// entry 6 and part 4 the same way.
	/// </summary>
	private GameObject loadBody(int currAvatarSlotIndex)
	{
		int equipSlot = 2;
		int dataNumber = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mEquipInfo[equipSlot].mIndex);
		return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 3, dataNumber);
	}

	private GameObject loadLeg(int currAvatarSlotIndex)
	{
		int equipSlot = 6;
		int dataNumber = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mEquipInfo[equipSlot].mIndex);
		return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 4, dataNumber);
	}

	private GameObject loadWeapon(int currAvatarSlotIndex)
	{
		int equipSlot = 5;
		int dataNumber = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mEquipInfo[equipSlot].mIndex);
		// The weapon type selects the part code: 1 gives 5, 2 gives 6 and 3 gives 7. Any other
		// type returns null, which leaves index 4 empty and skips the weapon effects.
		switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mWeapon)
		{
		case 1:
			return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 5, dataNumber);
		case 2:
			return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 6, dataNumber);
		case 3:
			return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 7, dataNumber);
		default:
			return null;
		}
	}

	private GameObject loadCape(int currAvatarSlotIndex)
	{
		int equipSlot = 1;
		int dataNumber = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mEquipInfo[equipSlot].mIndex);
		// A data number of 0 returns null without calling the loader.
		if (dataNumber == 0)
		{
			return null;
		}
		return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 10, dataNumber);
	}

	/// <summary>
	/// Deco uses equipment entry 10 and part code 15. The costume below uses entry 9 and part code
	/// 16.
	/// </summary>
	private GameObject loadDECO_1(int currAvatarSlotIndex)
	{
		int equipSlot = 10;
		int dataNumber = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mEquipInfo[equipSlot].mIndex);
		return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 15, dataNumber);
	}

	private GameObject loadCostume(int currAvatarSlotIndex)
	{
		int equipSlot = 9;
		int dataNumber = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mEquipInfo[equipSlot].mIndex);
		return loadResource(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currAvatarSlotIndex].mGender, 16, dataNumber);
	}

	/// <summary>
	/// Places each loaded part at one fixed local position with no rotation, so the separate parts
	/// line up as one figure. A null result or any exception yields null.
	/// </summary>
	private GameObject loadResource(int tribe, int gender, int part, int index)
	{
		try
		{
			GameObject skinObj = AssetLoad.CreateCharacterSkinLoad(tribe, gender, part, index);
			if (null != skinObj)
			{
				skinObj.transform.localPosition = new Vector3(-9.91f, 14.8f, 270.3f);
				skinObj.transform.localRotation = Quaternion.identity;
				return skinObj;
			}
		}
		catch (Exception)
		{
		}
		return null;
	}

	private void setCharacterData()
	{
		if (charAvatarSlotIndex < 0)
		{
			return;
		}
		setCharLvLabel(charAvatarSlotIndex);
		setCharNameLabel(charAvatarSlotIndex);
		setCharHpLabel(charAvatarSlotIndex);
		setCharAtkLabel(charAvatarSlotIndex);
		setCharGuildLabel(charAvatarSlotIndex);
		setCharTribeSpr(charAvatarSlotIndex);
		if (TitleController.Instance != null)
		{
			// The background switch takes the zero-based tribe (mTribe[0] - 1), while the camera
			// animation receives the raw mTribe[0].
			TitleController.Instance.ChangeTribeBG(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mTribe[0] - 1);
		}
		setCharListUI(charAvatarSlotIndex);
		if (CharacterCam != null)
		{
			CharacterCam.PlayTribeBGAnimation(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mTribe[0]);
		}
	}

	/// <summary>
	/// Indexes mG_AVATAR_INFO with the same i as the buttons, so it needs at least as many avatar
	/// entries as buttons. A negative avatarSlotIndex deselects every button.
	/// </summary>
	private void setCharListUI(int avatarSlotIndex)
	{
		if (CharacterBtnUiInfo == null)
		{
			return;
		}
		for (int i = 0; i < CharacterBtnUiInfo.Length; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length <= 0)
			{
				// A slot with no name is drawn empty with level 0 and tribe argument 3. Filled
				// slots pass the zero-based tribe, 0 to 2.
				CharacterBtnUiInfo[i].Initialize(string.Empty, 0, 3, i);
			}
			else
			{
				CharacterBtnUiInfo[i].Initialize(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName, UtilitySetting.GetCharLv(i), S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mTribe[0] - 1, i);
			}
			// Only the matching button is marked selected and has its tribe light enabled; every
			// other button has both turned off.
			if (i == avatarSlotIndex)
			{
				CharacterBtnUiInfo[i].IsSelectedCharacter(true);
				((Behaviour)CharacterBtnUiInfo[i].TRTribeLight).enabled = true;
			}
			else
			{
				CharacterBtnUiInfo[i].IsSelectedCharacter(false);
				((Behaviour)CharacterBtnUiInfo[i].TRTribeLight).enabled = false;
			}
		}
	}

	private void setCharLvLabel(int avatarSlotIndex)
	{
		if (null != CharLvLabel)
		{
			// Shows GetCharLv followed by the description of mLevel, separated by a space, in
			// yellow.
			UtilitySetting.SET_LABEL(CharLvLabel, UtilitySetting.GetCharLv(avatarSlotIndex) + " " + UtilitySetting.GetAvatarLevelDesc(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex].mLevel), (Color32)Color.yellow);
		}
	}

	private void setCharNameLabel(int avatarSlotIndex)
	{
		if (null != CharNameLabel)
		{
			UtilitySetting.SET_LABEL(CharNameLabel, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex].mAvatarName, (Color32)Color.white);
		}
	}

	private void setCharHpLabel(int avatarSlotIndex)
	{
		if (null != CharHpLabel)
		{
			// The shown value is computed from the slot's avatar info together with the shared
			// mG_OBJECT_FOR_AVATAR.
			UtilitySetting.SET_LABEL(CharHpLabel, S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex], S01_GLOBAL_OBJECT.Instance.mG_OBJECT_FOR_AVATAR).ToString(), (Color32)Color.white);
		}
	}

	private void setCharAtkLabel(int avatarSlotIndex)
	{
		if (null != CharAtkLabel)
		{
			UtilitySetting.SET_LABEL(CharAtkLabel, S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex], S01_GLOBAL_OBJECT.Instance.mG_OBJECT_FOR_AVATAR).ToString(), (Color32)Color.white);
		}
	}

	private void setCharGuildLabel(int avatarSlotIndex)
	{
		if (null != CharGuildLabel)
		{
			// Null and empty guild names both show "-".
			if (string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex].mGuildName))
			{
				UtilitySetting.SET_LABEL(CharGuildLabel, "-", (Color32)Color.white);
			}
			else
			{
				UtilitySetting.SET_LABEL(CharGuildLabel, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex].mGuildName, (Color32)Color.white);
			}
		}
	}

	private void setCharTribeSpr(int avatarSlotIndex)
	{
		// Tribe 1 to 3 becomes case 0 to 2. Any other tribe leaves the main sprite name empty and
		// the two light sprites unchanged, and SPTribeLight needs at least two entries.
		int tribeIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[avatarSlotIndex].mTribe[0] - 1;
		string spriteName = string.Empty;
		switch (tribeIndex)
		{
		case 0:
			spriteName = "UI_IMG_INFLUENCE01";
			SPTribeLight[0].spriteName = "UI_IMG_INFLUENCE01_L";
			SPTribeLight[1].spriteName = "UI_IMG_INFLUENCE01_L";
			break;
		case 1:
			spriteName = "UI_IMG_INFLUENCE02";
			SPTribeLight[0].spriteName = "UI_IMG_INFLUENCE02_L";
			SPTribeLight[1].spriteName = "UI_IMG_INFLUENCE02_L";
			break;
		case 2:
			spriteName = "UI_IMG_INFLUENCE03";
			SPTribeLight[0].spriteName = "UI_IMG_INFLUENCE03_L";
			SPTribeLight[1].spriteName = "UI_IMG_INFLUENCE03_L";
			break;
		}
		if (null != CharTribeSpr)
		{
			CharTribeSpr.spriteName = spriteName;
		}
	}

	private void setHpLabel()
	{
		if (null != HpLabel)
		{
			// This label and the static ones below come from the message table and are set once,
			// from reset.
			UtilitySetting.SET_LABEL(HpLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(102), (Color32)Color.white);
		}
	}

	private void setAtkLabel()
	{
		if (null != AtkLabel)
		{
			UtilitySetting.SET_LABEL(AtkLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(103), (Color32)Color.white);
		}
	}

	private void setGuildLabel()
	{
		if (null != GuildLabel)
		{
			UtilitySetting.SET_LABEL(GuildLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(104), (Color32)Color.white);
		}
	}

	private void setCurrStepNameLabel()
	{
		if (null != CurrStepNameLabel)
		{
			UtilitySetting.SET_LABEL(CurrStepNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(296), (Color32)Color.white);
		}
	}

	private void setCharDeleteBtnLabel()
	{
		if (null != CharDeleteLabel)
		{
			UtilitySetting.SET_LABEL(CharDeleteLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(101), (Color32)Color.white);
		}
	}

	private void setConnectBtnLabel()
	{
		if (null != ConnectLabel)
		{
			UtilitySetting.SET_LABEL(ConnectLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(105), (Color32)Color.white);
		}
	}

	private void reset()
	{
		if (charModelObjs == null)
		{
			// Allocated only once, so later Initialize calls keep the same array and the models
			// already in it.
			charModelObjs = new GameObject[8];
		}
		// Resets the scene number and the saved run and auto states to 0, then hides the panel
		// until ActivateUI shows it.
		S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER = 1;
		PlayerPrefs.SetInt("IsRunState", 0);
		PlayerPrefs.SetInt("IsAutoState", 0);
		setCurrStepNameLabel();
		setCharDeleteBtnLabel();
		setConnectBtnLabel();
		setHpLabel();
		setAtkLabel();
		setGuildLabel();
		setactivate(false);
	}

	private AnimationClip CreateCharacterAniClip(int Tribe, int Gender, int Data)
	{
		AnimationClip clip = AssetLoad.CharacterAnimationLoad(Tribe, Gender, Data);
		try
		{
			// A copy of the loaded clip is made, so each call hands AddClip its own clip. If the
			// copy throws, null is returned.
			clip = UnityEngine.Object.Instantiate(clip);
		}
		catch (Exception)
		{
			return null;
		}
		return clip;
	}

	private void Set_Connectbutton()
	{
		// Only slots 0 to 2 are handled; any other index leaves the buttons as they are.
		if (charAvatarSlotIndex < 0 || charAvatarSlotIndex > 2)
		{
			return;
		}
		// A delete time of 0 means the slot is not scheduled for deletion, so connect and delete
		// are shown and the countdown is hidden.
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mDeleteTime == 0)
		{
			Obj_ConnectButton.SetActive(true);
			Obj_DeleteButton.SetActive(true);
			Obj_DeletecancelButton.SetActive(false);
			Lb_RemainDeleteTime.gameObject.SetActive(false);
			return;
		}
		Obj_ConnectButton.SetActive(false);
		Obj_DeleteButton.SetActive(false);
		Obj_DeletecancelButton.SetActive(true);
		Lb_RemainDeleteTime.gameObject.SetActive(true);
		TimeSpan remainTime = UtilitySetting.SetRemainTime(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex].mDeleteTime);
		if (remainTime.TotalSeconds > 0)
		{
			// Only days, hours and minutes are shown: 1 day 5 hours 30 minutes 40 seconds shows 1,
			// 5 and 30.
			Lb_RemainDeleteTime.text = string.Format("{0}일 {1}시간 {2}분 후 삭제 예정", remainTime.Days, remainTime.Hours, remainTime.Minutes);
		}
		else
		{
			Lb_RemainDeleteTime.text = "재 접속 후 삭제";
		}
		// Once the time has passed, the already-deleted message appears on every refresh of this
		// slot and the cancel button is relabelled.
		if (remainTime.TotalSeconds <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이미 캐릭터가 삭제 되었습니다. 재접속 후 데이터는 갱신됩니다.");
			Lb_Delete.text = "삭제 취소 불가";
		}
		else
		{
			Lb_Delete.text = "삭제 취소";
		}
	}

	/// <summary>
	/// Clears the models, then sends the player to character creation when no slot has a name.
	/// Otherwise it rebuilds labels, model, slot list and buttons for the current index.
	/// </summary>
	private void Reset_CharacterData()
	{
		clearCharacter3DModel();
		if (!IsCharacterExist())
		{
			if (TitleController.Instance != null)
			{
				TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_CREATE);
			}
			return;
		}
		setCharacterData();
		loadCharacter3DModel();
		setCharListUI(charAvatarSlotIndex);
		Set_Connectbutton();
		// Unlike OnClickCharacterChange, this only retargets the camera and does not call Reset.
		if (null != charModelObjs[0])
		{
			Camera.main.GetComponent<S12_CAMERA_OBJECT>().SetTarget(charModelObjs[0].transform);
		}
	}

	/// <summary>
	/// Returns true as soon as any slot's name differs from string.Empty.
	/// </summary>
	private bool IsCharacterExist()
	{
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName != string.Empty)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Saves the one-based number of every named slot in turn, so the highest named slot is the
	/// value left stored.
	/// </summary>
	private void Set_AvatarIndexPrfs()
	{
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length > 0)
			{
				PlayerPrefs.SetInt(PlayerPrefs.GetString(UtilitySetting.id + "mI_ID") + "mAVATAR_SLOT", i + 1);
			}
		}
	}

	private void getCamPrefsData()
	{
		// The keys combine the saved server index (default 0) and the current avatar index, so
		// server 2, avatar 1 reads "CAM_ROT_Y_2_1".
		string rotKey = string.Format("CAM_ROT_Y_{0}_{1}", PlayerPrefs.GetInt("SERVER_IDX", 0), UtilitySetting.CURR_AVATAR_INDEX);
		// A missing key and a stored 0 both read as 0, so either gives the default pitch of 30,
		// and the yaw is always 180.
		if (PlayerPrefs.GetFloat(rotKey) == 0f)
		{
			S01_GLOBAL_OBJECT.Instance.preservedCamData = new Vector2(180f, 30f);
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.preservedCamData = new Vector2(180f, PlayerPrefs.GetFloat(rotKey));
		}
		string distKey = string.Format("CAM_DIST_{0}_{1}", PlayerPrefs.GetInt("SERVER_IDX", 0), UtilitySetting.CURR_AVATAR_INDEX);
		// The distance falls back to 4 in the same way when the key is missing or 0.
		if (PlayerPrefs.GetFloat(distKey) == 0f)
		{
			S01_GLOBAL_OBJECT.Instance.currCamDist = 4f;
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.currCamDist = PlayerPrefs.GetFloat(distKey);
		}
	}

	public void SetWeaponEffect()
	{
		G_AVATAR_INFO avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex];
		if (charModelObjs == null)
		{
			return;
		}
		// The effect needs both the face and the weapon model. It is given the tribe, the weapon
		// type, the improve level of equipment entry 5, and whether super power is active.
		if (charModelObjs[1] != null && charModelObjs[4] != null)
		{
			WeaponEnhanceEffectPosition effectPosition = charModelObjs[1].GetComponent<WeaponEnhanceEffectPosition>();
			if (effectPosition != null)
			{
				effectPosition.WeaponEffect(avatarInfo.mTribe[0], avatarInfo.mWeapon, avatarInfo.mEquipInfo[5].mImprove, UtilitySetting.IsActiveSuperPower(avatarInfo.mEquipInfo));
			}
		}
	}

	public void CopyEnhanceEffectTransform()
	{
		if (charModelObjs == null)
		{
			return;
		}
		G_AVATAR_INFO avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[charAvatarSlotIndex];
		// Runs only when the face and weapon models both exist and both carry a
		// WeaponEnhanceEffectPosition component.
		if (charModelObjs[1] != null && charModelObjs[4] != null)
		{
			WeaponEnhanceEffectPosition faceEffectPosition = charModelObjs[1].GetComponent<WeaponEnhanceEffectPosition>();
			WeaponEnhanceEffectPosition weaponEffectPosition = charModelObjs[4].GetComponent<WeaponEnhanceEffectPosition>();
			if (faceEffectPosition != null && weaponEffectPosition != null)
			{
				faceEffectPosition.SetWeaponTransform(weaponEffectPosition, avatarInfo.mTribe[0], avatarInfo.mWeapon);
			}
		}
	}
}
