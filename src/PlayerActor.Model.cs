/*
 * The character model of a player actor. CreateModel makes the MODEL object under the actor (or
 * takes the same character back from PCCacheManager) and queues the actor on PCLoadManager, which
 * calls LoadModel once per frame: the skeleton first (from the InGameObjPool pools), then one part
 * per call, each part's skinned meshes bound to the skeleton's bones. Every part is kept in the
 * MODEL's PCCacheInfo under a slot, with the id it was made from, so a cached or re-dressed
 * character keeps the parts it still wears and drops the rest when loading ends. Motions play on
 * the skeleton's Animation; clips are added on first use under their A_### names.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	//--- PCCacheInfo slots: equipment parts use their mEquipInfo index (0 pet, 1 cape, 2 body,
	//--- 5 weapon, 6 leg, 9 costume, 10 decoration); hair, face and the pooled skeleton follow.
	private const int MODEL_SLOT_HEAD = 12;
	private const int MODEL_SLOT_FACE = 13;
	private const int MODEL_SLOT_SKELETON = 14;

	//--- This costume covers the hair, and no decoration is worn with it.
	private const int COSTUME_HIDE_HAIR_INDEX = 6191;

	private void InitModelVariables()
	{
		this.mMODEL = null;
		this.mSKELETON = null;
		this.mHEAD = null;
		this.mFACE = null;
		this.mBODY = null;
		this.mFOOT = null;
		this.mWEAPON = null;
		this.mCAPE = null;
		this.mDECO_1 = null;
		this.mDECO_2 = null;
		this.mCOSTUME = null;
		this.mPET = null;
		this.mANIMAL = null;
		this.mModelAnim = null;
		this.prevCostumeID = 0;
		this.mModelLoadState = EModelLoadState.None;
		this.mHairPos = Vector3.zero;
		this.mPCCacheInfo = null;
	}

	private void CreateModel()
	{
		// The same character seen a moment ago comes back from the cache with its parts.
		this.mMODEL = PCCacheManager.Instance.SpawnPCObject(this.ObjectIndex, this.UniqueNumber);
		if (null == this.mMODEL)
		{
			this.mMODEL = new GameObject("MODEL");
			this.mPCCacheInfo = this.mMODEL.AddComponent<PCCacheInfo>();
			this.mPCCacheInfo.Init(this.ObjectIndex, this.UniqueNumber);
		}
		else
		{
			this.mPCCacheInfo = this.mMODEL.GetComponent<PCCacheInfo>();
		}
		TSGlue.AttachChild(this.mMODEL, base.gameObject);
		this.mModelLoadState = EModelLoadState.Skeleton;
		PCLoadManager.Instance.AddPC(this);
	}

	/// <summary>
	/// One loading step per call; true once the model is complete, or when the actor was switched
	/// off while waiting.
	/// </summary>
	public bool LoadModel()
	{
		if (null == this.mMODEL)
		{
			return true;
		}
		int tCostume = this.AvatarInfo.mEquipInfo[9].mIndex;
		int tDeco = this.AvatarInfo.mEquipInfo[10].mIndex;
		switch (this.mModelLoadState)
		{
		case EModelLoadState.Skeleton:
			if (!this.loadSkeleton())
			{
				this.mModelLoadState = EModelLoadState.Done;
				return true;
			}
			// The motion set before the skeleton was there starts now.
			this.PlayModelAnim(false, true, false, false);
			break;
		case EModelLoadState.Head:
			// A decoration, or the hair-covering costume, takes the hair's place.
			this.mHEAD = (tDeco == 0 && tCostume != COSTUME_HIDE_HAIR_INDEX) ? this.loadModelPart(MODEL_SLOT_HEAD, this.AvatarInfo.mHead, 1, this.AvatarInfo.mHead) : null;
			break;
		case EModelLoadState.Face:
			this.mFACE = this.loadModelPart(MODEL_SLOT_FACE, this.AvatarInfo.mFace, 2, this.AvatarInfo.mFace);
			break;
		case EModelLoadState.Body:
			this.mBODY = (tCostume == 0) ? this.loadEquipPart(2, 3) : null;
			break;
		case EModelLoadState.Foot:
			this.mFOOT = (tCostume == 0) ? this.loadEquipPart(6, 4) : null;
			break;
		case EModelLoadState.Weapon:
			// Weapon kinds 1 to 3 are parts 5 to 7.
			this.mWEAPON = (this.AvatarInfo.mWeapon >= 1 && this.AvatarInfo.mWeapon <= 3) ? this.loadEquipPart(5, 4 + this.AvatarInfo.mWeapon) : null;
			break;
		case EModelLoadState.Cape:
			this.mCAPE = (tCostume == 0 && this.AvatarInfo.mEquipInfo[1].mIndex != 0) ? this.loadEquipPart(1, 10) : null;
			break;
		case EModelLoadState.Deco:
			this.mDECO_1 = (tDeco != 0 && tCostume != COSTUME_HIDE_HAIR_INDEX) ? this.loadEquipPart(10, 15) : null;
			break;
		case EModelLoadState.Costume:
			this.mCOSTUME = (tCostume != 0) ? this.loadEquipPart(9, 16) : null;
			this.prevCostumeID = tCostume;
			break;
		case EModelLoadState.Pet:
			this.mPET = (this.AvatarInfo.mEquipInfo[0].mIndex != 0) ? this.loadPet() : null;
			break;
		default:
			// Parts the character no longer wears go now.
			this.mPCCacheInfo.DestroyInvalidEquipItems();
			this.mModelLoadState = EModelLoadState.Done;
			return true;
		}
		this.mModelLoadState++;
		return false;
	}

	/// <summary>
	/// Plays the current motion (AvatarInfo.mG_ACTION_INFO.mIndex) on the skeleton. Effects and
	/// sound are left to PLAY_MOTION.
	/// </summary>
	private void PlayModelAnim(bool tCheckCrossFadeAnimation, bool tCheckStopAnimation, bool tCheckMotionEffect, bool tCheckMotionSound)
	{
		// Before the skeleton is loaded there is nothing to play; LoadModel starts the motion then.
		if (null == this.mModelAnim)
		{
			return;
		}
		string tAnimName = this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex);
		if (null == this.mModelAnim.GetClip(tAnimName))
		{
			AnimationClip tClip = this.inGameManager.Get_CharacterAnimationClip(this.AvatarInfo.mTribe[0], this.AvatarInfo.mGender, this.AvatarInfo.mG_ACTION_INFO.mIndex);
			if (null == tClip)
			{
				return;
			}
			this.mModelAnim.AddClip(tClip, tAnimName);
		}
		if (tCheckStopAnimation)
		{
			this.mModelAnim.Stop();
		}
		// Moves play faster or slower with their speed; standing motions at their own pace.
		this.mModelAnim[tAnimName].speed = (this.AvatarInfo.mG_ACTION_INFO.mSpeed > 0f) ? this.GetMotionSpeed() : 1f;
		if (tCheckCrossFadeAnimation)
		{
			this.mModelAnim.CrossFade(tAnimName);
		}
		else
		{
			this.mModelAnim.Play(tAnimName);
		}
	}

	/// <summary>
	/// Length in seconds of a loaded motion clip; 0 when the clip is not loaded, so a timed motion
	/// ends at once.
	/// </summary>
	private float GetModelAnimLen(string tAnimName)
	{
		if (null == this.mModelAnim)
		{
			return 0f;
		}
		AnimationClip tClip = this.mModelAnim.GetClip(tAnimName);
		if (null == tClip)
		{
			return 0f;
		}
		return tClip.length;
	}

	/// <summary>
	/// The model goes to the cache whole, in case the same character comes back soon.
	/// </summary>
	private void DespawnModelObj()
	{
		if (null != this.mMODEL)
		{
			PCCacheManager.Instance.DespawnPCObject(this.mMODEL);
		}
		this.InitModelVariables();
	}

	/// <summary>
	/// Dresses the model again after an equipment slot changed (0 is the pet, reloaded when it
	/// grows). The slot's part is always made anew; other parts are kept if still worn.
	/// </summary>
	public void ResetForceEquipment(int tEquipTypeValue)
	{
		if (null == this.mMODEL)
		{
			return;
		}
		PCCacheInfo.EquipItemInfo tInfo = this.mPCCacheInfo.GetEquipItemInfo(tEquipTypeValue);
		if (null != tInfo)
		{
			tInfo.ItemObj.SafeDestroy();
			tInfo.Clear();
		}
		this.mPCCacheInfo.Invalidate();
		this.mModelLoadState = EModelLoadState.Skeleton;
		PCLoadManager.Instance.AddPC(this);
	}

	/// <summary>
	/// Shadow casting of one part follows shadowState.
	/// </summary>
	private void SetShadowState(GameObject tObject)
	{
		SkinnedMeshRenderer[] tRenderers = tObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int i = 0; i < tRenderers.Length; i++)
		{
			tRenderers[i].shadowCastingMode = this.shadowState ? UnityEngine.Rendering.ShadowCastingMode.On : UnityEngine.Rendering.ShadowCastingMode.Off;
			tRenderers[i].receiveShadows = false;
		}
	}

	/// <summary>
	/// The tribe and gender's skeleton, from its pool (key tribe * 1000 + gender, as in
	/// InGameObjPool) or loaded directly. False when there is none.
	/// </summary>
	private bool loadSkeleton()
	{
		int tKey = this.AvatarInfo.mTribe[0] * 1000 + this.AvatarInfo.mGender;
		PCCacheInfo.EquipItemInfo tInfo = this.mPCCacheInfo.GetEquipItemInfo(MODEL_SLOT_SKELETON);
		if (tInfo.ItemID == tKey && null != tInfo.ItemObj)
		{
			this.mSKELETON = tInfo.ItemObj;
		}
		else
		{
			TSObjectPool.DespawnObject(tInfo.ItemObj);
			TSPooledObject tPooledObj = TSObjectPool.SpawnObject(tKey);
			this.mSKELETON = (null != tPooledObj) ? tPooledObj.gameObject : AssetLoad.CreateCharacterSkinLoad(this.AvatarInfo.mTribe[0], this.AvatarInfo.mGender, 0, 0);
			if (null == this.mSKELETON)
			{
				tInfo.Clear();
				return false;
			}
			TSGlue.AttachChild(this.mSKELETON, this.mMODEL);
		}
		this.mPCCacheInfo.SetEquipItemInfo(MODEL_SLOT_SKELETON, tKey, this.mSKELETON);
		this.mModelAnim = this.mSKELETON.GetComponent<Animation>();
		if (null == this.mModelAnim)
		{
			this.mModelAnim = this.mSKELETON.AddComponent<Animation>();
		}
		return true;
	}

	/// <summary>
	/// An equipped item's part: the model number comes from the item data.
	/// </summary>
	private GameObject loadEquipPart(int tEquipSlot, int tPart)
	{
		int tItemIndex = this.AvatarInfo.mEquipInfo[tEquipSlot].mIndex;
		return this.loadModelPart(tEquipSlot, tItemIndex, tPart, this.s03DataObj.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(tItemIndex));
	}

	/// <summary>
	/// Keeps the slot's part if it was made from the same id, else makes the part and binds it to
	/// the skeleton.
	/// </summary>
	private GameObject loadModelPart(int tSlot, int tItemID, int tPart, int tData)
	{
		PCCacheInfo.EquipItemInfo tInfo = this.mPCCacheInfo.GetEquipItemInfo(tSlot);
		if (tInfo.ItemID == tItemID && null != tInfo.ItemObj)
		{
			this.mPCCacheInfo.SetEquipItemInfo(tSlot, tItemID, tInfo.ItemObj);
			return tInfo.ItemObj;
		}
		tInfo.ItemObj.SafeDestroy();
		tInfo.Clear();
		GameObject tObject = AssetLoad.CreateCharacterSkinLoad(this.AvatarInfo.mTribe[0], this.AvatarInfo.mGender, tPart, tData);
		if (null == tObject)
		{
			return null;
		}
		// Each skinned mesh follows the skeleton's bone of the same name, so the part moves with
		// the skeleton's animation; the part's own Animation would fight it.
		SkinnedMeshRenderer[] tRenderers = tObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int i = 0; i < tRenderers.Length; i++)
		{
			Transform[] tBones = tRenderers[i].bones;
			for (int j = 0; j < tBones.Length; j++)
			{
				tBones[j] = UtilitySetting.FindChildByName(tBones[j].name, this.mSKELETON.transform);
			}
			tRenderers[i].bones = tBones;
		}
		TSGlue.AttachChild(tObject, this.mMODEL);
		Animation tAnim = tObject.GetComponent<Animation>();
		if (null != tAnim)
		{
			Object.Destroy(tAnim);
		}
		this.SetShadowState(tObject);
		this.mPCCacheInfo.SetEquipItemInfo(tSlot, tItemID, tObject);
		return tObject;
	}

	/// <summary>
	/// The pet walks beside its owner; its look follows its growth in the tiers of
	/// InGameManager.IsChangeMysticModel (below 25, 50, 75, 100 and above).
	/// </summary>
	private GameObject loadPet()
	{
		int tItemIndex = this.AvatarInfo.mEquipInfo[0].mIndex;
		float tGrowth = this.s03DataObj.GetPetGrowth(tItemIndex, this.AvatarInfo.mEquipInfo[0].mExperience);
		int tStep = Mathf.Clamp((int)(tGrowth / 25f) + 1, 1, 5);
		int tPetID = tItemIndex * 10 + tStep;
		PCCacheInfo.EquipItemInfo tInfo = this.mPCCacheInfo.GetEquipItemInfo(0);
		if (tInfo.ItemID == tPetID && null != tInfo.ItemObj)
		{
			this.mPCCacheInfo.SetEquipItemInfo(0, tPetID, tInfo.ItemObj);
			return tInfo.ItemObj;
		}
		tInfo.ItemObj.SafeDestroy();
		tInfo.Clear();
		GameObject tObject = AssetLoad.CreatePetSkinLoad(this.s03DataObj.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(tItemIndex), tStep);
		if (null == tObject)
		{
			return null;
		}
		TSGlue.AttachChild(tObject, this.mMODEL);
		PetActor tPetActor = tObject.GetComponent<PetActor>();
		if (null != tPetActor)
		{
			tPetActor.GetOwnerInfo(this);
		}
		this.SetShadowState(tObject);
		this.mPCCacheInfo.SetEquipItemInfo(0, tPetID, tObject);
		return tObject;
	}
}
