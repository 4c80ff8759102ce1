/*
 * Binds the UISprite slots in CommonSkills to the avatar's skills, and handles the slot buttons
 * and a teleport-scroll button. Initialize fills commonSkillIndex with -1, one entry per slot. It
 * then copies in each skill ID whose type is 1 and sets that slot's icon. Slot buttons 0–2 pass
 * the stored ID to InputManager.ACT_SKILL. Button 3 finds a teleport item in the inventory and
 * asks the server to use it.
 */
using UnityEngine;

public class UICommonSkill : MonoBehaviour
{
    #region Declare
    
    public UISprite[] CommonSkills;
    /// <summary>
    /// Holds one skill ID per slot, or -1 when no common skill was found for that slot; it is built
    /// by reset.
    /// </summary>
    private int[] commonSkillIndex;
    
    #endregion

    #region Public Method

    public void Initialize()
    {
        reset();
    }

    public void OnClick_COMMONSKILL_0()
    {
        if (InputManager.Instance != null)
        {
            // The stored value is passed through as is, so a slot that is still -1 sends -1 to
            // ACT_SKILL.
            InputManager.Instance.ACT_SKILL(commonSkillIndex[0]);
        }
    }

    public void OnClick_COMMONSKILL_1()
    {
        // Slot 1 is ignored while UIInGame reports IsMassiveDmgHit.
        if (null != UIInGame.Instance && UIInGame.Instance.IsMassiveDmgHit)
        {
            return;
        }

        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_SKILL(commonSkillIndex[1]);
        }
    }

    public void OnClick_COMMONSKILL_2()
    {
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_SKILL(commonSkillIndex[2]);
        }
    }

    public void OnClick_COMMONSKILL_3()
    {
        // 순간이동주문서 필요
        int zoneTribe = UtilitySetting.TribeByZoneNumber(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
        // Blocked when the zone belongs to a tribe other than the avatar's first tribe; zone tribe
        // 0 allows any avatar.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] != zoneTribe && 0 != zoneTribe)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("타세력 지역에서는 순간이동 주문서를 사용할 수 없습니다.");
            return;
        }

        bool haveItem = false;
        int itemIndex = -1;

        // 우선 타락의순간이동서
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++i)
        {
            // Only slots below mInventoryInfoSize are searched, even though the array may be
            // longer.
            if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                continue;

            if (1050 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex)
            {
                haveItem = true;
                itemIndex = i;
                break;
            }
        }

        // 영약순간이동서
        if (false == haveItem && itemIndex == -1)
        {
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++i)
            {
                if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                    continue;

                if (1030 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex)
                {
                    haveItem = true;
                    itemIndex = i;
                    break;
                }
            }
        }

        if (false == haveItem)
        {
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++i)
            {
                if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                    continue;

                if (1041 == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex)
                {
                    haveItem = true;
                    itemIndex = i;
                    break;
                }
            }
        }

        if (false == haveItem || itemIndex < 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 순간이동 주문서가 없습니다. ", Color.red);
            return;
        }

        //점혈 중 순간이동 시도시..
        if (null != InGameManager.Instance && InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[11, 0] > 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("점혈 중에는 순간이동 할 수 없습니다.", Color.red);
            return;
        }

        // Sends the inventory slot position, not the item ID, with -1 as the second argument.
        S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(itemIndex, -1);
    }

    private void setCommonSkills()
    {
        // Walks the first column of the 2-D skill table. The bound is Length / 2f, so a 10×2 table
        // gives 10 rows.
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2f; ++i)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] <= 0)
            {
                continue;
            }

            // Skips empty entries and skills whose type info is not 1, so those slots keep -1 and
            // their current sprite.
            if (1 != S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))
            {
                continue;
            }

            commonSkillIndex[i] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0];
            
            string sprName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(commonSkillIndex[i])));
            CommonSkills[i].spriteName = sprName;
        }
    }

    #endregion
    #region Private Method

    /// <summary>
    /// Rebuilds the index array from CommonSkills.Length on every Initialize, so old bindings are
    /// discarded before setCommonSkills runs.
    /// </summary>
    private void reset()
    {
        commonSkillIndex = new int[CommonSkills.Length];
        for (int i = 0; i < commonSkillIndex.Length; ++i)
        {
            commonSkillIndex[i] = -1;
        }

        setCommonSkills();
    }
    #endregion
}
