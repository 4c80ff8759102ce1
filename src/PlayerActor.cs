/*
 * Manages one character in the world. Initialize resets it to an unused slot. Set fills it from
 * avatar data, builds the model, plays the first motion and attaches a name label under the UI
 * root, and Off tears all of this down. R_G_ACTION_INFO_OK applies each incoming action, swapping
 * in a water action when the coordinates are on water. Skill helpers scan the current avatar's
 * 100-row skill table held by the global object. For client index 0 only, the per-tick checks
 * request zone changes at portals and use hotkeyed potions below set ratios.
 */
using System;
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// True from Set until Off; passed to setActivateGO each time it changes, so the GameObject's
	/// active state follows it.
	/// </summary>
	public bool mValidState;

	/// <summary>
	/// -1 while the slot is unused. Index 0 gets extra handling: shadows always on, zone moves,
	/// auto potions and the menu exit on action 111.
	/// </summary>
	public int ClientIndex;

	public int ObjectIndex;

	public int UniqueNumber;

	public G_OBJECT_FOR_AVATAR AvatarInfo;

	public int mPathTestValue;

	/// <summary>
	/// Set to 50 whenever action 54 is applied in R_G_ACTION_INFO_OK.
	/// </summary>
	public float mJumpPresentSpeed;

	/// <summary>
	/// Snapshot of mCoord_1 taken once in Set, after any water substitution.
	/// </summary>
	public Vector3 mAUTO_HUNT_POST_COORD;

	/// <summary>
	/// Name label created in Set and destroyed in Off.
	/// </summary>
	public MonsterUIInfo uiInfo;

	public bool shadowState;

	public bool isCoolTime;

	public bool CombatMode;

	private Camera worldCam;

	private Camera uiCam;

	/// <summary>
	/// Reset to 0 in Initialize.
	/// </summary>
	private float outLawReadyStateDeltaT;

	/// <summary>
	/// Red when the avatar has outlaw points above 0, otherwise white; applied to the label in Set.
	/// </summary>
	private Color nameLabelColor;

	private bool IsDead;

	/// <summary>
	/// Set in Initialize. Set and every later method read it, so Initialize must run first.
	/// </summary>
	private InGameManager inGameManager;

	private S01_GLOBAL_OBJECT s01GlobalObj;

	private S03_DATA_OBJECT s03DataObj;

	/// <summary>
	/// Zeroed by PLAY_MOTION each time a motion starts, together with mHIT_STATE and mT_COORD_TIME.
	/// </summary>
	public float TimeForMotion;

	private bool mHIT_STATE;

	public float mT_COORD_TIME;

	/// <summary>
	/// Set to -1 in Set. The automatic life potion is only tried while this is 0 or less, so a
	/// fresh actor may drink at once.
	/// </summary>
	public float mPostTimeForLifeCoolTime;

	public GameObject mMODEL;

	public GameObject mSKELETON;

	public GameObject mHEAD;

	public GameObject mFACE;

	public GameObject mBODY;

	public GameObject mFOOT;

	public GameObject mWEAPON;

	public GameObject mCAPE;

	public GameObject mDECO_1;

	public GameObject mDECO_2;

	public GameObject mCOSTUME;

	public GameObject mPET;

	public GameObject mANIMAL;

	private Animation mModelAnim;

	private int prevCostumeID;

	private EModelLoadState mModelLoadState;

	private Vector3 mHairPos;

	private PCCacheInfo mPCCacheInfo;

	/// <summary>
	/// Clears indexes to -1, resets avatar data and model variables, caches the singletons and
	/// deactivates the GameObject. Always returns true.
	/// </summary>
	public bool Initialize()
	{
		this.mValidState = false;
		this.ClientIndex = -1;
		this.ObjectIndex = -1;
		this.UniqueNumber = -1;
		// Assigning default before Initialize makes the struct start from zeroed fields, so no
		// data from a previous occupant is reused.
		this.AvatarInfo = default(G_OBJECT_FOR_AVATAR);
		this.AvatarInfo.Initialize();
		this.InitModelVariables();
		this.shadowState = OptionData.Instance.OptionSetting.GetEnableShadow();
		this.outLawReadyStateDeltaT = 0f;
		this.IsDead = false;
		this.inGameManager = InGameManager.Instance;
		this.s03DataObj = S03_DATA_OBJECT.Instance;
		this.s01GlobalObj = S01_GLOBAL_OBJECT.Instance;
		this.setActivateGO(this.mValidState);
		return true;
	}

	/// <summary>
	/// The order matters. Avatar data is assigned first, then the action is adjusted, then the
	/// model is built, then the motion plays. PLAY_MOTION and the water check both read AvatarInfo,
	/// so it must be filled before either runs.
	/// </summary>
	public void Set(int tClientIndex, int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR, bool isNameLabelActive = true)
	{
		this.mValidState = true;
		this.setActivateGO(this.mValidState);
		// Client index 0 always gets shadows. Other actors follow the shadow option setting.
		if (tClientIndex == 0)
		{
			this.shadowState = true;
		}
		else
		{
			this.shadowState = OptionData.Instance.OptionSetting.GetEnableShadow();
		}
		this.ClientIndex = tClientIndex;
		this.ObjectIndex = tObjectIndex;
		this.UniqueNumber = tUniqueNumber;
		this.AvatarInfo.Assign(tG_OBJECT_FOR_AVATAR);
		// Actions 33 and 107 get their speed zeroed. Further down they also play without motion
		// sound.
		if (this.AvatarInfo.mG_ACTION_INFO.mIndex == 33 || this.AvatarInfo.mG_ACTION_INFO.mIndex == 107)
		{
			this.AvatarInfo.mG_ACTION_INFO.mSpeed = 0f;
		}
		this.CreateModel();
		// An action 1 standing on water becomes 109, and sound 401 plays. Because of this, the
		// action-1 effect further down is skipped on water.
		if (this.AvatarInfo.mG_ACTION_INFO.mIndex == 1)
		{
			if (S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), this.GetObjectHeight()))
			{
				this.AvatarInfo.mG_ACTION_INFO.mIndex = 109;
				this.s01GlobalObj.PLAY_UI_EFFECT_SOUND(401);
			}
		}
		// Both branches stop the current animation and insert state. Only the sound flag differs.
		if (this.AvatarInfo.mG_ACTION_INFO.mIndex == 33 || this.AvatarInfo.mG_ACTION_INFO.mIndex == 107)
		{
			this.PLAY_MOTION(false, true, false, false, true);
		}
		else
		{
			this.PLAY_MOTION(false, true, false, true, true);
		}
		this.mAUTO_HUNT_POST_COORD = new Vector3(this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
		if (this.AvatarInfo.mG_ACTION_INFO.mIndex == 1)
		{
			this.inGameManager.CREATE_EFFECT_OBJECT(5, 0, this.ClientIndex, 1, this.ObjectIndex, this.UniqueNumber, this.AvatarInfo.mG_ACTION_INFO);
		}
		// -1 satisfies the "<= 0" test in CheckLifeAutoDrinkPotion, so the first check can already
		// drink.
		this.mPostTimeForLifeCoolTime = -1f;
		// The world camera comes from layer 0 and the UI camera from layer 8. Off clears both
		// references again.
		this.worldCam = NGUITools.FindCameraForLayer(0);
		this.uiCam = NGUITools.FindCameraForLayer(8);
		// If the prefab fails to load, uiInfo stays unset and no label, guild icon or lock-on
		// state is set up.
		GameObject gameObject = AssetLoad.CreateUIPrefabLoad("MonsterHP");
		if (null != gameObject)
		{
			gameObject.transform.parent = UIController.Instance.MonsterUIInfo;
			gameObject.gameObject.name = this.AvatarInfo.mAvatarName;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localRotation = Quaternion.identity;
			gameObject.transform.localScale = Vector3.one;
			this.uiInfo = gameObject.GetComponent<MonsterUIInfo>();
			this.uiInfo.UIObj = gameObject;
			// NGUI colour markup wraps the name in white, and the label colour is then set to
			// nameLabelColor.
			this.uiInfo.NameLabel.text = string.Format("[ffffff]{0}[-]", this.AvatarInfo.mAvatarName);
			if (this.AvatarInfo.mOutlawPoint > 0)
			{
				this.nameLabelColor = Color.red;
			}
			else
			{
				this.nameLabelColor = Color.white;
			}
			this.uiInfo.NameLabel.color = this.nameLabelColor;
			gameObject.transform.position = base.transform.localPosition;
			this.Set_GuildIcon();
			this.SetActiveLockOnIcon(false);
			// The label is built in full even when it starts hidden, so it can be shown later
			// without rebuilding.
			gameObject.SetActive(isNameLabelActive);
		}
	}

	/// <summary>
	/// Coroutines are stopped first so that none keep running on the cleared state.
	/// </summary>
	public void Off()
	{
		base.StopAllCoroutines();
		this.mValidState = false;
		this.IsDead = false;
		this.ClientIndex = -1;
		this.ObjectIndex = -1;
		this.UniqueNumber = -1;
		this.DespawnModelObj();
		if (this.AvatarInfo.mG_ACTION_INFO.mIndex == 111)
		{
			this.inGameManager.CREATE_EFFECT_OBJECT(13, 1, this.ClientIndex, 1, this.ObjectIndex, this.UniqueNumber, this.AvatarInfo.mG_ACTION_INFO);
		}
		// Off reads uiInfo.UIObj only when uiInfo is set. The cameras are only cleared when a
		// label object existed.
		if (this.uiInfo != null && this.uiInfo.UIObj != null)
		{
			UnityEngine.Object.Destroy(this.uiInfo.UIObj);
			this.uiInfo.UIObj = null;
			this.worldCam = null;
			this.uiCam = null;
		}
		this.setActivateGO(this.mValidState);
	}

	/// <summary>
	/// Applies a new action and decides between a full motion restart and a continuation by
	/// comparing it with the previous action index.
	/// </summary>
	public void R_G_ACTION_INFO_OK(G_ACTION_INFO tG_ACTION_INFO)
	{
		// The old index must be saved before Assign overwrites it.
		int mIndex = this.AvatarInfo.mG_ACTION_INFO.mIndex;
		this.AvatarInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);
		// For any action except 51, being on water replaces the index with 109. For action 51 the
		// index is kept, and a type 13/2 effect plus sound 401 is produced instead.
		if (tG_ACTION_INFO.mIndex != 51)
		{
			if (S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), this.GetObjectHeight()))
			{
				this.AvatarInfo.mG_ACTION_INFO.mIndex = 109;
				this.s01GlobalObj.PLAY_UI_EFFECT_SOUND(401);
			}
		}
		else if (S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), this.GetObjectHeight()))
		{
			this.inGameManager.CREATE_EFFECT_OBJECT(13, 2, this.ClientIndex, 1, this.ObjectIndex, this.UniqueNumber, this.AvatarInfo.mG_ACTION_INFO);
			this.s01GlobalObj.PLAY_UI_EFFECT_SOUND(401);
		}
		// Each action in this list clears the lock and free skill state.
		if (tG_ACTION_INFO.mIndex == 2 || tG_ACTION_INFO.mIndex == 3 || tG_ACTION_INFO.mIndex == 4 || tG_ACTION_INFO.mIndex == 5 || tG_ACTION_INFO.mIndex == 100 || tG_ACTION_INFO.mIndex == 101 || tG_ACTION_INFO.mIndex == 103)
		{
			this.ResetLockAndFreeSkill();
		}
		// The comparison uses the incoming index, not the stored one. Example: the stored index is
		// 109 after an earlier substitution, and action 1 arrives on water. 109 differs from 1, so
		// the motion restarts in full with stop, effect and sound, even though the stored index
		// ends up 109 again.
		if (mIndex == tG_ACTION_INFO.mIndex)
		{
			this.PLAY_MOTION(false, false, false, false, false);
		}
		else
		{
			this.PLAY_MOTION(false, true, true, true, false);
		}
		// This reads the stored index after any water substitution, so action 1 on water creates
		// no effect.
		if (this.AvatarInfo.mG_ACTION_INFO.mIndex == 1)
		{
			this.inGameManager.CREATE_EFFECT_OBJECT(5, 0, this.ClientIndex, 1, this.ObjectIndex, this.UniqueNumber, this.AvatarInfo.mG_ACTION_INFO);
		}
		if (this.AvatarInfo.mG_ACTION_INFO.mIndex == 54)
		{
			this.mJumpPresentSpeed = 50f;
		}
		// For client index 0, action 111 triggers the top menu's exit handler and a 10-second
		// gauge. Any exception there is swallowed. Auto move is cleared on every action.
		if (this.ClientIndex == 0)
		{
			if (this.AvatarInfo.mG_ACTION_INFO.mIndex == 111)
			{
				try
				{
					UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu");
					if (null != uIObj)
					{
						UITopMenu component = uIObj.CurrSceneUIObj.GetComponent<UITopMenu>();
						if (null != component)
						{
							component.OnClickExitBtn();
						}
					}
					this.s01GlobalObj.SHOW_GAUGE(10f);
				}
				catch (Exception)
				{
				}
			}
			this.s01GlobalObj.mAUTO_MOVE_STATE = false;
		}
	}

	public Vector3 GetCoord1()
	{
		return new Vector3(this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
	}

	/// <summary>
	/// A fixed radius, whatever the model or mount.
	/// </summary>
	public float GetObjectRadius()
	{
		return 0.3f;
	}

	/// <summary>
	/// The height is 1.8, or 2.5 when mDivineAnimalState[0] is non-zero. The water checks pass this
	/// height along with the coordinates.
	/// </summary>
	public float GetObjectHeight()
	{
		if (this.AvatarInfo.mDivineAnimalState[0] == 0)
		{
			return 1.8f;
		}
		return 2.5f;
	}

	/// <summary>
	/// Starts the model animation, then adds effects and sound. Motion effect type 1 and the sound
	/// are only produced within 30 units of Players[0]. The extra effects for actions 99 and 55 are
	/// not distance-limited.
	/// </summary>
	private void PLAY_MOTION(bool tCheckCrossFadeAnimation, bool tCheckStopAnimation, bool tCheckMotionEffect, bool tCheckMotionSound, bool tCheckInsertState)
	{
		this.PlayModelAnim(tCheckCrossFadeAnimation, tCheckStopAnimation, tCheckMotionEffect, tCheckMotionSound);
		if (tCheckMotionEffect)
		{
			if (Vector3.Distance(this.GetCoord1(), this.inGameManager.Players[0].GetCoord1()) < 30f)
			{
				this.inGameManager.CREATE_EFFECT_OBJECT(1, 0, this.ClientIndex, 1, this.ObjectIndex, this.UniqueNumber, this.AvatarInfo.mG_ACTION_INFO);
			}
			if (this.AvatarInfo.mG_ACTION_INFO.mIndex == 99)
			{
				this.inGameManager.CREATE_EFFECT_OBJECT(13, 4, this.ClientIndex, 1, this.ObjectIndex, this.UniqueNumber, this.AvatarInfo.mG_ACTION_INFO);
			}
			if (this.AvatarInfo.mG_ACTION_INFO.mIndex == 55)
			{
				this.inGameManager.CREATE_EFFECT_OBJECT(13, 7, this.ClientIndex, 1, this.ObjectIndex, this.UniqueNumber, this.AvatarInfo.mG_ACTION_INFO);
			}
		}
		if (tCheckMotionSound && Vector3.Distance(this.GetCoord1(), this.inGameManager.Players[0].GetCoord1()) < 30f)
		{
			this.s01GlobalObj.PLAY_3D_CHARACTER_MOTION_SOUND(this.GetCoord1(), this.AvatarInfo.mTribe[0], this.AvatarInfo.mGender, this.AvatarInfo.mG_ACTION_INFO.mIndex);
		}
		this.TimeForMotion = 0f;
		this.mHIT_STATE = false;
		this.mT_COORD_TIME = 0f;
	}

	/// <summary>
	/// Enables or disables every skinned mesh renderer under the head part. Does nothing when no
	/// head is loaded.
	/// </summary>
	private void headRenderEnabler(bool isActive)
	{
		if (null == this.mHEAD)
		{
			return;
		}
		SkinnedMeshRenderer[] componentsInChildren = this.mHEAD.GetComponentsInChildren<SkinnedMeshRenderer>();
		if (componentsInChildren != null)
		{
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].enabled = isActive;
			}
		}
	}

	/// <summary>
	/// Damage is turned into a percentage of mLifeInfo[0]. Example: 250 damage on 1000 gives 25,
	/// which is above 20, so hit type 3. 120 damage gives 12, so hit type 1. Damage below 1
	/// produces nothing.
	/// </summary>
	public void HitEffect(int tDamage)
	{
		if (tDamage < 1)
		{
			return;
		}
		int num = (int)((float)tDamage / (float)this.AvatarInfo.mLifeInfo[0] * 100f);
		int tHitType;
		if ((float)num <= 10f)
		{
			tHitType = 1;
		}
		else if ((float)num <= 20f)
		{
			tHitType = 1;
		}
		else
		{
			tHitType = 3;
		}
		if (Vector3.Distance(this.GetCoord1(), this.inGameManager.Players[0].GetCoord1()) < 30f)
		{
			this.inGameManager.CREATE_EFFECT_OBJECT(9, tHitType, this.ClientIndex, 1, this.ObjectIndex, this.UniqueNumber, this.AvatarInfo.mG_ACTION_INFO);
		}
	}

	/// <summary>
	/// Scans column 0 of the current avatar's 100-row skill table. If the loop runs to 100, the
	/// skill was not found. The table comes from the global object, not from this actor's
	/// AvatarInfo.
	/// </summary>
	public bool CheckSkillExist(int tSkillIndex)
	{
		int[,] mSkillInfo = this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo;
		int i;
		for (i = 0; i < 100; i++)
		{
			if (mSkillInfo[i, 0] == tSkillIndex)
			{
				break;
			}
		}
		return i != 100;
	}

	/// <summary>
	/// Returns column 1 of the first row whose column 0 matches, or 0 when the skill is absent.
	/// </summary>
	public int GetSkillGrade(int tSkillIndex)
	{
		for (int i = 0; i < 100; i++)
		{
			if (this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] == tSkillIndex)
			{
				return this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 1];
			}
		}
		return 0;
	}

	/// <summary>
	/// True only when the skill is learned and equals the lock skill index for this actor's tribe.
	/// </summary>
	public bool CheckLockSkill(int tSkillIndex)
	{
		int[,] mSkillInfo = this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo;
		int i;
		for (i = 0; i < 100; i++)
		{
			if (mSkillInfo[i, 0] == tSkillIndex)
			{
				break;
			}
		}
		return i != 100 && tSkillIndex == this.s03DataObj.GetLockSkillIndex(this.AvatarInfo.mTribe[0]);
	}

	/// <summary>
	/// Same rule as CheckLockSkill, using the tribe's free skill index.
	/// </summary>
	public bool CheckFreeSkill(int tSkillIndex)
	{
		int[,] mSkillInfo = this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo;
		int i;
		for (i = 0; i < 100; i++)
		{
			if (mSkillInfo[i, 0] == tSkillIndex)
			{
				break;
			}
		}
		return i != 100 && tSkillIndex == this.s03DataObj.GetFreeSkillIndex(this.AvatarInfo.mTribe[0]);
	}

	/// <summary>
	/// True when the skill is learned and matches any of the ten attack slots for this tribe and
	/// weapon.
	/// </summary>
	public bool CheckAttackSkill(int tSkillIndex)
	{
		int[,] mSkillInfo = this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo;
		int i;
		for (i = 0; i < 100; i++)
		{
			if (mSkillInfo[i, 0] == tSkillIndex)
			{
				break;
			}
		}
		return i != 100 && (tSkillIndex == this.s03DataObj.GetAttack01SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon) || tSkillIndex == this.s03DataObj.GetAttack02SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon) || tSkillIndex == this.s03DataObj.GetAttack03SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon) || tSkillIndex == this.s03DataObj.GetAttack04SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon) || tSkillIndex == this.s03DataObj.GetAttack05SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon) || tSkillIndex == this.s03DataObj.GetAttack06SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon) || tSkillIndex == this.s03DataObj.GetAttack07SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon) || tSkillIndex == this.s03DataObj.GetAttack08SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon) || tSkillIndex == this.s03DataObj.GetAttack09SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon) || tSkillIndex == this.s03DataObj.GetAttack10SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon));
	}

	/// <summary>
	/// The first match in this order wins. Buff skills map to 63 + (weapon - 1). Attack slot n maps
	/// to 65 + n + (weapon - 1) * 10. Example: weapon 2, attack 03 gives 68 + 10 = 78. Returns 0
	/// when nothing matches.
	/// </summary>
	public int GetSkillMotionIndex(int tSkillIndex)
	{
		if (tSkillIndex == this.s03DataObj.GetRecoverySkillIndex(this.AvatarInfo.mTribe[0]))
		{
			return 48;
		}
		if (tSkillIndex == this.s03DataObj.GetRunSkillIndex(this.AvatarInfo.mTribe[0]))
		{
			return 50;
		}
		if (tSkillIndex == this.s03DataObj.GetJumpSkillIndex(this.AvatarInfo.mTribe[0]))
		{
			return 51;
		}
		if (tSkillIndex == this.s03DataObj.GetLockSkillIndex(this.AvatarInfo.mTribe[0]))
		{
			return 56;
		}
		if (tSkillIndex == this.s03DataObj.GetFreeSkillIndex(this.AvatarInfo.mTribe[0]))
		{
			return 57;
		}
		if (this.s03DataObj.CheckPartySkillIndex(tSkillIndex) == 1)
		{
			return 58;
		}
		if (tSkillIndex == this.s03DataObj.GetDamageSkillIndex(this.AvatarInfo.mTribe[0]))
		{
			return 61;
		}
		if (tSkillIndex == 82)
		{
			return 62;
		}
		if (tSkillIndex == 83)
		{
			return 62;
		}
		if (tSkillIndex == 105)
		{
			return 62;
		}
		if (tSkillIndex == this.s03DataObj.GetTribeCommonBuffSkillIndex(this.AvatarInfo.mTribe[0]))
		{
			return 63 + (this.AvatarInfo.mWeapon - 1);
		}
		if (tSkillIndex == this.s03DataObj.GetWeaponBuffSkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 63 + (this.AvatarInfo.mWeapon - 1);
		}
		if (this.s03DataObj.CheckCommonBuffSkillIndex(tSkillIndex) == 1)
		{
			return 63 + (this.AvatarInfo.mWeapon - 1);
		}
		if (tSkillIndex == this.s03DataObj.GetAttack01SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 66 + (this.AvatarInfo.mWeapon - 1) * 10;
		}
		if (tSkillIndex == this.s03DataObj.GetAttack02SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 67 + (this.AvatarInfo.mWeapon - 1) * 10;
		}
		if (tSkillIndex == this.s03DataObj.GetAttack03SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 68 + (this.AvatarInfo.mWeapon - 1) * 10;
		}
		if (tSkillIndex == this.s03DataObj.GetAttack04SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 69 + (this.AvatarInfo.mWeapon - 1) * 10;
		}
		if (tSkillIndex == this.s03DataObj.GetAttack05SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 70 + (this.AvatarInfo.mWeapon - 1) * 10;
		}
		if (tSkillIndex == this.s03DataObj.GetAttack06SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 71 + (this.AvatarInfo.mWeapon - 1) * 10;
		}
		if (tSkillIndex == this.s03DataObj.GetAttack07SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 72 + (this.AvatarInfo.mWeapon - 1) * 10;
		}
		if (tSkillIndex == this.s03DataObj.GetAttack08SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 73 + (this.AvatarInfo.mWeapon - 1) * 10;
		}
		if (tSkillIndex == this.s03DataObj.GetAttack09SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 74 + (this.AvatarInfo.mWeapon - 1) * 10;
		}
		if (tSkillIndex == this.s03DataObj.GetAttack10SkillIndex(this.AvatarInfo.mTribe[0], this.AvatarInfo.mWeapon))
		{
			return 75 + (this.AvatarInfo.mWeapon - 1) * 10;
		}
		return 0;
	}

	/// <summary>
	/// Type 0 creates effect 6. Any other value creates effect 7.
	/// </summary>
	public void LevelUpAndDown(int type)
	{
		if (type == 0)
		{
			this.inGameManager.CREATE_EFFECT_OBJECT(6, 0, this.ClientIndex, 1, this.ObjectIndex, this.UniqueNumber, this.AvatarInfo.mG_ACTION_INFO);
		}
		else
		{
			this.inGameManager.CREATE_EFFECT_OBJECT(7, 0, this.ClientIndex, 1, this.ObjectIndex, this.UniqueNumber, this.AvatarInfo.mG_ACTION_INFO);
		}
	}

	/// <summary>
	/// Runs only for client index 0 while life is above 0. A pending IsChangeZoneNumber flag is
	/// consumed and skips exactly one check.
	/// </summary>
	private void CheckZoneMove()
	{
		if (this.ClientIndex != 0)
		{
			return;
		}
		if (this.AvatarInfo.mLifeInfo[1] <= 0)
		{
			return;
		}
		if (this.s01GlobalObj.IsChangeZoneNumber)
		{
			this.s01GlobalObj.IsChangeZoneNumber = false;
			return;
		}
		if (this.inGameManager.PORTAL == null)
		{
			return;
		}
		for (int i = 0; i < this.inGameManager.PORTAL.Length; i++)
		{
			// The first portal with mIndex of 1 or more and within 7.5 units decides the outcome.
			// Every path after that returns, whether or not a request was sent.
			if (this.inGameManager.PORTAL[i].mIndex >= 1)
			{
				Vector3 a = new Vector3(this.inGameManager.PORTAL[i].mPos_X, this.inGameManager.PORTAL[i].mPos_Y, this.inGameManager.PORTAL[i].mPos_Z);
				float num = Vector3.Distance(a, this.GetCoord1());
				if (num <= 7.5f)
				{
					// A level below the portal's limit returns without any message.
					if (this.AvatarInfo.mLevel < this.inGameManager.PORTAL[i].mLimitLevel)
					{
						return;
					}
					// The camera rotation is saved before the zone rules run, so it is stored even
					// when entry is refused below.
					if (null != this.inGameManager)
					{
						S12_CAMERA_OBJECT component = this.inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>();
						if (null != component)
						{
							this.s01GlobalObj.preservedCamData = component.CurrentRotation;
						}
					}
					// While in zones 70 to 72, no portal sends a request.
					if (this.s01GlobalObj.mZONE_NUMBER >= 70 && this.s01GlobalObj.mZONE_NUMBER <= 72)
					{
						return;
					}
					// Destination 22 has its own rules. Battle state 1 only shows messages and
					// never sends. State 2 checks zone 86, kill points, channel 1, level 113 and
					// the per-tribe head count, in that order. Any other state sends directly.
					if (this.inGameManager.PORTAL[i].mToZoneIndex == 22)
					{
						if (this.s01GlobalObj.mG_WORLD_INFO.mTribeOccupationBattleState == 1)
						{
							if (this.s01GlobalObj.mZONE_NUMBER == 86)
							{
								this.s01GlobalObj.SHOW_MESSAGE_1(this.s03DataObj.GET_MESSAGE(573));
							}
							else if (this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[1] > 0)
							{
								this.s01GlobalObj.SHOW_MESSAGE_1("공적 상태일 때는 용폭진 입장이 불가능합니다.");
							}
							else if (this.s01GlobalObj.mCHANNEL_NUMBER != 1)
							{
								this.s01GlobalObj.SHOW_MESSAGE_1("용폭진은 1채널에서만 진행됩니다.");
							}
							else
							{
								this.s01GlobalObj.SHOW_MESSAGE_1("아직 용폭진이 활성화 되지 않았습니다.");
							}
							return;
						}
						if (this.s01GlobalObj.mG_WORLD_INFO.mTribeOccupationBattleState == 2)
						{
							if (this.s01GlobalObj.mZONE_NUMBER == 86)
							{
								this.s01GlobalObj.SHOW_MESSAGE_1(this.s03DataObj.GET_MESSAGE(572));
								return;
							}
							if (this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[1] > 0)
							{
								this.s01GlobalObj.SHOW_MESSAGE_1("공적 상태일 때는 용폭진 입장이 불가능합니다.");
								return;
							}
							if (this.s01GlobalObj.mCHANNEL_NUMBER != 1)
							{
								this.s01GlobalObj.SHOW_MESSAGE_1("용폭진은 1채널에서만 진행됩니다.");
								return;
							}
							if (this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < 113)
							{
								this.s01GlobalObj.SHOW_MESSAGE_1("용폭진은 1갑이상만 참여가 가능합니다.");
								return;
							}
							// Here the tribe value is used directly as the array index, while the
							// raid arrays below use tribe - 1 and channel - 1.
							if (this.s01GlobalObj.mG_WORLD_INFO.mTribeOccupationBattleMaxPerson[this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]] <= this.s01GlobalObj.mG_WORLD_INFO.mTribeOccupationBattleNowPerson[this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]])
							{
								this.s01GlobalObj.SHOW_MESSAGE_1("용폭진에 입장 가능한 인원이 초과되었습니다.");
								return;
							}
							S02_NETWORK_OBJECT.Instance.T_ZONE_1(2, this.inGameManager.PORTAL[i].mToZoneIndex);
						}
						else
						{
							S02_NETWORK_OBJECT.Instance.T_ZONE_1(2, this.inGameManager.PORTAL[i].mToZoneIndex);
						}
					}
					else
					{
						// If the current zone is one of the tribe's three raid-entry zones, the
						// portal icon decides: 3 goes through raid checks, 1 sends directly, and
						// any other icon does nothing. Zones not in the list fall through to an
						// unconditional send.
						for (int j = 0; j < 3; j++)
						{
							if (UtilitySetting.GetZoneIndexDungeonEnterRaid(this.AvatarInfo.mTribe[0], j) == this.s01GlobalObj.mZONE_NUMBER)
							{
								if (this.inGameManager.PORTAL[i].mMinimapIcon == 3)
								{
									if (UtilitySetting.IsPossibleRaidEnter_RaidState())
									{
										// The raid checks run in order: level 113, matching tribe,
										// no kill points, free places for this tribe, channel and
										// raid step, then at least one of item 1514.
										if (this.AvatarInfo.mLevel < 113)
										{
											this.s01GlobalObj.SHOW_MESSAGE_1("입장 가능한 레벨이 아닙니다.");
										}
										else if (UtilitySetting.TribeByZoneNumber(this.inGameManager.PORTAL[i].mToZoneIndex) != this.AvatarInfo.mTribe[0])
										{
											this.s01GlobalObj.SHOW_MESSAGE_1("다른 세력 레이드에 참여 할 수 없습니다.");
										}
										else if (this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[1] > 0)
										{
											this.s01GlobalObj.SHOW_MESSAGE_1("공적 상태일 때 레이드에 참여할 수 없습니다.");
										}
										else if (this.s01GlobalObj.mG_WORLD_INFO.mDungeonRaidNowPerson[this.AvatarInfo.mTribe[0] - 1, this.s01GlobalObj.mCHANNEL_NUMBER - 1, j] >= this.s01GlobalObj.mG_WORLD_INFO.mDungeonRaidMaxPerson[this.AvatarInfo.mTribe[0] - 1, this.s01GlobalObj.mCHANNEL_NUMBER - 1, j])
										{
											this.s01GlobalObj.SHOW_MESSAGE_1("인원이 가득 차 더 이상 참여할 수 없습니다.");
										}
										else if (UtilitySetting.GetMAXAmountPotionItem(1514) <= 0)
										{
											this.s01GlobalObj.SHOW_MESSAGE_1("생사결 보패가 없어 입장이 불가합니다.");
										}
										else
										{
											S02_NETWORK_OBJECT.Instance.T_ZONE_1(2, this.inGameManager.PORTAL[i].mToZoneIndex);
										}
									}
									else if (this.s01GlobalObj.mCHANNEL_NUMBER > 2 && UtilitySetting.GetRaidStep_PossibleEnter() != -1)
									{
										this.s01GlobalObj.SHOW_MESSAGE_1("1,2채널에서만 레이드 입장 가능합니다.");
									}
									else
									{
										this.s01GlobalObj.SHOW_MESSAGE_1("레이드 입장 불가합니다.");
									}
								}
								else if (this.inGameManager.PORTAL[i].mMinimapIcon == 1)
								{
									S02_NETWORK_OBJECT.Instance.T_ZONE_1(2, this.inGameManager.PORTAL[i].mToZoneIndex);
								}
								return;
							}
						}
						S02_NETWORK_OBJECT.Instance.T_ZONE_1(2, this.inGameManager.PORTAL[i].mToZoneIndex);
					}
					return;
				}
			}
		}
	}

	/// <summary>
	/// Client index 0 only, and only while alive. The life potion additionally needs the cooldown
	/// at 0 or less and an action other than 32 or 106.
	/// </summary>
	private void CheckLifeAutoDrinkPotion()
	{
		if (this.ClientIndex != 0)
		{
			return;
		}
		if (this.AvatarInfo.mLifeInfo[1] <= 0)
		{
			return;
		}
		if (this.mPostTimeForLifeCoolTime <= 0f && this.AvatarInfo.mG_ACTION_INFO.mIndex != 32 && this.AvatarInfo.mG_ACTION_INFO.mIndex != 106)
		{
			// Example: 300 of 1000 life gives 30. With a recovery ratio of 40, 30 is below it, so
			// the potion hotkey slot is used.
			int num = (int)((float)this.AvatarInfo.mLifeInfo[1] / (float)this.AvatarInfo.mLifeInfo[0] * 100f);
			if (this.AvatarInfo.mSkillBuffInfo[11, 0] > 0)
			{
				// A positive value in buff row 11 returns early, which also skips the mana check
				// below. The mana check tests the same condition anyway.
				return;
			}
			// The slot index is 0-based, so 1 is added before sending. The sound plays only when
			// the send returns true.
			if (num < this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio && this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0] != 0 && this.GetUseLifePotionSlotIndex() != -1 && this.AvatarInfo.mLifeInfo[1] > 0 && S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY(this.GetUseLifePotionSlotIndex() + 1))
			{
				this.s01GlobalObj.PLAY_UI_EFFECT_SOUND(88);
			}
		}
		// The mana check is not limited by the cooldown or the action, so it can fire every tick
		// while below the ratio.
		int num2 = (int)((float)this.AvatarInfo.mManaInfo[1] / (float)this.AvatarInfo.mManaInfo[0] * 100f);
		if (num2 < this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio && this.AvatarInfo.mSkillBuffInfo[11, 0] <= 0 && this.s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1] != 0 && this.GetUseManaPotionSlotIndex() != -1 && this.AvatarInfo.mLifeInfo[1] > 0 && S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY(this.GetUseManaPotionSlotIndex() + 1))
		{
			this.s01GlobalObj.PLAY_UI_EFFECT_SOUND(89);
		}
	}
}
