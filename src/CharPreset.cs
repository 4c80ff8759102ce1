/*
 * Drives a character-customisation screen. It keeps the chosen tribe and gender plus one-based
 * hair, face and weapon selections, and renames the icon sprites on the option buttons to match
 * the tribe and gender. It also builds a five-part 3D model from skin assets in charModelObjs.
 * Initialize must run first, because it allocates the slot array that SetPresets and the button
 * handlers write into. Each button handler destroys one part, moves the highlight and stored
 * index, reloads that part, then re-adds and replays the idle clip on every part and resets the
 * camera.
 */
using UnityEngine;

public class CharPreset : MonoBehaviour
{
    /// <summary>
    /// Two objects toggled as a pair by OnClick_Arrow and both preset setters; index 0 is shown by
    /// default and one of the two is left active.
    /// </summary>
    public UnityEngine.GameObject[] ArrHairSet;
    /// <summary>
    /// Hair option buttons; setHairPreset renames their normalSprite from the tribe and gender,
    /// numbered by position from 01.
    /// </summary>
    public UIButton[] ArrSpHair;
    /// <summary>
    /// Highlight markers parallel to the hair buttons; resetSelectHair shows only the one at the
    /// chosen position.
    /// </summary>
    public UISprite[] SelectHairSpr;

    public UIButton[] ArrSpFace;
    public UISprite[] SelectFaceSpr;

    /// <summary>
    /// Weapon buttons; setWeaponPreset writes names into the first three positions, so this array
    /// needs at least three entries.
    /// </summary>
    public UIButton[] ArrSpWeapon;
    public UISprite[] SelectWeaponSpr;

    /// <summary>
    /// Part slots: 0 hair, 1 face, 2 body, 3 leg, 4 weapon. The object in slot 0 is what the camera
    /// targets. Allocated once, in reset.
    /// </summary>
    private GameObject[] charModelObjs;

    /// <summary>
    /// Zero-based tribe; every loader passes it plus one.
    /// </summary>
    private int currSelectTribeIndex;

    /// <summary>
    /// One-based once a highlight loop matches (position 0 stores 1), and -1 after reset until
    /// then; the click handlers compare their zero-based position plus one against these values.
    /// </summary>
    public int CurrSelectHairIndex { get; private set; }
    public int CurrSelectFaceIndex { get; private set; }
    public int CurrSelectWeaponIndex { get; private set; }
    public int CurrSelectGenderIndex { get; private set; }

    /// <summary>
    /// Runs the main camera's logic step every frame, skipping frames with no main camera.
    /// </summary>
    private void Update()
    {
        // 카메라 업데이트 함수 보정해줌.
        if (null != Camera.main)
        {
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().UPDATE_FOR_LOGIC();
        }
    }

    public void Initialize()
    {
        reset();
    }

    /// <summary>
    /// Full rebuild for a tribe and gender: resets the arrows, destroys the current model, restores
    /// default selections, renames the button icons, highlights the defaults, sends the weapon
    /// description to the panel and loads a new model. ClearChar3DModel runs without a null check
    /// here, so Initialize must already have allocated charModelObjs.
    /// </summary>
    public void SetPresets(int tribe, int gender)
    {
        currSelectTribeIndex = tribe;

        // 화살표 켜두기..

        ArrHairSet[0].SetActive(true);
        ArrHairSet[1].SetActive(false);

        // 모델에 캐릭터 생성
        ClearChar3DModel();

        // 3차 세션 기본 의상 지급.
        CurrSelectGenderIndex    = gender;
        // Placeholder defaults; the highlight calls below overwrite them with one-based values.
        CurrSelectHairIndex = 0;
        CurrSelectFaceIndex = 0;
        CurrSelectWeaponIndex = 0;

        // Tribe 1 starts on the second weapon: resetSelectWeapon(1) below turns this 1 into 2,
        // while other tribes call resetSelectWeapon(0) and end with 1.
        if (tribe == 1)
        {
            CurrSelectWeaponIndex = 1;
        }

        setHairPreset(currSelectTribeIndex, CurrSelectGenderIndex);
        setFacePreset(currSelectTribeIndex, CurrSelectGenderIndex);
        setWeaponPreset(currSelectTribeIndex, CurrSelectGenderIndex);

        resetSelectHair(CurrSelectHairIndex);
        resetSelectFace(CurrSelectFaceIndex);
        resetSelectWeapon(CurrSelectWeaponIndex);

        setSelectCurrWeaponDesc(CurrSelectWeaponIndex);

        // Runs last because every loader reads the tribe, gender and selections just set.
        loadCharacter3DModel();
    }

    /// <summary>
    /// Like SetPresets, but it leaves the button icons as they are. It moves the new parts under
    /// the title scene's character root, changes the background for the tribe and retargets the
    /// camera on the new hair.
    /// </summary>
    public void SetPreset_TribeSelect(int tribe, int gender)
    {
        currSelectTribeIndex = tribe;

        // Until Initialize has allocated the slots, only the tribe is recorded.
        if (null == charModelObjs)
            return;

        // 화살표 켜두기..
        ArrHairSet[0].SetActive(true);
        ArrHairSet[1].SetActive(false);

        // 모델에 캐릭터 생성
        ClearChar3DModel();

        // 3차 세션 기본 의상 지급.
        CurrSelectGenderIndex    = gender;
        CurrSelectHairIndex = 0;
        CurrSelectFaceIndex = 0;
        CurrSelectWeaponIndex = 0;

        if (tribe == 1)
        {
            CurrSelectWeaponIndex = 1;
        }

        resetSelectHair(CurrSelectHairIndex);
        resetSelectFace(CurrSelectFaceIndex);
        resetSelectWeapon(CurrSelectWeaponIndex);

        setSelectCurrWeaponDesc(CurrSelectWeaponIndex);

        loadCharacter3DModel();

        Change_Parent3DModel(TitleController.Instance.Character_Root);

        // 캐릭터 별 배경 변경
        if (null != TitleController.Instance)
            TitleController.Instance.ChangeTribeBG(currSelectTribeIndex);

        // 캐릭터 타겟 지정.
        if (null != charModelObjs[0])
        {
            // The hair object in slot 0 was just created, so the camera is pointed at it and
            // reset.
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().SetTarget(charModelObjs[0].transform);
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().Reset();
        }
    }

    /// <summary>
    /// Shows whichever arrow object is hidden and hides the other, using the first one's active
    /// state to decide.
    /// </summary>
    public void OnClick_Arrow()
    {
        // 화살표 
        if (ArrHairSet[0].activeSelf)
        {
            ArrHairSet[0].SetActive(false);
            ArrHairSet[1].SetActive(true);
        }
        else
        {
            ArrHairSet[0].SetActive(true);
            ArrHairSet[1].SetActive(false);
        }
    }

    /// <summary>
    /// Hair buttons pass zero-based positions to resetHair.
    /// </summary>
    public void OnClickSelect_HAIR_Preset_Num1()
    {
        resetHair(0);
    }

    public void OnClickSelect_HAIR_Preset_Num2()
    {
        resetHair(1);
    }

    public void OnClickSelect_HAIR_Preset_Num3()
    {
        resetHair(2);
    }

    public void OnClickSelect_HAIR_Preset_Num4()
    {
        resetHair(3);
    }

    public void OnClickSelect_HAIR_Preset_Num5()
    {
        resetHair(4);
    }

    public void OnClickSelect_HAIR_Preset_Num6()
    {
        resetHair(5);

    }
    public void OnClickSelect_HAIR_Preset_Num7()
    {
        resetHair(6);
    }

    public void OnClickSelect_FACE_Preset_Num1()
    {
        resetFace(0);
    }

    public void OnClickSelect_FACE_Preset_Num2()
    {
        resetFace(1);
    }

    public void OnClickSelect_FACE_Preset_Num3()
    {
        resetFace(2);
    }

    /// <summary>
    /// Weapon handlers are numbered from 0, while hair and face start at 1; all pass zero-based
    /// positions.
    /// </summary>
    public void OnClickSelect_WEAPON_Preset_Num0()
    {
        resetWeapon(0);
    }

    public void OnClickSelect_WEAPON_Preset_Num1()
    {
        resetWeapon(1);
    }

    public void OnClickSelect_WEAPON_Preset_Num2()
    {
        resetWeapon(2);
    }

    /// <summary>
    /// Slots still hold the destroyed objects afterwards, which Unity's overloaded null comparison
    /// treats as null; loadCharacter3DModel then overwrites all five slots.
    /// </summary>
    public void ClearChar3DModel()
    {
        for (int i = 0; i < charModelObjs.Length; i++)
        {
            if (null != charModelObjs[i])
            {
                DestroyImmediate(charModelObjs[i]);
            }
        }
    }

    /// <summary>
    /// Picks a name pattern by tribe and gender: any gender other than 0 takes the WOMAN set, and
    /// an unknown tribe falls back to the tribe 0 male set. Buttons are then numbered by position,
    /// so button 0 gets suffix 01 and button 2 gets 03.
    /// </summary>
    private void setHairPreset(int tribe, int gender)
    {
        string name = string.Empty;

        switch (tribe)
        {
            case 0: // 중파
                {
                    if (gender == 0)
                    { // 남
                        name = "UI_ICON_HAIR_JUNGPA-MAN_0{0}";
                    }
                    else
                    { // 여
                        name = "UI_ICON_HAIR_JUNGPA-WOMAN_0{0}";
                    }
                }
                break;
            case 1: // 사파
                {
                    if (gender == 0)
                    { // 남
                        name = "UI_ICON_HAIR_SAPA-MAN_0{0}";
                    }
                    else
                    { // 여
                        name = "UI_ICON_HAIR_SAPA-WOMAN_0{0}";
                    }
                }
                break;
            case 2: // 마교
                {
                    if (gender == 0)
                    { // 남
                        name = "UI_ICON_HAIR_MAGYO-MAN_0{0}";
                    }
                    else
                    { // 여
                        name = "UI_ICON_HAIR_MAGYO-WOMAN_0{0}";
                    }
                }
                break;
            default: // 중파
                {
                    name = "UI_ICON_HAIR_JUNGPA-MAN_0{0}";
                }
                break;
        }

        if (null != ArrSpHair)
        {
            for (int i = 0; i < ArrSpHair.Length; i++)
            {
                ArrSpHair[i].normalSprite = string.Format(name, i + 1);
            }
        }
    }

    /// <summary>
    /// Same selection rule as setHairPreset, applied to the face buttons' icon names.
    /// </summary>
    private void setFacePreset(int tribe, int gender)
    {
        string name = string.Empty;

        switch (tribe)
        {
            case 0: // 중파
                {
                    if (gender == 0)
                    { // 남
                        name = "UI_ICON_FACE_JUNGPA-MAN_0{0}";
                    }
                    else
                    { // 여
                        name = "UI_ICON_FACE_JUNGPA-WOMAN_0{0}";
                    }
                }
                break;
            case 1: // 사파
                {
                    if (gender == 0)
                    { // 남
                        name = "UI_ICON_FACE_SAPA-MAN_0{0}";
                    }
                    else
                    { // 여
                        name = "UI_ICON_FACE_SAPA-WOMAN_0{0}";
                    }
                }
                break;
            case 2: // 마교
                {
                    if (gender == 0)
                    { // 남
                        name = "UI_ICON_FACE_MAGYO-MAN_0{0}";
                    }
                    else
                    { // 여
                        name = "UI_ICON_FACE_MAGYO-WOMAN_0{0}";
                    }
                }
                break;
            default: // 중파
                {
                    name = "UI_ICON_FACE_JUNGPA-MAN_0{0}";
                }
                break;
        }

        if (null != ArrSpFace)
        {
            for (int i = 0; i < ArrSpFace.Length; i++)
            {
                ArrSpFace[i].normalSprite = string.Format(name, i + 1);
            }
        }
    }

    /// <summary>
    /// Gives each weapon button one name from a fixed three-name list per tribe, in button order;
    /// for tribe 1, position 0 shows the SSANGKEUK icon.
    /// </summary>
    private void setWeaponPreset(int tribe, int gender)
    {
        // Sprite 파일명
        // UI_ICON_WEAPON_JUNGPA_DO
        // UI_ICON_WEAPON_JUNGPA_GUM
        // UI_ICON_WEAPON_JUNGPA_KWON
        // UI_ICON_WEAPON_SAPA_SSANGKEUK
        // UI_ICON_WEAPON_SAPA_TAEDO
        // UI_ICON_WEAPON_SAPA_BEEPA
        // UI_ICON_WEAPON_MAGYO_BAKDO
        // UI_ICON_WEAPON_MAGYO_JANGCHANG
        // UI_ICON_WEAPON_MAGYO_GUMKANGJU

        string[] tempArr = new string[ArrSpWeapon.Length];

        switch (tribe)
        {
            case 0: // 중파
                {
                    tempArr[0] = "UI_ICON_WEAPON_JUNGPA_GUM";
                    tempArr[1] = "UI_ICON_WEAPON_JUNGPA_DO";
                    tempArr[2] = "UI_ICON_WEAPON_JUNGPA_KWON";
                }
                break;
            case 1: // 사파
                {
                    tempArr[0] = "UI_ICON_WEAPON_SAPA_SSANGKEUK";
                    tempArr[1] = "UI_ICON_WEAPON_SAPA_TAEDO";
                    tempArr[2] = "UI_ICON_WEAPON_SAPA_BEEPA";
                }
                break;
            case 2: // 마교
                {
                    tempArr[0] = "UI_ICON_WEAPON_MAGYO_BAKDO";
                    tempArr[1] = "UI_ICON_WEAPON_MAGYO_JANGCHANG";
                    tempArr[2] = "UI_ICON_WEAPON_MAGYO_GUMKANGJU";
                }
                break;
            default: // 중파
                {
                    tempArr[0] = "UI_ICON_WEAPON_JUNGPA_DO";
                    tempArr[1] = "UI_ICON_WEAPON_JUNGPA_GUM";
                    tempArr[2] = "UI_ICON_WEAPON_JUNGPA_KWON";
                }
                break;
        }

        if (null != ArrSpWeapon)
        {
            for (int i = 0; i < ArrSpWeapon.Length; i++)
            {
                ArrSpWeapon[i].normalSprite = tempArr[i];
            }
        }
    }

    /// <summary>
    /// Destroys only the hair part; resetHair refills slot 0 right after.
    /// </summary>
    private void clearHair()
    {
        if (null != charModelObjs[0])
        {
            DestroyImmediate(charModelObjs[0]);
        }
    }

    /// <summary>
    /// Destroys only the face part in slot 1.
    /// </summary>
    private void clearFace()
    {
        if (null != charModelObjs[1])
        {
            DestroyImmediate(charModelObjs[1]);
        }
    }

    /// <summary>
    /// Destroys only the weapon part in slot 4.
    /// </summary>
    private void clearWeapon()
    {
        if (null != charModelObjs[4])
        {
            DestroyImmediate(charModelObjs[4]);
        }
    }

    public void ResetSelectWeapon()
    {
    }

    /// <summary>
    /// Fills all five slots from the current selections; the leg uses asset 21, loadBody picks its
    /// own asset per tribe, and the weapon follows the one-based selection. The idle clip is then
    /// added to and played on every part.
    /// </summary>
    private void loadCharacter3DModel()
    {
        charModelObjs[0] = loadHair(CurrSelectHairIndex);
        charModelObjs[1] = loadFace(CurrSelectFaceIndex);

        charModelObjs[2] = loadBody(21);
        charModelObjs[3] = loadLeg(21);
        charModelObjs[4] = loadWeapon_New(CurrSelectWeaponIndex);

        loadCharAnim(charModelObjs);
    }

    /// <summary>
    /// Setting transform.parent keeps the world position, so localPosition is zeroed afterwards;
    /// this puts each part at the new parent's origin and replaces the offset that loadResource
    /// gave it.
    /// </summary>
    private void Change_Parent3DModel(Transform _parent)
    {
        if (null == charModelObjs)
            return;

        for (int i = 0; i < charModelObjs.Length; i++)
        {
            if (null != charModelObjs[i])
            {
                charModelObjs[i].transform.parent = _parent;
                charModelObjs[i].transform.localPosition = Vector3.zero;
            }
        }

    }

    /// <summary>
    /// Plays the clip named by the index's decimal string on each part whose Animation has that
    /// clip; empty slots and parts without the component or the clip are skipped.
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
            }
        }
    }

    /// <summary>
    /// Adds a freshly cloned idle clip named "2" to every loaded part, then plays it on all of
    /// them, so parts already showing restart along with a newly loaded one. The clip is loaded for
    /// the current tribe and gender, both shifted to one-based. A part without an Animation
    /// component throws inside the try and is skipped silently.
    /// </summary>
    private void loadCharAnim(GameObject[] objs)
    {
        if (null == objs)
        {
            return;
        }

        int aniDefIdx = 2;

        for (int i = 0; i < objs.Length; i++)
        {
            if (null == objs[i])
            {
                continue;
            }

            try
            {
                objs[i].GetComponent<Animation>().AddClip(CreateCharacterAniClip(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, aniDefIdx), aniDefIdx.ToString());
            }
            catch (System.Exception)
            {
            }
        }

        // Animation Idle Loading.
        playCharAnim(objs, aniDefIdx);
    }

    /// <summary>
    /// Replaces only the hair. With position 2 selected the stored index is 3, so pressing position
    /// 2 again returns early. Pressing position 4 destroys the hair, stores 5 and loads hair 5. A
    /// position past the end of SelectHairSpr leaves the index unchanged, so the old hair is
    /// reloaded.
    /// </summary>
    private void resetHair(int hairIndex)
    {

        // 모델에 캐릭터 생성

        if ((hairIndex + 1) == CurrSelectHairIndex)
        {
            // 같은 걸 누르면 강제 업데이트 하지 않음.
            return;
        }

        // 모델에 캐릭터 생성
        clearHair();
        resetSelectHair(hairIndex);
        charModelObjs[0] = loadHair(CurrSelectHairIndex);

        loadCharAnim(charModelObjs);

        // 캐릭터 타겟 지정.
        if (null != charModelObjs[0])
        {
            // The previous camera target was the hair that clearHair destroyed, so the new hair
            // becomes the target.
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().SetTarget(charModelObjs[0].transform);
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().Reset();
        }
    }

    /// <summary>
    /// Same flow as resetHair, for slot 1; the camera is only reset because its target, the hair in
    /// slot 0, is untouched.
    /// </summary>
    private void resetFace(int faceIndex)
    {
        if ((faceIndex + 1) == CurrSelectFaceIndex)
        {
            // 같은 걸 누르면 강제 업데이트 하지 않음.
            return;
        }

        // 모델에 캐릭터 생성
        clearFace();
        resetSelectFace(faceIndex);
        charModelObjs[1] = loadFace(CurrSelectFaceIndex);

        loadCharAnim(charModelObjs);

        // 캐릭터 타겟 지정.
        if (null != Camera.main)
        {
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().Reset();
        }
    }

    /// <summary>
    /// Same flow, for slot 4, and it also sends the new one-based weapon index to the customisation
    /// panel before the clip is replayed.
    /// </summary>
    private void resetWeapon(int weaponIndex)
    {
        if ((weaponIndex + 1) == CurrSelectWeaponIndex)
        {
            // 같은 걸 누르면 강제 업데이트 하지 않음.
            return;
        }

        // 모델에 캐릭터 생성
        clearWeapon();
        resetSelectWeapon(weaponIndex);
        charModelObjs[4] = loadWeapon_New(CurrSelectWeaponIndex);

        setSelectCurrWeaponDesc(CurrSelectWeaponIndex);

        loadCharAnim(charModelObjs);

        // 캐릭터 타겟 지정.
        if (null != Camera.main)
        {
            Camera.main.GetComponent<S12_CAMERA_OBJECT>().Reset();
        }
    }

    /// <summary>
    /// Looks up the active TITLE-scene UI object named CHARCREATE; when that object carries a
    /// CHARCREATEPanelUI, it receives CurrSelectWeaponIndex.
    /// </summary>
    private void setSelectCurrWeaponDesc(int currSelectedWeaponIndex)
    {
        // 현재 화면에 있는 UI 객체가 CharCreatePanelUI객체인지 확인하고 패널 정보 변경시켜줌...

        CHARCREATEPanelUI charcreatePanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARCREATE").CurrSceneUIObj.GetComponent<CHARCREATEPanelUI>();

        if (null != charcreatePanel)
        {
            // 현재 UI가 캐릭터 커스터마이징 창일 경우.
            charcreatePanel.SetCurrSelectWeaponDesc(CurrSelectWeaponIndex);
        }
    }

    /// <summary>
    /// Sets -1 placeholders, allocates the five slots once, shows the tribe 0 male icons and
    /// highlights the first button of each group. Those highlight calls set the hair, face and
    /// weapon indices to 1 when their marker arrays are non-empty; gender stays -1.
    /// </summary>
    private void reset()
    {
        CurrSelectHairIndex = -1;
        CurrSelectFaceIndex = -1;
        CurrSelectWeaponIndex = -1;

        currSelectTribeIndex = 0;
        CurrSelectGenderIndex    = -1;

        if (null == charModelObjs)
            charModelObjs = new GameObject[5];

        setHairPreset(0, 0);
        setFacePreset(0, 0);
        setWeaponPreset(0, 0);

        resetSelectHair(0);
        resetSelectFace(0);
        resetSelectWeapon(0);
    }

    /// <summary>
    /// Maps the one-based weapon selection to a part number and the tribe to an asset index. For
    /// example, tribe 2 with weapon 3 loads part 7, asset 44. Tribes 0 and 1 use asset 21, and any
    /// other tribe leaves the asset at 0.
    /// </summary>
    private GameObject loadWeapon_New(int weaponType)
    {
        int part = weaponType + 4; // 3부터 weapon0 인덱스.

        // part 3 부터 레이어 인덱스 4임.
        int weaponIndex = 0;
        switch (currSelectTribeIndex)
        {
            case 0:
                weaponIndex = 21;
                break;
            case 1:
                weaponIndex = 21;
                break;
            case 2:
                weaponIndex = 44;
                break;
        }

        return loadResource(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, part, weaponIndex);
    }

    /// <summary>
    /// Hair is part 1, and loadFace below uses part 2; tribe and gender go in one-based.
    /// </summary>
    private GameObject loadHair(int currSelectHairIndex)
    {
        return loadResource(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, 1, currSelectHairIndex);
    }

    private GameObject loadFace(int currSelectFaceIndex)
    {
        return loadResource(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, 2, currSelectFaceIndex);
    }

    /// <summary>
    /// Picks the body asset by comparing the one-based tribe with E_TRIBE values; a tribe that
    /// matches none of them leaves the body slot null.
    /// </summary>
    private GameObject loadBody(int currSelectBodyIndex)
    {
        switch (currSelectTribeIndex + 1)
        {
            case (int)E_TRIBE.HYUNSEONG:
                return loadResource(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, 3, 21);
            case (int)E_TRIBE.BULGA:
                return loadResource(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, 3, 25);
            case (int)E_TRIBE.SORIM:
                return loadResource(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, 3, 44);
        }
        return null;
    }
    private GameObject loadLeg(int currSelectLegIndex)
    {
        return loadResource(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, 4, currSelectLegIndex);
    }

    private GameObject loadWeapon(int currSelectWeaponIndex)
    {
        switch (currSelectWeaponIndex)
        {
            case 1:
                return loadResource(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, 5, 27);
            case 2:
                return loadResource(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, 6, 21);
            case 3:
                return loadResource(currSelectTribeIndex + 1, CurrSelectGenderIndex + 1, 7, 44);
        }
        return null;
    }

    /// <summary>
    /// Shows only the marker at selectedIndex and stores that position plus one. An out-of-range
    /// index hides every marker and keeps the previous value, and a null array changes nothing.
    /// </summary>
    private void resetSelectHair(int selectedIndex)
    {
        if (null != SelectHairSpr)
        {
            for (int i = 0; i < SelectHairSpr.Length; i++)
            {
                if (i == selectedIndex)
                {
                    CurrSelectHairIndex = i + 1;
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, SelectHairSpr[i].gameObject);
                }
                else
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SelectHairSpr[i].gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Same rule for the face markers and CurrSelectFaceIndex.
    /// </summary>
    private void resetSelectFace(int selectedIndex)
    {
        if (null != SelectFaceSpr)
        {
            for (int i = 0; i < SelectFaceSpr.Length; i++)
            {
                if (i == selectedIndex)
                {
                    CurrSelectFaceIndex = i + 1;
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, SelectFaceSpr[i].gameObject);
                }
                else
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SelectFaceSpr[i].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Same rule for the weapon markers and CurrSelectWeaponIndex.
    /// </summary>
    private void resetSelectWeapon(int selectedIndex)
    {
        if (null != SelectWeaponSpr)
        {
            for (int i = 0; i < SelectWeaponSpr.Length; i++)
            {
                if (i == selectedIndex)
                {
                    CurrSelectWeaponIndex = i + 1;
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, SelectWeaponSpr[i].gameObject);
                }
                else
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SelectWeaponSpr[i].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Creates the skin part at a fixed local offset with no rotation. A null result or any
    /// exception from the loader yields null, which the callers store in the slot and the later
    /// passes skip.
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

    /// <summary>
    /// Clones the loaded clip so each Animation receives its own copy. When the loader returns
    /// null, Unity's Instantiate throws and this returns null.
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
