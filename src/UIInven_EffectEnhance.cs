/*
 * Shows the result popup after an item operation on the current avatar's item: SetInfo for
 * enhancement, SetInfo_Upward for quality upgrade and SetInfo_Melt for melting. Each entry point
 * reads the item's new state from the avatar's global data, writes its name, fills the before and
 * after labels through one of two SetLevel overloads, records TypeIndex, and then calls SetResult,
 * which chooses a sound and an effect object from TypeIndex and the item data. SetResult reads
 * curItemInfo only in its enhancement and upgrade branches, so those two entry points assign it
 * first. CloseResult undoes the failure tint, hides every effect, broadcasts 20 and deactivates
 * the popup.
 */
using UnityEngine;

public class UIInven_EffectEnhance : MonoBehaviour {

    // 0(강화), 1(품질개선), 2(용해)

    public UILabel LBText_Large_Text;
    public UILabel LBLarge_Value_1;
    public UILabel LBLarge_Value_2;
    public UISprite BookCover;
    public UISprite ItemIcon;

    public GameObject Success_Efect_Noraml;
    public GameObject Success_Efect_Max;
    public GameObject Success_Efect_Change;

    public GameObject Fail_Efect_Change;

    /// <summary>
    /// The item as it stands after the operation. SetResult reads its improve value, index and
    /// upgrade level for the milestone checks.
    /// </summary>
    private ITEM_FACTOR curItemInfo;

    // 0(강화), 1(품질개선), 2(용해)
    int TypeIndex = 0;

    /// <summary>
    /// Picks the source slot: the sub-weapon slot when both flags are true (itemInventoryIndex is
    /// then ignored), the equipment slot when only isEquip is true, otherwise the inventory slot.
    /// prevItemInfo is the caller's snapshot from before the operation. The method returns the
    /// looked-up current item.
    /// </summary>
    public ITEM_FACTOR SetInfo(bool isSuccess, ITEM_FACTOR prevItemInfo, bool isEquip, int itemInventoryIndex, bool isSubWeapon)
    {
        if (isEquip)
        {
            if (isSubWeapon)
            {
                curItemInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
            }
            else
            {
                curItemInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryIndex];
            }
        }
        else
        {
            curItemInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryIndex];
        }

        LBText_Large_Text.text = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(curItemInfo.mIndex);

        // The before and after improve counts are scaled by the same multiplier, so both labels
        // use the displayed unit rather than the raw count.
        SetLevel(prevItemInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE,
            curItemInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE, isSuccess);

        // SetResult branches on TypeIndex, so it must be set before that call.
        TypeIndex = 0;

        SetResult(isSuccess);

        return curItemInfo;
    }

    /// <summary>
    /// Uses the same slot lookup as SetInfo, but the labels show level strings built from each
    /// item's data level rather than improve counts, because a quality upgrade changes the item
    /// index itself.
    /// </summary>
    public ITEM_FACTOR SetInfo_Upward(bool isSuccess, ITEM_FACTOR prevItemInfo, bool isEquip, int itemInventoryIndex, bool isSubWeapon)
    {
        ITEM_FACTOR info;
        if (isEquip)
        {
            if (isSubWeapon)
            {
                info = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
            }
            else
            {
                info = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryIndex];
            }
        }
        else
        {
            info = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryIndex];
        }

        LBText_Large_Text.text = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(info.mIndex);

        string prevUpwardLv;
        //112는 유물, 에픽1, 에픽2에 해당
        if (112 < S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(prevItemInfo.mIndex))
        {
            // The suffix depends on a strict comparison. A data level of 113 takes message 404,
            // while exactly 112 or lower takes message 198.
            prevUpwardLv = UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(prevItemInfo.mIndex)) + S03_DATA_OBJECT.Instance.GET_MESSAGE(404);
        }
        else
        {
            prevUpwardLv = UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(prevItemInfo.mIndex)) + S03_DATA_OBJECT.Instance.GET_MESSAGE(198);
        }

        string afterUpwardLv;
        //112는 유물, 에픽1, 에픽2에 해당
        if (112 < S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(info.mIndex))
        {
            // The same test is applied to the upgraded item, so the before and after labels can
            // carry different suffixes when the upgrade crosses the threshold.
            afterUpwardLv = UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(info.mIndex)) + S03_DATA_OBJECT.Instance.GET_MESSAGE(404);
        }
        else
        {
            afterUpwardLv = UtilitySetting.GetObjectLv(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(info.mIndex)) + S03_DATA_OBJECT.Instance.GET_MESSAGE(198);
        }

        SetLevel(prevUpwardLv, afterUpwardLv, isSuccess);

        TypeIndex = 1;

        // Assigned after the labels and before SetResult, whose upgrade branch reads this item's
        // upgrade level.
        curItemInfo = info;

        SetResult(isSuccess);

        return info;
    }

    /// <summary>
    /// Shows the raw melt counts with no multiplier. curItemInfo is left as it was, and the melt
    /// branch of SetResult does not read it.
    /// </summary>
    public ITEM_FACTOR SetInfo_Melt(bool isSuccess, ITEM_FACTOR prevItemInfo, bool isEquip, int itemInventoryIndex, bool isSubWeapon)
    {
        ITEM_FACTOR info;
        if (isEquip)
        {
            if (isSubWeapon)
            {
                info = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
            }
            else
            {
                info = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[itemInventoryIndex];
            }
        }
        else
        {
            info = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventoryIndex];
        }

        LBText_Large_Text.text = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(info.mIndex);

        SetLevel(prevItemInfo.mMelt, info.mMelt, isSuccess);

        TypeIndex = 2;

        SetResult(isSuccess);

        return info;
    }

    /// <summary>
    /// On success, branches on TypeIndex to pick one sound and one effect object. On failure, the
    /// same dimmed cover and failure effect are used for every operation type. Effects turned on
    /// here stay active until InitSet hides them.
    /// </summary>
    private void SetResult(bool isSuccess)
    {
        if (isSuccess)
        {
            // 0(강화), 1(품질개선), 2(용해)
            if (TypeIndex == 0)
            {
                // The improve value 50 takes the top-tier sound and the max effect. A news request
                // is sent only when the item's first type info is also 4.
                if (curItemInfo.mImprove == 50)
                {
                    S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.Reinforcement_Success_01);
                    if (null != Success_Efect_Max)
                    {
                        Success_Efect_Max.SetActive(true);
                    }

                    if (4 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(curItemInfo.mIndex))
                    {
                        // The news call forwards the item's index, improve, melt and experience
                        // values, with a leading 1. The costume case below sends the same
                        // arguments.
                        S02_NETWORK_OBJECT.Instance.T_NEWS(1, curItemInfo.mIndex, curItemInfo.mImprove, curItemInfo.mMelt, curItemInfo.mExperience);

                    }
                }
                // 변경된 재련시스템에서 재련수치가 40에 도달했을때 코스튬의 특수옵션이 3개 이상 붙어있다면 뉴스 발생
                else if (40 == curItemInfo.mImprove && 29 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(curItemInfo.mIndex))
                {
                    // Both conditions must hold. An improve of 40 on an item whose second type
                    // info is not 29 falls through to the normal effect.
                    S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.Reinforcement_Success_01);
                    if (null != Success_Efect_Max)
                    {
                        Success_Efect_Max.SetActive(true);
                    }

                    // The option count is looked up from the item index and its mExperience value.
                    // With a threshold of three inclusive, two options still play the max effect
                    // but send no news.
                    if (3 <= S03_DATA_OBJECT.Instance.GET_MAX_COSTUME_OptionCount(curItemInfo.mIndex, curItemInfo.mExperience))
                    {
                        S02_NETWORK_OBJECT.Instance.T_NEWS(1, curItemInfo.mIndex, curItemInfo.mImprove, curItemInfo.mMelt, curItemInfo.mExperience);
                    }
                }
                else
                {
                    // Any other improve value, for example 49, plays the third success sound with
                    // the normal effect.
                    S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.Reinforcement_Success_03);
                    if (null != Success_Efect_Noraml)
                    {
                        Success_Efect_Noraml.SetActive(true);
                    }
                }
            }
            else if (TypeIndex == 1)
            {
                // Compares the new item's upgrade level. 145 plays the first success sound, 122 or
                // 134 play the second, and both show the change effect. Any other level falls to
                // the normal effect.
                if (145 == S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(curItemInfo.mIndex))
                {
                    S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.Reinforcement_Success_01);
                    if (null != Success_Efect_Change)
                    {
                        Success_Efect_Change.SetActive(true);
                    }
                }
                else if (122 == S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(curItemInfo.mIndex)
                    || 134 == S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(curItemInfo.mIndex))
                {
                    S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.Reinforcement_Success_02);
                    if (null != Success_Efect_Change)
                    {
                        Success_Efect_Change.SetActive(true);
                    }
                }
                else
                {
                    S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.Reinforcement_Success_03);
                    if (null != Success_Efect_Noraml)
                    {
                        Success_Efect_Noraml.SetActive(true);
                    }
                }
            }
            else if (TypeIndex == 2)
            {
                // A melt success plays the third success sound with the max effect and does no
                // level check.
                S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.Reinforcement_Success_03);
                if (null != Success_Efect_Max)
                {
                    Success_Efect_Max.SetActive(true);
                }
            }
        }
        else
        {
            // Dims the cover to 178 of 255 per colour channel. InitSet restores it to white.
            BookCover.color = new Color32((byte)178, (byte)178, (byte)178, (byte)255);
            S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.Reinforcement_Fail_01);
            if (null != Fail_Efect_Change)
            {
                Fail_Efect_Change.SetActive(true);
            }
        }
    }

    /// <summary>
    /// InitSet runs first so the next opening starts without leftover tints or active effects. The
    /// popup is deactivated only after the broadcast has gone out.
    /// </summary>
    public void CloseResult()
    {
        InitSet();

        BroadCastMessenger.Broadcast(20);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Restores white on the icon and the cover, and deactivates all four effect objects. Each
    /// effect object is null-checked, so an unassigned one is skipped.
    /// </summary>
    private void InitSet()
    {
        ItemIcon.GetComponent<UISprite>().color = Color.white;
        BookCover.color = Color.white;

        if (null != Success_Efect_Noraml)
        {
            Success_Efect_Noraml.SetActive(false);
        }
        if (null != Success_Efect_Max)
        {
            Success_Efect_Max.SetActive(false);
        }
        if (null != Success_Efect_Change)
        {
            Success_Efect_Change.SetActive(false);
        }

        if (null != Fail_Efect_Change)
        {
            Fail_Efect_Change.SetActive(false);
        }
    }

    /// <summary>
    /// The before value is plain text. The after value is wrapped in an NGUI colour tag, pale
    /// yellow on success and grey on failure, which "[-]" closes. For example, an after value of 4
    /// on success gives "[FFF392FF]4[-]". Each label is null-checked.
    /// </summary>
    private void SetLevel(int prevLevel, int afterLevel, bool isSuccess)
    {
        if (null != LBLarge_Value_1)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(LBLarge_Value_1, prevLevel.ToString());
        }

        if (isSuccess)
        {
            if (null != LBLarge_Value_2)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(LBLarge_Value_2, string.Format("{0}{1}{2}", "[FFF392FF]", afterLevel, "[-]"));
            }
        }
        else
        {
            if (null != LBLarge_Value_2)
            {
                UtilitySetting.SET_LABEL_FIXCOLOR(LBLarge_Value_2, string.Format("{0}{1}{2}", "[9C9C9CFF]", afterLevel, "[-]"));
            }
        }
    }

    /// <summary>
    /// Assigns label text directly instead of going through SET_LABEL_FIXCOLOR, and has no null
    /// checks, so the upgrade path needs both value labels assigned.
    /// </summary>
    private void SetLevel(string prev, string after, bool isSuccess)
    {
        LBLarge_Value_1.text = string.Format("{0}", prev);
        
        if (isSuccess)
        {
            LBLarge_Value_2.text = string.Format("{0}{1}{2}", "[FFF392FF]", after, "[-]");
        }
        else
        {
            LBLarge_Value_2.text = string.Format("{0}{1}{2}", "[9C9C9CFF]", after, "[-]");
        }
    }
}
