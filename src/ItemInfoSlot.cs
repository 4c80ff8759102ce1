/*
 * Fills one section of an item detail panel: a title label, rows of name and value labels, and a
 * background and drag collider sized to the number of rows used. SetData and ResetData pick a
 * builder by section type. Each builder sets the title, chooses a row count, runs the same layout
 * arithmetic, then fills and shows the first rows and blanks and hides the rest. For the stat
 * section, a findValidAbilitiesIndex variant first fills the shared validAbilitiesIndex list, and
 * the name and value helpers then read that list row by row, so the list must be rebuilt before
 * rows are drawn.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 아이템의 상세정보 슬롯 스크립트
/// -강화, 용련, 경험치 정보
/// -이펙트 종류 정보
/// -능력치 정보
/// </summary>
public class ItemInfoSlot : MonoBehaviour
{
    // UI - 타입, 강화수치/용련수치, BG
    public UILabel InfoSlotName;
    /// <summary>
    /// Every builder sets this background's height from the row count. When it is null, the whole
    /// layout step is skipped: the background, the LabelRoot move and the collider resize.
    /// </summary>
    public UISprite InfoSlotBG;
    /// <summary>
    /// Each builder rewrites its center y and size y. DeltaOffset is updated only when this
    /// collider is assigned, so without a collider DeltaOffset keeps whatever value an earlier call
    /// left.
    /// </summary>
    public BoxCollider Bcollider;               // 드래그를 위한 Collider

    // UI 
    public Transform SprRoot;                   // BG+스프라이트 관련 Root
    /// <summary>
    /// The layout step moves this to one of a few fixed local heights (60, 95, 140 or 150). The
    /// reset to zero that each builder does first only remains when InfoSlotBG is null.
    /// </summary>
    public Transform LabelRoot;                 // 텍스트 관련 Root
    /// <summary>
    /// Only setPeirceAbilities toggles these markers one by one, showing the first three. Every
    /// other section hides the whole SprRoot instead.
    /// </summary>
    public UISprite[] InfoSlotsSpr;             // AA~FF까지 알파벳(정보순서)
    /// <summary>
    /// Row i of this array pairs with row i of InfoSlotValueLabel. Every builder fills and toggles
    /// both columns with the same loop index, so the two arrays are expected to line up.
    /// </summary>
    public UILabel[] InfoSlotsLabel;            // 체력~힘까지의 텍스트
    /// <summary>
    /// Value texts are mostly formatted with {0:n0}, so 1807 shows as 1,807 under a culture that
    /// groups with commas.
    /// </summary>
    public UILabel[] InfoSlotValueLabel;        // 체력의 수치 텍스트

    // 각 오프셋 정보
    private int[] offset = { 25, 12 };      // 텍스트의 최고 높이, 4개 텍스트당 오프셋

    /// <summary>
    /// Holds the collider height from the last layout step. Five rows in the no-sprite layout give
    /// (5 + 1) * 25 + 45 = 195; zero rows still give 70 for the title line.
    /// </summary>
    public float DeltaOffset { get; private set; }

    // 타입
    private int infoSlotType = 0;

    // 타이틀의 색상
    private Color subTitleColor = new Color(133.0f / 255.0f, 159.0f / 255.0f, 179.0f / 255.0f);
    /// <summary>
    /// Stat codes in row order: 1 to 11 come from equipment data, 12 to 17 from costume and pet
    /// lookups. setAbilitys clears and refills it through one find variant per call, and its Count
    /// becomes the row count. Codes 12 and 13 can appear twice for costumes, which gives two rows.
    /// </summary>
    private List<int> validAbilitiesIndex = new List<int>();


    /// <summary>
    /// Stores the type and builds the section with placeholder arguments: item index -1 and zero
    /// upgrade data. Whatever the lookups return for index -1 decides what types 0, 5 and 6 show.
    /// Types 3 and 4 are drawn only from here.
    /// </summary>
    public void SetData(int type)
    {
        infoSlotType = type;

        switch (infoSlotType)
        {
            case 0:
                setAbilitys(-1, 0, 0, 0, 0, 0, -1);
                break;
            case 1:
                setAdditionalAbilitys(-1);
                break;
            case 2:
                setSkillExperts(-1);
                break;
            case 3:
                setJaeryunAbilities();
                break;
            case 4:
                setPeirceAbilities();
                break;
            case 5:
                setUsedEffectAbilities(-1);
                break;
            case 6:
                setDescriptions(-1);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Rebuilds a section for a concrete item. improve and melt scale the bonus shown in
    /// parentheses, and itemExp feeds the costume lookups. curType, slotIdx and petExp choose where
    /// a pet's experience is read from. The type argument is not stored, so infoSlotType keeps the
    /// value from SetData.
    /// </summary>
    public void ResetData(int type, int itemIndex, int improve, int melt, int itemExp, int curType = 0, int slotIdx = 0, int petExp = -1)
    {
        switch (type)
        {
            case 0:
                setAbilitys(itemIndex, improve, melt, itemExp, curType, slotIdx, petExp);
                break;
            case 1:
                setAdditionalAbilitys(itemIndex);
                break;
            case 2:
                setSkillExperts(itemIndex);
                break;
            // Sections 3 and 4 draw fixed values and take no item index, so the text SetData drew
            // for them stays as it is.
            case 3:
                break;
            case 4:
                break;
            case 5:
                setUsedEffectAbilities(itemIndex);
                break;
            case 6:
                setDescriptions(itemIndex);
                break;
            default:
                break;
        }
    }

    // 사이즈 테스트
    private void setSizeTest()
    {
        if (null != InfoSlotName)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(InfoSlotName, "테스트");
        }

        // This check always uses the no-sprite layout with five rows, filled with placeholder
        // characters instead of item data.
        bool isVisibleSprite = false;
        if (null != SprRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isVisibleSprite, SprRoot.gameObject);
        }

        // Five rows in the no-sprite layout: background (5 + 1) * 25 + 45 = 195, collider center y
        // 140 + (5 - 5) * 12 = 140, label root y 140.
        int maxCount = 5;
        if (null != InfoSlotBG)
        {
            if (isVisibleSprite)
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 60.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 100);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 130.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 100);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
            else
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 140.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 45);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 140.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 45);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
        }

        if (null != InfoSlotsLabel)
        {
            for (int i = 0; i < InfoSlotsLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    // Row i shows the character '@' + i, so the five rows read @, A, B, C and D in
                    // both columns.
                    setAbilitiesLabel(i, ((char)('@' + i)).ToString());
                    setAbilitiesLabelActivate(true, InfoSlotsLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotsLabel[i].gameObject);
                }
            }
        }

        if (null != InfoSlotValueLabel)
        {
            for (int i = 0; i < InfoSlotValueLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    setAbilitiesValueLabel(i, ((char)('@' + i)).ToString());
                    setAbilitiesLabelActivate(true, InfoSlotValueLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesValueLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotValueLabel[i].gameObject);
                }
            }
        }
    }

    // 능력치 표시
    private void setAbilitys(int currItemIndex, int improve, int melt, int itemExp, int curType = 0, int slotIdx = 0, int petExp = -1)
    {
        if (null != InfoSlotName)
        {
            // The title text is message 122 from GET_MESSAGE. It is set before anything depends on
            // the item, so it appears even when the item has no stats.
            UtilitySetting.SET_LABEL_FIXCOLOR(InfoSlotName, S03_DATA_OBJECT.Instance.GET_MESSAGE(122));
        }

        // Stat rows never use the sprite column, so SprRoot is hidden and only the no-sprite
        // branch of the layout below is taken.
        bool isVisibleSprite = false;
        if (null != SprRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isVisibleSprite, SprRoot.gameObject);
        }

        if (null != LabelRoot)
        {
            // The layout step below overwrites this with y = 140 whenever InfoSlotBG is set.
            LabelRoot.transform.localPosition = Vector3.zero;
        }

        // isPet and currPetExp carry the pet decision down to the row-filling step. currPetExp
        // stays 0 when no source below applies, for example curType 2 with petExp -1.
        bool isPet = false;
        int currPetExp = 0;
        S03_DATA_OBJECT S03 = S03_DATA_OBJECT.Instance;
        // The GET_EQUIP_INFO_2_WITH_ITEM_DATA value picks the path: 10 takes the pet path, 15 the
        // costume path and anything else the equipment-stat path. The same value is read again
        // further down to choose how rows are formatted, so both reads must agree.
        if (S03.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex) == 10)
        {
            isPet = true;

            // A petExp of 0 or more from the caller wins over the stored experience. The default
            // of -1 means it is looked up by curType.
            if (petExp >= 0)
            {
                currPetExp = petExp;
            }
            else
            {
                // curType: 상태, slotIdx: 슬롯의 위치, petExp: 꿀물 활용
                if (curType == 0)
                {
                    // curType 0 reads the experience in equip slot 0 of the current avatar and
                    // ignores slotIdx.
                    currPetExp = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[0].mExperience;
                }
                else if (curType == 1 || curType == 8)
                {
                    // curType 1 or 8 reads inventory slot slotIdx. slotIdx must be a valid index
                    // into mInventoryInfo for the current avatar.
                    currPetExp = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[slotIdx].mExperience;
                }
            }

            // currPetExp is passed, but the pet finder decides rows at a fixed large experience.
            // So which pet stats are listed does not follow the current experience; only the
            // values shown below do.
            findValidAbilitiesIndex_pet(currItemIndex, currPetExp);
        }
        else if (S03.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex) == 15)
        {
            // Costume rows depend on itemExp: the finder passes it to each costume up-value
            // lookup, so the same item can show different rows at different experience.
            findValidAbilitiesIndex_costume(currItemIndex, itemExp);
        }
        else
        {
            // Equipment rows depend only on the item index, so upgrades never add or remove rows;
            // they only change the text.
            findValidAbilitiesIndex(currItemIndex);
        }

        // The row count equals the number of codes found. An item with only attack and defense
        // gives 2 rows, a background of (2 + 1) * 25 + 45 = 120 and a collider center y of 140 + 3
        // * 12 = 176.
        int maxCount = validAbilitiesIndex.Count;
        if (null != InfoSlotBG)
        {
            if (isVisibleSprite)
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 60.0f, 0.0f);
                }
                // In the sprite layout the height is (rows + 1) * 25 + 100, so 3 rows give 200 and
                // a collider center y of 130 + 2 * 12 = 154.
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 100);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 130.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 100);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
            else
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 140.0f, 0.0f);
                }
                // In the no-sprite layout each extra row adds 25 to the height and lowers the
                // collider center by 12. With 1 row the height is 95 and the center y is 188; with
                // 6 rows the center y is 128.
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 45);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 140.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 45);
                    Bcollider.size = size;

                    // The collider height is copied into DeltaOffset. The background and the
                    // collider use the same formula here, so both hold the same number.
                    this.DeltaOffset = size.y;
                }
            }
        }

        // Three renderers follow. Equipment shows base values with an optional upgrade bonus,
        // costumes show values from the costume lookups, and pets show values from the pet
        // lookups. All three take names from findValidAbilitiesName and blank the rows past
        // maxCount.
        if (!isPet)
        {
            if (S03.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex) != 15)
            {
                // Names for equipment rows come straight from the code list, in the fixed order
                // the finder produced.
                if (InfoSlotsLabel != null)
                {
                    for (int i = 0; i < InfoSlotsLabel.Length; ++i)
                    {
                        if (i < maxCount)
                        {
                            setAbilitiesLabel(i, findValidAbilitiesName(i));
                            setAbilitiesLabelActivate(true, InfoSlotsLabel[i].gameObject);
                        }
                        else
                        {
                            setAbilitiesLabel(i, string.Empty);
                            setAbilitiesLabelActivate(false, InfoSlotsLabel[i].gameObject);
                        }
                    }
                }

                if (InfoSlotValueLabel != null)
                {
                    string currAbilities = string.Empty;
                    for (int i = 0; i < InfoSlotValueLabel.Length; ++i)
                    {
                        if (i < maxCount)
                        {
                            // 강화, 용련이 모두 없을 경우
                            if (improve == 0 && melt == 0)
                            {
                                // With neither improve nor melt, every row shows the base value
                                // with grouping, whatever the item type.
                                currAbilities = string.Format("{0:n0}", findValidAbilitiesValue(i, currItemIndex));
                            }
                            // 체력
                            else if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex) == 9)
                            {
                                // 공력
                                if (validAbilitiesIndex[i] == 5)
                                {
                                    // On item type 9, code 5 gets a bonus of 0.03 per improve
                                    // level plus 0.0042 per melt level. Each part is truncated on
                                    // its own before they are added. Base 200 with improve 10 and
                                    // melt 0 gives (int)(200 * 0.3) = 60 and shows 200(+60).
                                    currAbilities = string.Format("{0:n0}(+{1:n0})",
                                        findValidAbilitiesValue(i, currItemIndex),
                                        (int)(findValidAbilitiesValue(i, currItemIndex) * (improve * 0.03f)) + (int)(findValidAbilitiesValue(i, currItemIndex) * (melt * 0.0042f)));

                                }
                                // 체력
                                else if (validAbilitiesIndex[i] == 7)
                                {
                                    // Code 7 on item type 9 uses the same two rates, so base 200
                                    // with improve 10 also shows 200(+60).
                                    currAbilities = string.Format("{0:n0}(+{1:n0})",
                                        findValidAbilitiesValue(i, currItemIndex),
                                        (int)(findValidAbilitiesValue(i, currItemIndex) * (improve * 0.03f)) + (int)(findValidAbilitiesValue(i, currItemIndex) * (melt * 0.0042f)));

                                }
                                else
                                {
                                    // Other stats on item type 9 show the plain base value even
                                    // when improve or melt are set.
                                    currAbilities = string.Format("{0:n0}", findValidAbilitiesValue(i, currItemIndex));
                                }
                            }
                            // 내공
                            else if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex) == 2)
                            {
                                // Types 2 to 7 use 0.025 per improve level and 0.0084 per melt
                                // level. Each type boosts only its own codes; on type 2 that is
                                // code 10 alone.
                                if (validAbilitiesIndex[i] == 10)
                                {
                                    // Base 400 with improve 4 and melt 10 gives (int)(400 * 0.1) =
                                    // 40 plus (int)(400 * 0.084) = 33, shown as 400(+73).
                                    currAbilities = string.Format("{0:n0}(+{1:n0})",
                                                        findValidAbilitiesValue(i, currItemIndex),
                                                        (int)(findValidAbilitiesValue(i, currItemIndex) * (improve * 0.025f)) + (int)(findValidAbilitiesValue(i, currItemIndex) * (melt * 0.0084f)));
                                }
                                else
                                {
                                    currAbilities = string.Format("{0:n0}", findValidAbilitiesValue(i, currItemIndex));
                                }
                            }
                            // 팔찌
                            else if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex) == 3)
                            {
                                // Type 3 boosts codes 6 and 10 with the 0.025 and 0.0084 rates.
                                if (validAbilitiesIndex[i] == 6 || validAbilitiesIndex[i] == 10)
                                {
                                    currAbilities = string.Format("{0:n0}(+{1:n0})",
                                        findValidAbilitiesValue(i, currItemIndex),
                                        (int)(findValidAbilitiesValue(i, currItemIndex) * (improve * 0.025f)) + (int)(findValidAbilitiesValue(i, currItemIndex) * (melt * 0.0084f)));
                                }
                                else
                                {
                                    currAbilities = string.Format("{0:n0}", findValidAbilitiesValue(i, currItemIndex));
                                }
                            }
                            // 보주
                            else if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex) == 4)
                            {
                                // Type 4 boosts codes 6 and 8 with the same rates.
                                if (validAbilitiesIndex[i] == 6 || validAbilitiesIndex[i] == 8)
                                {
                                    currAbilities = string.Format("{0:n0}(+{1:n0})",
                                        findValidAbilitiesValue(i, currItemIndex),
                                        (int)(findValidAbilitiesValue(i, currItemIndex) * (improve * 0.025f)) + (int)(findValidAbilitiesValue(i, currItemIndex) * (melt * 0.0084f)));
                                }
                                else
                                {
                                    currAbilities = string.Format("{0:n0}", findValidAbilitiesValue(i, currItemIndex));
                                }
                            }
                            // 방패
                            else if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex) == 5)
                            {
                                // Type 5 boosts codes 6 and 7 with the same rates.
                                if (validAbilitiesIndex[i] == 6 || validAbilitiesIndex[i] == 7)
                                {
                                    currAbilities = string.Format("{0:n0}(+{1:n0})",
                                        findValidAbilitiesValue(i, currItemIndex),
                                        (int)(findValidAbilitiesValue(i, currItemIndex) * (improve * 0.025f)) + (int)(findValidAbilitiesValue(i, currItemIndex) * (melt * 0.0084f)));
                                }
                                else
                                {
                                    currAbilities = string.Format("{0:n0}", findValidAbilitiesValue(i, currItemIndex));
                                }
                            }
                            // 신글
                            else if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex) == 6)
                            {
                                // Type 6 boosts only code 9.
                                if (validAbilitiesIndex[i] == 9)
                                {
                                    currAbilities = string.Format("{0:n0}(+{1:n0})",
                                        findValidAbilitiesValue(i, currItemIndex),
                                        (int)(findValidAbilitiesValue(i, currItemIndex) * (improve * 0.025f)) + (int)(findValidAbilitiesValue(i, currItemIndex) * (melt * 0.0084f)));
                                }
                                else
                                {
                                    currAbilities = string.Format("{0:n0}", findValidAbilitiesValue(i, currItemIndex));
                                }
                            }
                            // 신발
                            else if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(currItemIndex) == 7)
                            {
                                // Type 7 boosts codes 8 and 6; the order of the two tests does not
                                // change the result.
                                if (validAbilitiesIndex[i] == 8 || validAbilitiesIndex[i] == 6)
                                {
                                    currAbilities = string.Format("{0:n0}(+{1:n0})",
                                        findValidAbilitiesValue(i, currItemIndex),
                                        (int)(findValidAbilitiesValue(i, currItemIndex) * (improve * 0.025f)) + (int)(findValidAbilitiesValue(i, currItemIndex) * (melt * 0.0084f)));
                                }
                                else
                                {
                                    currAbilities = string.Format("{0:n0}", findValidAbilitiesValue(i, currItemIndex));
                                }
                            }
                            else
                            {
                                currAbilities = string.Format("{0:n0}", findValidAbilitiesValue(i, currItemIndex));
                            }

                            setAbilitiesValueLabel(i, currAbilities);
                            setAbilitiesLabelActivate(true, InfoSlotValueLabel[i].gameObject);
                        }
                        else
                        {
                            // Rows past the stat count are blanked as well as hidden, so a short
                            // item drawn after a longer one shows no leftover text.
                            setAbilitiesValueLabel(i, string.Empty);
                            setAbilitiesLabelActivate(false, InfoSlotValueLabel[i].gameObject);
                        }
                    }
                }
            }
            else
            {
                // Costume path: names come from the same lookup as equipment, so codes 12 and 13
                // read as the fixed texts and codes 14 to 17 share the labels of codes 7 to 10.
                if (InfoSlotsLabel != null)
                {
                    for (int i = 0; i < InfoSlotsLabel.Length; ++i)
                    {
                        if (i < maxCount)
                        {
                            setAbilitiesLabel(i, findValidAbilitiesName(i));
                            setAbilitiesLabelActivate(true, InfoSlotsLabel[i].gameObject);
                        }
                        else
                        {
                            setAbilitiesLabel(i, string.Empty);
                            setAbilitiesLabelActivate(false, InfoSlotsLabel[i].gameObject);
                        }
                    }
                }

                if (InfoSlotValueLabel != null)
                {
                    string currAbilities = string.Empty;
                    for (int i = 0; i < InfoSlotValueLabel.Length; ++i)
                    {
                        if (i < maxCount)
                        {
                            // Code 12 may appear twice in the list. Both rows take this branch and
                            // show the same number.
                            if (validAbilitiesIndex[i] == 12) //의상_체력(상시)AT
                            {
                                int Life = S03.Get_CostumeLife(currItemIndex, itemExp, improve);//의상_체력(상시)BY

                                // When the life up-value equals 2, the finder added two rows, so
                                // each row shows half of Life, truncated. A Life of 301 shows 150
                                // on each row, and 300 shows 150 twice.
                                if (S03.GetCostumeLifeUp(currItemIndex, itemExp) == 2.0f)//5단계
                                {
                                    currAbilities = ((int)(Life * 0.5f)).ToString();
                                }
                                else
                                {
                                    currAbilities = (Life).ToString();

                                }

                            }
                            else if (validAbilitiesIndex[i] == 13)//의상_공력(상시)AT
                            {
                                // Mana follows the same rule: an up-value of 2 means two code-13
                                // rows, each showing half of Mana truncated to an int.
                                int Mana = S03.Get_CostumeMana(currItemIndex, itemExp, improve);//의상_공력(상시)BY

                                if (S03.GetCostumeManaUp(currItemIndex, itemExp) == 2.0f)//5단계
                                {
                                    currAbilities = ((int)(Mana * 0.5f)).ToString();
                                }
                                else
                                {
                                    currAbilities = (Mana).ToString();

                                }

                            }
                            else if (validAbilitiesIndex[i] == 14)//의상_공격성공(상시)AT    5단계 제외(두배 라는 조건 없으므로)
                            {
                                // Codes 14 to 17, 5 and 6 take their value from the matching
                                // costume lookup, called with itemExp and improve. These rows are
                                // never halved, and melt is not used anywhere on the costume path.
                                currAbilities = S03.Get_CostumeAttackSuccess(currItemIndex, itemExp, improve).ToString();
                            }
                            else if (validAbilitiesIndex[i] == 15)//의상_회피(상시)AT     5단계 제외
                            {
                                currAbilities = S03.Get_CostumeAttackBlock(currItemIndex, itemExp, improve).ToString();
                            }
                            else if (validAbilitiesIndex[i] == 16)//의상_속성공격력(상시)AT
                            {
                                currAbilities = S03.Get_CostumeElementAttackPower(currItemIndex, itemExp, improve).ToString();
                            }
                            else if (validAbilitiesIndex[i] == 17)//의상_속성방어력(상시)AT
                            {
                                currAbilities = S03.Get_CostumeElementDefensePower(currItemIndex, itemExp, improve).ToString();
                            }
                            else if (validAbilitiesIndex[i] == 5)//의상_공격력(상시)AT
                            {
                                currAbilities = S03.Get_CostumeAttackPower(currItemIndex, itemExp, improve).ToString();
                            }
                            else if (validAbilitiesIndex[i] == 6)//의상_방어력(상시)AT
                            {
                                int Defense = S03.Get_CostumeDefense(currItemIndex, itemExp, improve);

                                currAbilities = (Defense).ToString();
                            }

                            setAbilitiesValueLabel(i, currAbilities);
                            setAbilitiesLabelActivate(true, InfoSlotValueLabel[i].gameObject);
                        }
                        else
                        {
                            setAbilitiesValueLabel(i, string.Empty);
                            setAbilitiesLabelActivate(false, InfoSlotValueLabel[i].gameObject);
                        }
                    }
                }
            }
        }
        else
        {
            // Pet path: names come from the shared lookup, and values come from the pet up-value
            // lookups at currPetExp. improve, melt and itemExp play no part here.
            if (InfoSlotsLabel != null)
            {
                for (int i = 0; i < InfoSlotsLabel.Length; ++i)
                {
                    if (i < maxCount)
                    {
                        setAbilitiesLabel(i, findValidAbilitiesName(i));
                        setAbilitiesLabelActivate(true, InfoSlotsLabel[i].gameObject);
                    }
                    else
                    {
                        setAbilitiesLabel(i, string.Empty);
                        setAbilitiesLabelActivate(false, InfoSlotsLabel[i].gameObject);
                    }
                }
            }

            if (InfoSlotValueLabel != null)
            {
                string currAbilities = string.Empty;
                for (int i = 0; i < InfoSlotValueLabel.Length; ++i)
                {
                    if (i < maxCount)
                    {
                        // Pets add codes 12 and 13 at most once each, so unlike costumes there is
                        // no halving. Every value is cast to int before it is turned into text.
                        if (validAbilitiesIndex[i] == 12)
                        {
                            currAbilities = ((int)(S03.GetPetLifeUp(currItemIndex, currPetExp))).ToString();
                        }
                        else if (validAbilitiesIndex[i] == 13)
                        {
                            currAbilities = ((int)(S03.GetPetManaUp(currItemIndex, currPetExp))).ToString();
                        }
                        else if (validAbilitiesIndex[i] == 5)
                        {
                            currAbilities = ((int)(S03.GetPetAttackPowerUp(currItemIndex, currPetExp))).ToString();
                        }
                        else if (validAbilitiesIndex[i] == 6)
                        {
                            currAbilities = ((int)(S03.GetPetDefensePowerUp(currItemIndex, currPetExp))).ToString();
                        }

                        setAbilitiesValueLabel(i, currAbilities);
                        setAbilitiesLabelActivate(true, InfoSlotValueLabel[i].gameObject);
                    }
                    else
                    {
                        setAbilitiesValueLabel(i, string.Empty);
                        setAbilitiesLabelActivate(false, InfoSlotValueLabel[i].gameObject);
                    }
                }
            }
        }
    }

    // 액세서리 능력치 표시 - 3개
    private void setAdditionalAbilitys(int itemIndex)
    {
        if (null != InfoSlotName)
        {
            // The title text is message 301. The rows below do not depend on itemIndex.
            UtilitySetting.SET_LABEL_FIXCOLOR(InfoSlotName, S03_DATA_OBJECT.Instance.GET_MESSAGE(301));
        }

        bool isVisibleSprite = false;
        if (null != SprRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isVisibleSprite, SprRoot.gameObject);
        }

        if (null != LabelRoot)
        {
            LabelRoot.transform.localPosition = Vector3.zero;
        }

        // This section always has five rows: background (5 + 1) * 25 + 45 = 195, collider center y
        // 140 + 0 * 12 = 140, label root y 140.
        int maxCount = 5;
        if (null != InfoSlotBG)
        {
            if (isVisibleSprite)
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 60.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 100);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 130.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 100);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
            else
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 140.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 45);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 140.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 45);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
        }

        if (null != InfoSlotsLabel)
        {
            // Row names are fixed in code. This array and the value array below each hold exactly
            // five entries, so maxCount must not exceed five or the indexing runs past them.
            string[] strData = { "공격력", "공격성공", "속성 공격력", "공격성공/회피", "체력/공력" };
            for (int i = 0; i < InfoSlotsLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    setAbilitiesLabel(i, strData[i]);
                    setAbilitiesLabelActivate(true, InfoSlotsLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotsLabel[i].gameObject);
                }
            }
        }

        if (null != InfoSlotValueLabel)
        {
            string strFormat = "{0:n0}";
            // The fixed values are shown as written, with grouping; 98753 shows as 98,753.
            int[] iDatas = { 75, 205, 555, 10, 98753 };
            for (int i = 0; i < InfoSlotValueLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    setAbilitiesValueLabel(i, string.Format(strFormat, iDatas[i]));
                    setAbilitiesLabelActivate(true, InfoSlotValueLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesValueLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotValueLabel[i].gameObject);
                }
            }
        }
    }

    // 스킬 숙련도
    private void setSkillExperts(int currItemIndex)
    {
        if (null != InfoSlotName)
        {
            // The title text is message 302. The single row below is fixed text and does not
            // depend on the item.
            UtilitySetting.SET_LABEL_FIXCOLOR(InfoSlotName, S03_DATA_OBJECT.Instance.GET_MESSAGE(302));
        }

        bool isVisibleSprite = false;
        if (null != SprRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isVisibleSprite, SprRoot.gameObject);
        }

        if (null != LabelRoot)
        {
            LabelRoot.transform.localPosition = Vector3.zero;
        }

        // One row: background (1 + 1) * 25 + 45 = 95, collider center y 140 + 4 * 12 = 188.
        int maxCount = 1;
        if (null != InfoSlotBG)
        {
            if (isVisibleSprite)
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 60.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 100);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 130.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 100);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
            else
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 140.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 45);

                if (null != Bcollider)
                {
                    // 위 Offset + 145
                    Vector3 pos = Bcollider.center;
                    pos.y = 140.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 45);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
        }

        if (null != InfoSlotsLabel)
        {
            for (int i = 0; i < InfoSlotsLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    setAbilitiesLabel(i, "화련검풍세");
                    setAbilitiesLabelActivate(true, InfoSlotsLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotsLabel[i].gameObject);
                }
            }
        }

        if (null != InfoSlotValueLabel)
        {
            // The format puts '+ ' in front of the number, so the single row reads + 3.
            string strFormat = "+ {0:n0}";
            for (int i = 0; i < InfoSlotValueLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    setAbilitiesValueLabel(i, string.Format(strFormat, 3));
                    setAbilitiesLabelActivate(true, InfoSlotValueLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesValueLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotValueLabel[i].gameObject);
                }
            }
        }
    }

    // 제련 능력치
    private void setJaeryunAbilities()
    {
        if (null != InfoSlotName)
        {
            // The title is fixed Korean text rather than a GET_MESSAGE id, so it does not follow
            // the message table.
            UtilitySetting.SET_LABEL_FIXCOLOR(InfoSlotName, "제련 능력치");
        }

        bool isVisibleSprite = false;
        if (null != SprRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isVisibleSprite, SprRoot.gameObject);
        }

        if (null != LabelRoot)
        {
            LabelRoot.transform.localPosition = Vector3.zero;
        }

        // Two rows, using this section's own constants. The no-sprite layout gives height (2 + 1)
        // * 25 + 5 = 80, label root y 150 and collider center y 155 + 3 * 12 = 191.
        int maxCount = 2;
        if (null != InfoSlotBG)
        {
            if (isVisibleSprite)
            {
                if (null != LabelRoot)
                {
                    // In the sprite branch this section uses label root y 95 and adds 60 rather
                    // than 100 to the height, so 2 rows would give 135.
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 95.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 60);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 130.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 60);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
            else
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 150.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 5);

                if (null != Bcollider)
                {
                    // 위 Offset + 175
                    Vector3 pos = Bcollider.center;
                    pos.y = 155.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 5);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
        }

        if (null != InfoSlotsLabel)
        {
            // There are two names and two values, matching maxCount 2. Raising maxCount without
            // extending these arrays would index past their end.
            string[] strDatas = { "내공", "체력" };
            for (int i = 0; i < InfoSlotsLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    setAbilitiesLabel(i, strDatas[i]);
                    setAbilitiesLabelActivate(true, InfoSlotsLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotsLabel[i].gameObject);
                }
            }
        }

        if (null != InfoSlotValueLabel)
        {
            string strFormat = "{0:n0}";
            int[] iDatas = { 272, 1807 };
            for (int i = 0; i < InfoSlotValueLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    setAbilitiesValueLabel(i, string.Format(strFormat, iDatas[i]));
                    setAbilitiesLabelActivate(true, InfoSlotValueLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesValueLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotValueLabel[i].gameObject);
                }
            }
        }
    }

    // 관통 능력치
    private void setPeirceAbilities()
    {
        if (null != InfoSlotName)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(InfoSlotName, "관통 능력치");
        }

        // This is the only section that shows SprRoot, so the sprite branch of the layout runs. It
        // gives height (3 + 1) * 25 + 60 = 160, collider center y 130 + 2 * 12 = 154 and label
        // root y 95.
        bool isVisibleSprite = true;
        if (null != SprRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isVisibleSprite, SprRoot.gameObject);
        }

        if (null != LabelRoot)
        {
            // The layout step below replaces this y = -65 with y = 95 whenever InfoSlotBG is set.
            LabelRoot.transform.localPosition = new Vector3(0.0f, -65.0f, 0.0f);
        }

        int maxCount = 3;
        if (null != InfoSlotBG)
        {
            if (isVisibleSprite)
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 95.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 60);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 130.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 60);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
            else
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 150.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 5);

                if (null != Bcollider)
                {
                    // 위 Offset + 175
                    Vector3 pos = Bcollider.center;
                    pos.y = 155.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 5);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
        }

        // The first three sprite markers are shown alongside the three rows and the rest are
        // hidden. setActivateSprObj skips any index outside the array.
        if (null != InfoSlotsSpr)
        {
            for (int i = 0; i < InfoSlotsSpr.Length; ++i)
            {
                if (i < maxCount)
                {
                    setActivateSprObj(true, i);
                }
                else
                {
                    setActivateSprObj(false, i);
                }
            }
        }

        if (null != InfoSlotsLabel)
        {
            // Three fixed names for three rows; each name pairs two stats on one row.
            string[] strDatas = { "속성공격/방어", "공격성공/회피", "체력/공력" };
            for (int i = 0; i < InfoSlotsLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    setAbilitiesLabel(i, strDatas[i]);
                    setAbilitiesLabelActivate(true, InfoSlotsLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotsLabel[i].gameObject);
                }
            }
        }

        if (null != InfoSlotValueLabel)
        {
            string strFormat = "{0:n0}";
            // The array holds four values for three rows, so only the first three are read and
            // 100000 is never shown.
            int[] iDatas = { 272, 1807, 400, 100000 };
            for (int i = 0; i < InfoSlotValueLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    setAbilitiesValueLabel(i, string.Format(strFormat, iDatas[i]));
                    setAbilitiesLabelActivate(true, InfoSlotValueLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesValueLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotValueLabel[i].gameObject);
                }
            }
        }
    }

    // 포션효과
    private void setUsedEffectAbilities(int currItemIndex)
    {
        if (null != InfoSlotName)
        {
            // The title text is message 297. Rows and values below come from the potion lookups
            // for currItemIndex.
            UtilitySetting.SET_LABEL_FIXCOLOR(InfoSlotName, S03_DATA_OBJECT.Instance.GET_MESSAGE(297));
        }

        bool isVisibleSprite = false;
        if (null != SprRoot)
        {
            // SprRoot is hidden with a literal false that matches isVisibleSprite, so only the
            // no-sprite layout runs.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SprRoot.gameObject);
        }

        if (null != LabelRoot)
        {
            LabelRoot.transform.localPosition = Vector3.zero;
        }

        // Potion type 5 gets two rows and every other type gets one. Type 5 gives a background of
        // 120 and collider center y 176; the others give 95 and 188.
        int maxCount = -1;
        int type_1 = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currItemIndex);
        if (type_1 == 5)
        {
            maxCount = 2;
        }
        else
        {
            maxCount = 1;
        }

        if (null != InfoSlotBG)
        {
            if (isVisibleSprite)
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 60.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 100);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 130.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 100);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
            else
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 140.0f, 0.0f);
                }

                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 45);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 140.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 45);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
        }

        if (null != InfoSlotsLabel)
        {
            // Label message ids count up from 298 by row, so type 5 shows 298 then 299. Types 2
            // and 4 have a single row, pinned to 298 or 299. Any other type shows 298.
            int id = 298;
            bool isHpOrMpOnly = false;
            int currPotionType = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currItemIndex);
            if (currPotionType == 2 || currPotionType == 4)
            {
                isHpOrMpOnly = true;
            }

            for (int i = 0; i < InfoSlotsLabel.Length; ++i)
            {
                int idIndex = id + i;
                if (i < maxCount)
                {
                    if (isHpOrMpOnly == true)
                    {
                        if (currPotionType == 2)
                        {
                            idIndex = 298; // 생명력 효과
                        }
                        else if (currPotionType == 4)
                        {
                            idIndex = 299; // 내공 효과
                        }
                    }

                    setAbilitiesLabel(i, S03_DATA_OBJECT.Instance.GET_MESSAGE(idIndex));
                    setAbilitiesLabelActivate(true, InfoSlotsLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotsLabel[i].gameObject);
                }
            }
        }

        if (null != InfoSlotValueLabel)
        {
            // One potion value from GET_POTION_TYPE_2_WITH_ITEM_DATA fills every shown row.
            int currPotionValue = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_2_WITH_ITEM_DATA(currItemIndex);
            for (int i = 0; i < InfoSlotValueLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    if (type_1 == 2 || type_1 == 4)
                    {
                        // Types 2 and 4 append (%), so 30 shows as 30(%).
                        setAbilitiesValueLabel(i, string.Format("{0:n0}(%)", currPotionValue));
                    }
                    else if (type_1 == 5)
                    {
                        // Type 5 shows the same value twice on each of its two rows, first with no
                        // decimals and then with one, so 30 gives 30(%)/30.0(%).
                        setAbilitiesValueLabel(i, string.Format("{0:n0}(%)/{1:n1}(%)", currPotionValue, currPotionValue));
                    }
                    else
                    {
                        // Any other potion type shows the bare grouped number, such as 1,500 for
                        // 1500.
                        setAbilitiesValueLabel(i, string.Format("{0:n0}", currPotionValue));
                    }

                    setAbilitiesLabelActivate(true, InfoSlotValueLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesValueLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotValueLabel[i].gameObject);
                }
            }
        }
    }

    // 설명
    private void setDescriptions(int currItemIndex)
    {
        if (null != InfoSlotName)
        {
            // The title text is message 300. The rows are lines of the item's description, not
            // stats.
            UtilitySetting.SET_LABEL_FIXCOLOR(InfoSlotName, S03_DATA_OBJECT.Instance.GET_MESSAGE(300));
        }

        bool isVisibleSprite = false;
        if (null != SprRoot)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isVisibleSprite, SprRoot.gameObject);
        }

        if (null != LabelRoot)
        {
            LabelRoot.transform.localPosition = Vector3.zero;
        }

        // Three rows: background (3 + 1) * 25 + 45 = 145, collider center y 140 + 2 * 12 = 164.
        int maxCount = 3;
        if (null != InfoSlotBG)
        {
            if (isVisibleSprite)
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 60.0f, 0.0f);
                }
                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 100);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 130.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 100);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
            else
            {
                if (null != LabelRoot)
                {
                    LabelRoot.transform.localPosition = new Vector3(0.0f, 140.0f, 0.0f);
                }

                InfoSlotBG.height = (int)((maxCount + 1) * offset[0] + 45);

                if (null != Bcollider)
                {
                    // 위 Offset + 125
                    Vector3 pos = Bcollider.center;
                    pos.y = 140.0f + (5.0f - maxCount) * offset[1];
                    Bcollider.center = pos;

                    Vector3 size = Bcollider.size;
                    size.y = (int)((maxCount + 1) * offset[0] + 45);
                    Bcollider.size = size;

                    this.DeltaOffset = size.y;
                }
            }
        }

        if (null != InfoSlotsLabel)
        {
            for (int i = 0; i < InfoSlotsLabel.Length; ++i)
            {
                if (i < maxCount)
                {
                    // The width is set to 200 on every shown name label. It is not reset when the
                    // row is hidden or when another section later reuses the same label.
                    InfoSlotsLabel[i].width = 200;

                    setAbilitiesLabel(i, S03_DATA_OBJECT.Instance.GET_DESCRIPTION_WITH_ITEM_DATA(currItemIndex, i+1));
                    setAbilitiesLabelActivate(true, InfoSlotsLabel[i].gameObject);
                }
                else
                {
                    setAbilitiesLabel(i, string.Empty);
                    setAbilitiesLabelActivate(false, InfoSlotsLabel[i].gameObject);
                }
            }
        }

        if (null != InfoSlotValueLabel)
        {
            string strFormat = "{0:n0}";
            for (int i = 0; i < InfoSlotValueLabel.Length; ++i)
            {
                // This section has no value column, so every value label is cleared and hidden,
                // including the first three.
                setAbilitiesValueLabel(i, string.Empty);
                setAbilitiesLabelActivate(false, InfoSlotValueLabel[i].gameObject);
            }
        }
    }

    // 스프라이트 오브젝트
    private void setActivateSprObj(bool isActive, int index)
    {
        // Indexes outside the array return without change. The array itself is not null-checked
        // here, so callers check it first, as setPeirceAbilities does.
        if(index < 0)
        {
            return;
        }

        if(index >= InfoSlotsSpr.Length)
        {
            return;
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, InfoSlotsSpr[index].gameObject);
    }

    // 텍스트
    private void setAbilitiesLabel(int index, string text)
    {
        // The call returns without change when the name-label array is missing or the index is
        // negative.
        if(this.InfoSlotsLabel == null)
        {
            return;
        }

        if(index < 0)
        {
            return;
        }

        if(index > this.InfoSlotsLabel.Length)
        {
            return;
        }

        // Row text goes through SET_LABEL_FIXCOLOR, the same call used for the title.
        UtilitySetting.SET_LABEL_FIXCOLOR(this.InfoSlotsLabel[index], text);
    }

    // 텍스트 값
    private void setAbilitiesValueLabel(int index, string text)
    {
        // This mirrors setAbilitiesLabel for the value column and has the same early returns.
        if (this.InfoSlotValueLabel == null)
        {
            return;
        }

        if (index < 0)
        {
            return;
        }

        if (index > this.InfoSlotValueLabel.Length)
        {
            return;
        }

        UtilitySetting.SET_LABEL_FIXCOLOR(this.InfoSlotValueLabel[index], text);
    }

    // 텍스트의 활성화
    private void setAbilitiesLabelActivate(bool isActive, GameObject go)
    {
        // A null object is skipped, so only assigned label objects are shown or hidden.
        if (null != go)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, go);
        }
    }

#region 함수 - 아이템 인덱스로부터 가능한 능력치 획득

/// <summary>
/// The else-if chain stops at the first stat above zero, so the result is 1 when the item has any
/// of these eleven stats and 0 otherwise. Attack 50 with defense 30 still returns 1.
/// </summary>
private int findMaxAbilities(int currItemIndex)
    {
        int returnIndex = 0;
        if (S03_DATA_OBJECT.Instance.GET_VITALITY_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }
        else if (S03_DATA_OBJECT.Instance.GET_KI_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }
        else if (S03_DATA_OBJECT.Instance.GET_STRENGTH_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }
        else if (S03_DATA_OBJECT.Instance.GET_WISDOM_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }
        else if (S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }
        else if (S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }
        else if (S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }
        else if (S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }
        else if (S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }
        else if (S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }
        else if (S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            returnIndex += 1;
        }

        return returnIndex;
    }

    private void findValidAbilitiesIndex(int currItemIndex)
    {
        // The list is created when the field is declared, so Clear runs on every call. That drops
        // the previous item's codes before new ones are added.
        if (null != validAbilitiesIndex)
        {
            validAbilitiesIndex.Clear();
        }

        // One code is added for each positive stat, in a fixed order from vitality (1) to critical
        // (11), so rows always appear in this order. An item with only strength and critical gives
        // [3, 11] and two rows.
        if (S03_DATA_OBJECT.Instance.GET_VITALITY_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(1);
        }

        if (S03_DATA_OBJECT.Instance.GET_KI_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(2);
        }
        if (S03_DATA_OBJECT.Instance.GET_STRENGTH_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(3);
        }
        if (S03_DATA_OBJECT.Instance.GET_WISDOM_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(4);
        }
        if (S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(5);
        }
        if (S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(6);
        }
        if (S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(7);
        }
        if (S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(8);
        }
        if (S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(9);
        }
        if (S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(10);
        }
        if (S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_ITEM_DATA(currItemIndex) > 0)
        {
            validAbilitiesIndex.Add(11);
        }
    }
    // 의상
    private void findValidAbilitiesIndex_costume(int currItemIndex, int currItemExperience)
    {
        S03_DATA_OBJECT S03 = S03_DATA_OBJECT.Instance;

        if (null != validAbilitiesIndex)
        {
            validAbilitiesIndex.Clear();
        }

        //공격력
        if (S03.GetCostumeAttackPowerUp(currItemIndex, currItemExperience) > 0)//값이 있으면
        {
            // Costume codes are added in the order 5, 6, 12, 13, 14, 15, 16, 17, so attack and
            // defense rows come before life and mana rows.
            validAbilitiesIndex.Add(5);
        }
        //방어력
        if (S03.GetCostumeDefensePowerUp(currItemIndex, currItemExperience) > 0)
        {
            validAbilitiesIndex.Add(6);
        }

        //의상_상시체력 1단계
        if (S03.GetCostumeLifeUp(currItemIndex, currItemExperience) == 1)
        {
            // A life up-value of 1 adds one row of code 12 and a value of 2 adds two rows; any
            // other value adds none. The renderer halves Life on each of the two rows.
            validAbilitiesIndex.Add(12);
        }

        //의상_상시체력 2단계
        if (S03.GetCostumeLifeUp(currItemIndex, currItemExperience) == 2)
        {
            validAbilitiesIndex.Add(12);
            validAbilitiesIndex.Add(12);
        }

        //의상_상시공력 1단계
        if (S03.GetCostumeManaUp(currItemIndex, currItemExperience) == 1)
        {
            // Mana follows the same one-or-two rule with code 13.
            validAbilitiesIndex.Add(13);
        }

        //의상_상시공력 2단계
        if (S03.GetCostumeManaUp(currItemIndex, currItemExperience) == 2)
        {
            validAbilitiesIndex.Add(13);
            validAbilitiesIndex.Add(13);
        }

        //공격성공
        if (S03.GetCostumeAttackSuccessUp(currItemIndex, currItemExperience) > 0)//값이 있으면
        {
            // Each remaining costume stat adds one row when its up-value at this experience is
            // above zero.
            validAbilitiesIndex.Add(14);
        }

        //회피
        if (S03.GetCostumeAttackBlockUp(currItemIndex, currItemExperience) > 0)
        {
            validAbilitiesIndex.Add(15);
        }


        //속성공격력
        if (S03.GetCostumeElementAttackPowerUp(currItemIndex, currItemExperience) > 0)
        {
            validAbilitiesIndex.Add(16);
        }

        //속성방어력
        if (S03.GetCostumeElementDefensePowerUp(currItemIndex, currItemExperience) > 0)
        {
            validAbilitiesIndex.Add(17);
        }
    }

    //애완동물 특수기능


    private void findValidAbilitiesIndex_pet(int currItemIndex, int exp = 0)
    {
        if (null != validAbilitiesIndex)
        {
            validAbilitiesIndex.Clear();
        }

        S03_DATA_OBJECT S03 = S03_DATA_OBJECT.Instance;

        // Every check uses experience 1000000 instead of exp. A stat gets a row if it is positive
        // at that experience, even when its value at the pet's current experience is zero. The
        // order is 5, 6, 12, 13.
        if (S03.GetPetAttackPowerUp(currItemIndex, 1000000) > 0)
        {
            validAbilitiesIndex.Add(5);
        }
        if (S03.GetPetDefensePowerUp(currItemIndex, 1000000) > 0)
        {
            validAbilitiesIndex.Add(6);
        }
        if (S03.GetPetLifeUp(currItemIndex, 1000000) > 0)
        {
            validAbilitiesIndex.Add(12);
        }
        if (S03.GetPetManaUp(currItemIndex, 1000000) > 0)
        {
            validAbilitiesIndex.Add(13);
        }
    }
    #endregion

    #region 함수 - 능력치별 각 이름 획득
    private string findValidAbilitiesName(int index)
    {
        string currTitle = string.Empty;

        // An index at or past Count gives an empty string.
        if (index >= validAbilitiesIndex.Count)
        {
            return currTitle;
        }

        // Codes 1 to 11 map to message ids, and 12 and 13 use fixed text. Codes 14 to 17 reuse the
        // ids of codes 7 to 10, so a costume row shares the label of the equipment stat. Any other
        // code gives an empty string.
        switch (validAbilitiesIndex[index])
        {
            case 1:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(142);
                break;
            case 2:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(143);
                break;
            case 3:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(144);
                break;
            case 4:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(145);
                break;
            case 5:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(123);
                break;
            case 6:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(151);
                break;
            case 7:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(124);
                break;
            case 8:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(152);
                break;
            case 9:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(153);
                break;
            case 10:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(154);
                break;
            case 11:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(155);
                break;
            case 12:
                currTitle = "체력";
                break;
            case 13:
                currTitle = "공력";
                break;
            case 14:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(124); //공격성공 -124 공력,체력-123 같이 존재하지 않으므로 명찰 공용사용
                break;
            case 15:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(152); //회피 명찰 공용사용
                break;
            case 16:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(153); //속성공격력 명찰 공용사용
                break;
            case 17:
                currTitle = S03_DATA_OBJECT.Instance.GET_MESSAGE(154); //속성방어력 명찰 공용사용
                break;
            default:
                break;
        }

        return currTitle;
    }

    private int findValidAbilitiesValue(int index, int currItemIndex)
    {
        int currValue = -1;
        // The base value of row index's stat is read straight from item data. Codes outside 1 to
        // 11, including every costume and pet code, give -1. index must be below
        // validAbilitiesIndex.Count; setAbilitys only calls with i below maxCount, which keeps
        // this true.
        switch (validAbilitiesIndex[index])
        {
            case 1:
                currValue = S03_DATA_OBJECT.Instance.GET_VITALITY_WITH_ITEM_DATA(currItemIndex);
                break;
            case 2:
                currValue = S03_DATA_OBJECT.Instance.GET_KI_WITH_ITEM_DATA(currItemIndex);
                break;
            case 3:
                currValue = S03_DATA_OBJECT.Instance.GET_STRENGTH_WITH_ITEM_DATA(currItemIndex);
                break;
            case 4:
                currValue = S03_DATA_OBJECT.Instance.GET_WISDOM_WITH_ITEM_DATA(currItemIndex);
                break;
            case 5:
                currValue = S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_ITEM_DATA(currItemIndex);
                break;
            case 6:
                currValue = S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_ITEM_DATA(currItemIndex);
                break;
            case 7:
                currValue = S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_ITEM_DATA(currItemIndex);
                break;
            case 8:
                currValue = S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_ITEM_DATA(currItemIndex);
                break;
            case 9:
                currValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(currItemIndex);
                break;
            case 10:
                currValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(currItemIndex);
                break;
            case 11:
                currValue = S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_ITEM_DATA(currItemIndex);
                break;
            default:
                break;
        }

        return currValue;
    }

    private int findCurrCharAbilities(int index, int currItemIndex)
    {
        int value = -1;
        // Returns the current avatar's own value for row index's stat. Codes 1 to 4 read fields of
        // the avatar entry. Codes 5 to 11 pass that entry and Players[0].AvatarInfo to the
        // matching S03_DATA_OBJECT call, so they need at least one player in
        // InGameManager.Instance.Players. Other codes give -1.
        switch (validAbilitiesIndex[index])
        {
            case 1:
                value = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality;
                break;
            case 2:
                value = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi;
                break;
            case 3:
                value = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength;
                break;
            case 4:
                value = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom;
                break;
            case 5:
                value = S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
                break;
            case 6:
                value = S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
                break;
            case 7:
                value = S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
                break;
            case 8:
                value = S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
                break;
            case 9:
                value = S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
                break;
            case 10:
                value = S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
                break;
            case 11:
                value = S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX], InGameManager.Instance.Players[0].AvatarInfo);
                break;
            default:
                break;
        }

        return value;
    }
    #endregion
}
