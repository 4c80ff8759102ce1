/*
 * Shows a finished character in a preview. SetChacterData stores the tribe, gender and hair, face
 * and weapon choices, rebuilds the five-part model with body and leg fixed at asset 44, and points
 * the camera at the hair. Each motion button picks an animation number from the weapon, adds that
 * clip to parts lacking it, plays it, blends back to idle clip "2", and later resets the stored
 * index. Intialize must run once so the part slots exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharPreview : MonoBehaviour
{
    public UILabel[] SelectLabel;
    public UISprite[] SelectIconSpr;

    /// <summary>
    /// Slots 0 to 4: hair, face, body, leg, weapon.
    /// </summary>
    private GameObject[] charModelObjs;

    private int currTribeIndex;
    private int currGenderIndex;
    private int currHairIndex;
    private int currFaceIndex;
    private int currWeaponIndex;
    private int currBodyIndex;
    private int currLegIndex;
    /// <summary>
    /// Clip to add and play, named by its decimal string; 2 is idle and -1 follows reset.
    /// </summary>
    private int currAniIndex;

    public void Intialize()
    {
        reset();
    }

    /// <summary>
    /// reset first sets every index to -1; the values given here are stored before loading, because
    /// every loader reads these fields.
    /// </summary>
    public void SetChacterData(int tribeIndex, int genderIndex, int hairIndex, int faceIndex, int weaponIndex)
    {
        reset();

        currTribeIndex = tribeIndex;
        currGenderIndex = genderIndex;
        currHairIndex = hairIndex;
        currFaceIndex = faceIndex;
        currWeaponIndex = weaponIndex;
        currBodyIndex = 44;
        currLegIndex = 44;
        currAniIndex = 2;

        loadCharacter3DModel();

        if (null != charModelObjs[0])
        {
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().SetTarget(charModelObjs[0].transform);
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().Reset();
        }
    }

    /// <summary>
    /// Each weapon owns a block of ten numbers starting at 73, and motions 1 to 3 take the first
    /// three. Weapon 2 with motion 3 gives 73 + 10 + 2 = 85; weapon 1 gives 73, 74 and 75.
    /// </summary>
    public void OnClick_MOTION_NUM_1()
    {
        setActiveSelectIcon(0);
        changeAnimation(73 + ((currWeaponIndex - 1) * 10));
    }
    public void OnClick_MOTION_NUM_2()
    {
        setActiveSelectIcon(1);
        changeAnimation(73 + ((currWeaponIndex - 1) * 10) + 1);
    }
    public void OnClick_MOTION_NUM_3()
    {
        setActiveSelectIcon(2);
        changeAnimation(73 + ((currWeaponIndex - 1) * 10) + 2);
    }

    /// <summary>
    /// Slot references remain after destruction and are overwritten by loadCharacter3DModel.
    /// </summary>
    public void ClearCharacterModel()
    {
        if (null == charModelObjs)
        {
            return;
        }

        for (int i = 0; i < charModelObjs.Length; i++)
        {
            DestroyImmediate(charModelObjs[i]);
        }
    }

    public void SetActive(bool isActive)
    {
        setActive(isActive);
    }

    /// <summary>
    /// Fills three consecutive values starting at weaponIndex + factor; with 10 and 3 they are 13,
    /// 14 and 15. idx must be 0 to 2.
    /// </summary>
    private int getFindAnimIndex(int weaponIndex, int idx, int factor)
    {
        int[] ret = new int[] { -1, -1, -1 };

        ret[(int)E_FIND_ANIM_IDX.START] = weaponIndex + factor;

        ret[(int)E_FIND_ANIM_IDX.MID] = ret[(int)E_FIND_ANIM_IDX.START] + 1;
        ret[(int)E_FIND_ANIM_IDX.END] = ret[(int)E_FIND_ANIM_IDX.MID] + 1;

        return ret[idx];
    }

    private void changeAnimation(int animIndex)
    {
        currAniIndex = animIndex;
        loadCharAnim(charModelObjs);
    }

    /// <summary>
    /// Clears the previous model first, so a later SetChacterData call replaces it.
    /// </summary>
    private void loadCharacter3DModel()
    {
        ClearCharacterModel();

        charModelObjs[0] = loadHair(currHairIndex);
        charModelObjs[1] = loadFace(currFaceIndex);
        charModelObjs[2] = loadBody(currBodyIndex);
        charModelObjs[3] = loadLeg(currLegIndex);
        charModelObjs[4] = loadWeapon(currWeaponIndex);

        loadCharAnim(charModelObjs);
    }

    /// <summary>
    /// After Play, Blend raises idle clip "2" to full weight over the clip length plus one second.
    /// This needs "2" to have been added when SetChacterData loaded the model. The reset coroutine
    /// starts only while this object is active, because Unity cannot start coroutines on an
    /// inactive one.
    /// </summary>
    private void playCharAnim(GameObject[] objs, int playAnimIndex)
    {
        if (null == objs)
        {
            return;
        }

        for (int i = 0; i < objs.Length; i++)
        {
            if (null == objs[i])
            {
                continue;
            }

            if (null != objs[i].GetComponent<Animation>() && null != objs[i].GetComponent<Animation>().GetClip(playAnimIndex.ToString()))
            {
                objs[i].GetComponent<Animation>().Play(playAnimIndex.ToString());
                objs[i].GetComponent<Animation>().Blend("2", 1.0f, objs[i].GetComponent<Animation>().GetClip(playAnimIndex.ToString()).length + 1);

                if (gameObject.activeSelf)
                {
                    StartCoroutine(changeDefaultAnim(objs[i].GetComponent<Animation>().GetClip(playAnimIndex.ToString()).length));
                }
            }
        }
    }
    /// <summary>
    /// Waits the clip length plus 0.9 seconds, then stores idle index 2 without replaying anything.
    /// </summary>
    private IEnumerator changeDefaultAnim(float seconds)
    {
        yield return new WaitForSeconds(seconds + 0.9f);

        currAniIndex = 2;
    }

    /// <summary>
    /// Adds the current clip only to parts missing one of that name, so repeated presses reuse it;
    /// a part without an Animation component throws and is skipped.
    /// </summary>
    private void loadCharAnim(GameObject[] objs)
    {
        if (null == objs)
        {
            return;
        }

        for (int i = 0; i < objs.Length; i++)
        {
            if (null == objs[i])
            {
                continue;
            }

            try
            {
                if (null == objs[i].GetComponent<Animation>().GetClip(currAniIndex.ToString()))
                {
                    objs[i].GetComponent<Animation>().AddClip(CreateCharacterAniClip(currTribeIndex + 1, currGenderIndex + 1, currAniIndex), currAniIndex.ToString());
                }
            }
            catch (System.Exception)
            {
            }
        }

        // Animation Idle Loading.
        playCharAnim(objs, currAniIndex);
    }

    private GameObject loadHair(int currSelectHairIndex)
    {
        return loadResource(currTribeIndex + 1, currGenderIndex + 1, 1, currSelectHairIndex);
    }

    private GameObject loadFace(int currSelectFaceIndex)
    {
        return loadResource(currTribeIndex + 1, currGenderIndex + 1, 2, currSelectFaceIndex);
    }

    private GameObject loadBody(int currSelectBodyIndex)
    {
        return loadResource(currTribeIndex + 1, currGenderIndex + 1, 3, currSelectBodyIndex);
    }
    private GameObject loadLeg(int currSelectLegIndex)
    {
        return loadResource(currTribeIndex + 1, currGenderIndex + 1, 4, currSelectLegIndex);
    }

    /// <summary>
    /// Selections 1 to 3 load parts 5 to 7 at asset 44; any other value, such as -1, leaves the
    /// weapon slot empty.
    /// </summary>
    private GameObject loadWeapon(int currSelectWeaponIndex)
    {
        switch (currSelectWeaponIndex)
        {
            case 1:
                return loadResource(currTribeIndex + 1, currGenderIndex + 1, 5, 44);
            case 2:
                return loadResource(currTribeIndex + 1, currGenderIndex + 1, 6, 44);
            case 3:
                return loadResource(currTribeIndex + 1, currGenderIndex + 1, 7, 44);
        }
        return null;
    }

    /// <summary>
    /// Places the part at a fixed offset; a null result or any exception gives null.
    /// </summary>
    private GameObject loadResource(int tribe, int gender, int part, int index)
    {
        try
        {
            GameObject obj = AssetLoad.CreateCharacterSkinLoad(tribe, gender, part, index);

            if (null != obj)
            {
                obj.transform.localPosition = new Vector3(-9.91f, 14.8f, 270.3f); // 비어있는 카메라 피벗 위치게 붙여줌.
                obj.transform.localRotation = Quaternion.identity;

                return obj;
            }
        }
        catch (System.Exception)
        {
        }

        return null;
    }

    private void setSelectLabel()
    {
        if (null == SelectLabel)
        {
            return;
        }

        for (int i = 0; i < SelectLabel.Length; i++)
        {
            // Label i shows message i + 80 in white.
            UtilitySetting.SET_LABEL(SelectLabel[i], S03_DATA_OBJECT.Instance.GET_MESSAGE(i + 80).ToString(), Color.white);
        }
    }

    private void setActiveSelectIcon(int selectIndex)
    {
        // Shows only the icon at selectIndex; an index outside the array hides them all.
        for (int i = 0; i < SelectIconSpr.Length; i++)
        {
            if (i == selectIndex)
            {
                setSelectIconSpr(i, true);
            }
            else
            {
                setSelectIconSpr(i, false);
            }
        }
    }

    private void setSelectIconSpr(int selectIndex, bool isActive)
    {
        if (null == SelectIconSpr)
        {
            return;
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectIconSpr[selectIndex].gameObject);
    }

    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    /// <summary>
    /// The three icon calls need at least three entries whenever SelectIconSpr is set.
    /// </summary>
    private void reset()
    {
        if (null == charModelObjs)
        {
            charModelObjs = new GameObject[5];
        }

        currTribeIndex = -1;
        currGenderIndex = -1;
        currHairIndex = -1;
        currFaceIndex = -1;
        currWeaponIndex = -1;
        currBodyIndex = -1;
        currLegIndex = -1;
        currAniIndex = -1;

        setSelectLabel();

        setSelectIconSpr(0, false);
        setSelectIconSpr(1, false);
        setSelectIconSpr(2, false);
    }

    /// <summary>
    /// Clones the clip for each Animation; a null load makes Instantiate throw, returning null.
    /// </summary>
    private AnimationClip CreateCharacterAniClip(int Tribe, int Gender, int Data)
    {
        AnimationClip clip = AssetLoad.CharacterAnimationLoad(Tribe, Gender, Data);

        try
        {
            clip = UnityEngine.Object.Instantiate(clip);
        }
        catch (System.Exception)
        {
            return null;
        }

        return clip;
    }
}
