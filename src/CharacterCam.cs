/*
 * Builds a preview of the first player's avatar from separate part models parented under this
 * object on the 2DUI layer, and rebuilds it on demand. preLoadCharModel fills objs, eight slots: 0
 * hair, 1 face, 2 body, 3 leg, 4 weapon, 5 cape, 6 DECO_1, 7 costume. It loads them from the
 * avatar's tribe, gender and equipment, then drops the parts that the equipment hides. Next it
 * adds and plays animation clip "2" on each part and links the weapon effect between face and
 * weapon. Initialize1 builds once and hides the object; SetActiveCharacterCamera1 sets visibility
 * and rebuilds, so the model follows the current equipment.
 */
using UnityEngine;

public class CharacterCam : MonoBehaviour {
    /// <summary>
    /// Costume item index whose costume also removes the hair and DECO_1 parts.
    /// </summary>
    const int COSTUME_HIDE_HAIR_INDEX = 6191;

    /// <summary>
    /// Part models by slot; a slot is null when not loaded or removed, and the whole array is null
    /// after clearCharModel.
    /// </summary>
    GameObject[] objs;
    /// <summary>
    /// Set to COSTUME_HIDE_HAIR_INDEX when that costume removed the hair, and read on a later build
    /// without a costume to bring the hair back; clearCharModel does not reset it.
    /// </summary>
    int prevCostumeID;

    public void Initialize1()
    {
        preLoadCharModel();
        setActive(false);
    }

    public void SetActiveCharacterCamera1(bool isActive)
    {
        setActive(isActive);
        // The rebuild runs whether isActive is true or false.
        updateCharModel();
    }

    void updateCharModel()
    {
        clearCharModel();
        preLoadCharModel();
    }

    void clearCharModel()
    {
        // DestroyImmediate is needed here: Destroy only takes effect at the end of the frame, so
        // childCount would never fall and this loop would not end.
        while (true)
        {
            if (transform.childCount <= 0)
                break;

            GameObject checkObj = transform.GetChild(0).gameObject;
            if (null != checkObj)
            {
                DestroyImmediate(checkObj);
            }
        }
        
        objs = null;
    }

    void preLoadCharModel()
    {
        G_OBJECT_FOR_AVATAR infoForAvatar = InGameManager.Instance.Players[0].AvatarInfo;
        S03_DATA_OBJECT s03 = S03_DATA_OBJECT.Instance;

        objs = new GameObject[8];

        // Hair, face, body, leg and weapon load first; the checks below remove or restore parts,
        // and any part can already be null if its load failed.
        objs[0] = loadHair(infoForAvatar.mTribe[0], infoForAvatar.mGender, infoForAvatar.mHead);
        objs[1] = loadFace(infoForAvatar.mTribe[0], infoForAvatar.mGender, infoForAvatar.mFace);
        objs[2] = loadBody(infoForAvatar.mTribe[0], infoForAvatar.mGender, s03.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(infoForAvatar.mEquipInfo[2].mIndex));
        objs[3] = loadLeg(infoForAvatar.mTribe[0], infoForAvatar.mGender, s03.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(infoForAvatar.mEquipInfo[6].mIndex));
        objs[4] = loadWeapon(infoForAvatar.mTribe[0], infoForAvatar.mGender, infoForAvatar.mWeapon);

        // A cape needs an item in equipment slot 1 and no costume in slot 9.
        if (infoForAvatar.mEquipInfo[1].mIndex != 0)
        {
            if (infoForAvatar.mEquipInfo[9].mIndex != 0)
                objs[5] = null;
            else
                objs[5] = loadCape(infoForAvatar.mTribe[0], infoForAvatar.mGender);
        }
        else
        {
            objs[5] = null;
        }

        // With an item in slot 10, DECO_1 replaces the hair unless the hair-hiding costume is
        // worn; then the costume step removes the hair and no DECO_1 is loaded. Without one, the
        // hair is loaded again if the first load gave null.
        if (infoForAvatar.mEquipInfo[10].mIndex != 0)
        {
            if (infoForAvatar.mEquipInfo[9].mIndex == COSTUME_HIDE_HAIR_INDEX)
            {
                objs[6] = null;
            }
            else
            {
                objs[6] = loadDECO_1(infoForAvatar.mTribe[0], infoForAvatar.mGender);
                if (null != objs[0])
                {
                    Destroy(objs[0].gameObject);
                    objs[0] = null;
                }
            }
        }
        else
        {
            if (null == objs[0])
                objs[0] = loadHair(infoForAvatar.mTribe[0], infoForAvatar.mGender, infoForAvatar.mHead);

            objs[6] = null;
        }

        // Worked case: slot 9 = 6191 with slot 10 set skips DECO_1, then this branch removes hair,
        // body, leg and cape, leaving face, weapon and costume.
        if (infoForAvatar.mEquipInfo[9].mIndex != 0)
        {
            objs[7] = loadCostume(infoForAvatar.mTribe[0], infoForAvatar.mGender);

            if (infoForAvatar.mEquipInfo[9].mIndex == COSTUME_HIDE_HAIR_INDEX && null != objs[0])
            {
                if (null != objs[0])
                {
                    Destroy(objs[0].gameObject);
                    objs[0] = null;
                }

                if (null != objs[6])
                {
                    Destroy(objs[6].gameObject);
                    objs[6] = null;
                }

                prevCostumeID = infoForAvatar.mEquipInfo[9].mIndex;
            }

            // Any costume replaces the body, leg and cape models.
            if (null != objs[2])
            {
                Destroy(objs[2].gameObject);
                objs[2] = null;
            }

            if (null != objs[3])
            {
                Destroy(objs[3].gameObject);
                objs[3] = null;
            }

            if (null != objs[5])
            {
                Destroy(objs[5].gameObject);
                objs[5] = null;
            }
        }
        else
        {
            // Without a costume, body, leg and cape load again if still null, and the hair returns
            // when an earlier build had hidden it and no DECO_1 is shown.
            if (null == objs[2])
                objs[2] = loadBody(infoForAvatar.mTribe[0], infoForAvatar.mGender, s03.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(infoForAvatar.mEquipInfo[2].mIndex));

            if (null == objs[3])
                objs[3] = loadLeg(infoForAvatar.mTribe[0], infoForAvatar.mGender, s03.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(infoForAvatar.mEquipInfo[6].mIndex));

            if (null == objs[5] && infoForAvatar.mEquipInfo[1].mIndex != 0)
                objs[5] = loadCape(infoForAvatar.mTribe[0], infoForAvatar.mGender);

            if (prevCostumeID == COSTUME_HIDE_HAIR_INDEX)
            {
                if (null == objs[0] && null == objs[6])
                    objs[0] = loadHair(infoForAvatar.mTribe[0], infoForAvatar.mGender, infoForAvatar.mHead);

                prevCostumeID = 0;
            }

            objs[7] = null;
        }

        // These steps run after every slot is final, so they see only the parts that are kept.
        loadCharAnim(objs);
        CopyEnhanceEffectTransform();
        SetWeaponEffect();
        
        S04_UTILITY_OBJECT.Instance.SetChildEffectLayer(objs[1], "2DUI");
    }

    GameObject loadHair(int tribeIndex, int genderIndex, int hairIndex)
    {
        return loadResource(tribeIndex, genderIndex, 1, hairIndex);
    }

    GameObject loadFace(int tribeIndex, int genderIndex, int faceIndex)
    {
        return loadResource(tribeIndex, genderIndex, 2, faceIndex);
    }

    GameObject loadBody(int tribeIndex, int genderIndex, int bodyIndex)
    {
        return loadResource(tribeIndex, genderIndex, 3, bodyIndex);
    }

    GameObject loadLeg(int tribeIndex, int genderIndex, int legIndex)
    {
        return loadResource(tribeIndex, genderIndex, 4, legIndex);
    }

    GameObject loadWeapon(int tribeIndex, int genderIndex, int weaponIndex)
    {
        int weaponDataIndex;
        // Weapon type 1, 2 or 3 selects part 5, 6 or 7, each with the item in equipment slot 5;
        // type 2, for example, loads part 6. Any other type gives no weapon model.
        switch (weaponIndex)
        {
            case 1:
                weaponDataIndex = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[5].mIndex);
                return loadResource(tribeIndex, genderIndex, 5, weaponDataIndex);
            case 2:
                weaponDataIndex = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[5].mIndex);
                return loadResource(tribeIndex, genderIndex, 6, weaponDataIndex);
            case 3:
                weaponDataIndex = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[5].mIndex);
                return loadResource(tribeIndex, genderIndex, 7, weaponDataIndex);
            default:
                return null;
        }
    }

    /// <summary>
    /// Cape, DECO_1 and costume take their data number from the items in equipment slots 1, 10 and
    /// 9, and load parts 10, 15 and 16.
    /// </summary>
    GameObject loadCape(int tribeIndex, int genderIndex)
    {
        return loadResource(tribeIndex, genderIndex, 10, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[1].mIndex));
    }

    GameObject loadDECO_1(int tribeIndex, int genderIndex)
    {
        return loadResource(tribeIndex, genderIndex, 15, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[10].mIndex));
    }

    GameObject loadCostume(int tribeIndex, int genderIndex)
    {
        return loadResource(tribeIndex, genderIndex, 16, S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(InGameManager.Instance.Players[0].AvatarInfo.mEquipInfo[9].mIndex));
    }

    /// <summary>
    /// Loads one part, then places it at local (0, -1, 2.5), turned 180 degrees on Y and scaled 10
    /// times, with every child on the 2DUI layer. It returns null when the loader gives nothing or
    /// throws, so callers only need a null check.
    /// </summary>
    GameObject loadResource(int tribe, int gender, int part, int index)
    {
        try
        { 
            GameObject assetObj = AssetLoad.CreateCharacterSkinLoad(tribe, gender, part, index);
            
            if (null != assetObj)
            {
                assetObj.transform.parent = transform;
                assetObj.transform.localPosition = new Vector3(0f, -1f, 2.5f);
                assetObj.transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
                assetObj.transform.localScale = Vector3.one * 10f;

                NGUITools.SetChildLayer(assetObj.transform, LayerMask.NameToLayer("2DUI"));
                
                return assetObj;
            }
        }
        catch (System.Exception)
        {
        }

        return null;
    }
    
    /// <summary>
    /// Parts that lack the named clip are left as they are.
    /// </summary>
    void playCharAnim(GameObject[] objs, int playAnimIndex)
    {
        if (objs == null)
            return;

        for (int i = 0; i < objs.Length; i++)
        {
            if (null == objs[i])
                continue;

            // A part without an Animation component is skipped.
            if (null != objs[i].GetComponent<Animation>() && null != objs[i].GetComponent<Animation>().GetClip(playAnimIndex.ToString()))
            {
                objs[i].GetComponent<Animation>().Play(playAnimIndex.ToString());
            }
        }
    }

    void loadCharAnim(GameObject[] objs)
    {
        if (objs == null)
            return;


        // Clips are keyed by the index as a string, so clip 2 is stored and played under the name
        // "2".
        int loadAnimIndex = 2;
        
        for (int i = 0; i < objs.Length; i++)
        {
            if (null == objs[i])
                continue;

            // A clip is added only once per part, and a part without an Animation component is
            // skipped; a failed load is ignored and that part stays still.
            if (null != objs[i].GetComponent<Animation>() && null == objs[i].GetComponent<Animation>().GetClip(loadAnimIndex.ToString()))
            {
                try
                {
                    // Tribe and gender for the clip come from S01_GLOBAL_OBJECT's avatar at
                    // UtilitySetting.CURR_AVATAR_INDEX, not from the Players[0] data used for the
                    // parts.
                    objs[i].GetComponent<Animation>().AddClip(CreateCharacterAniClip(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGender, loadAnimIndex), loadAnimIndex.ToString());
                }
                catch (System.Exception)
                {
                }
            }
        }

        playCharAnim(objs, loadAnimIndex);
    }

    void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    /// <summary>
    /// Returns a copy of the loaded clip only in asset-bundle mode; otherwise, or when Instantiate
    /// throws, it returns null.
    /// </summary>
    AnimationClip CreateCharacterAniClip(int Tribe, int Gender, int Data)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            AnimationClip Anim = AssetLoad.CharacterAnimationLoad(Tribe, Gender, Data);
            try
            {
                Anim = Instantiate(Anim) as AnimationClip;
            }
            catch (System.Exception)
            {
                return null;
            }

            return Anim;
        }
		return null;
    }

    /// <summary>
    /// Needs both face and weapon; the face's WeaponEnhanceEffectPosition gets the tribe, the
    /// weapon type, the mImprove of equipment slot 5 and the super power flag.
    /// </summary>
    public void SetWeaponEffect()
    {
        G_OBJECT_FOR_AVATAR infoForAvatar = InGameManager.Instance.Players[0].AvatarInfo;

        if (objs == null)
            return;

        if (null != objs[1] && null != objs[4])
        {
            WeaponEnhanceEffectPosition faceEffectPosition = objs[1].GetComponent<WeaponEnhanceEffectPosition>();
            if (null != faceEffectPosition)
            {
                faceEffectPosition.WeaponEffect(infoForAvatar.mTribe[0], infoForAvatar.mWeapon, infoForAvatar.mEquipInfo[5].mImprove, UtilitySetting.IsActiveSuperPower());
            }
        }
    }

    /// <summary>
    /// Hands the weapon's WeaponEnhanceEffectPosition to the face's one; preLoadCharModel calls
    /// this before SetWeaponEffect, and nothing happens unless both parts and both components
    /// exist.
    /// </summary>
    public void CopyEnhanceEffectTransform()
    {
        if (objs == null)
            return;

        G_OBJECT_FOR_AVATAR infoForAvatar = InGameManager.Instance.Players[0].AvatarInfo;

        if (null != objs[1] && null != objs[4])
        {
            WeaponEnhanceEffectPosition faceEffectPosition = objs[1].GetComponent<WeaponEnhanceEffectPosition>();
            WeaponEnhanceEffectPosition weaponEffectPosition = objs[4].GetComponent<WeaponEnhanceEffectPosition>();
            if (null != faceEffectPosition && null != weaponEffectPosition)
            {
                faceEffectPosition.SetWeaponTransform(weaponEffectPosition, infoForAvatar.mTribe[0], infoForAvatar.mWeapon);
            }
        }
    }
}
