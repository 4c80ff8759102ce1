/*
 * Fills one row of the guild search results and handles join and cancel-request clicks for it.
 * SetItem hides rows with an empty guild name or a null member list. Otherwise it draws the
 * emblem, name with grade, master, rank and member count, then works out whether the guild is full
 * and which Obj_JoinState object to show. That choice reads the current avatar's guild, leave time
 * and pending request from the global avatar list. The click handlers send network requests using
 * the guildName stored by SetItem.
 */
using UnityEngine;
using System.Linq;

public class UIGuildSearchItem : MonoBehaviour
{
    private string guildName = null;

    public UISprite Sp_GuildIcon;
    public UISprite Sp_TribeBG;
    public UILabel Lb_GuildName;
    public UILabel Lb_BossName;
    public UILabel Lb_GuildRank;
    public UILabel Lb_MemberAmount;

    public GameObject[] Obj_JoinState;

    public void SetItem(G_GUILD_INFO info, int index)
    {
        if (info.mGuildName == string.Empty || info.mMemberName == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        guildName = info.mGuildName;

        Change_TribeBG(info.mTribe);
        Change_GuildIcon(info.mMarkSort, info.mMarkColor);
        Lb_GuildName.text = string.Format("{0} {1}", info.mGuildName, UtilitySetting.Get_GuildGradeName(info.mGrade));
        Lb_BossName.text = info.mMaster;
        // Rank is the list position plus one, so index 0 shows as rank 1.
        Lb_GuildRank.text = string.Format("{0}위", index + 1);
        Lb_MemberAmount.text = string.Format("{0} / {1}", info.mPerson, UtilitySetting.Get_GuildMemberMaxAmount(info.mGrade));

        bool isMax = false;
        if(info.mMemberName != null)
        {
            // The guild is full when the count of non-empty names equals the grade's maximum; for
            // example, 3 filled slots with a maximum of 3 makes isMax true.
            isMax = info.mMemberName.Count(x => x != string.Empty) == UtilitySetting.Get_GuildMemberMaxAmount(info.mGrade);
        }

        int joinStateIndex = Get_JoinStateIndex(info.mGuildName, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildPermitTime, isMax);

        // Only the object whose position equals the returned index is shown and all others are
        // hidden; an index past the array's end hides them all.
        for (int i = 0; i < Obj_JoinState.Length; i++) Obj_JoinState[i].gameObject.SetActive(joinStateIndex == i);
    }

    /// <summary>
    /// Tribe values 1 to 3 each pick a background sprite; any other value leaves the current sprite
    /// unchanged.
    /// </summary>
    private void Change_TribeBG(int tribe)
    {
        switch (tribe)
        {
            case 1:
                Sp_TribeBG.spriteName = "UI_ICON_AMBLEM_BLUE";
                break;
            case 2:
                Sp_TribeBG.spriteName = "UI_ICON_AMBLEM_PURPLE";
                break;
            case 3:
                Sp_TribeBG.spriteName = "UI_ICON_AMBLEM_RED";
                break;
        }
    }

    private void Change_GuildIcon(int markSort, int color)
    {
        // D2 pads the mark number to two digits, so mark 7 gives SIMBOL_07_W100X100.
        Sp_GuildIcon.spriteName = string.Format("SIMBOL_{0}_W100X100", markSort.ToString("D2"));
        Sp_GuildIcon.color = UtilitySetting.Get_GuildColor(color);
    }

    /// <summary>
    /// Returns 0, 1 or 3. It returns 0 when the avatar already has a guild, the target guild is
    /// full, or the avatar left a guild less than a day ago. It returns 1 when the avatar has no
    /// guild and no pending request, and 3 when its pending request names this guild. A request
    /// pending for another guild gives 0.
    /// </summary>
    private int Get_JoinStateIndex(string name, int time, bool isMax)
    {
        G_AVATAR_INFO info = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
        if(info.mGuildName != string.Empty) return 0;

        if (isMax) return 0;
        
        if(info.mGuildName == string.Empty)
        {
            if(info.mGuildLeaveTime > 0)
            {
                // Example: leaving 10 hours ago gives Days 0 and state 0, so joining stays
                // unavailable until a full day has passed.
                if (UtilitySetting.Get_PastTime(info.mGuildLeaveTime).Days < 1) return 0;
                else
                {
                    if (info.mGuildNameForPermit == string.Empty) return 1;
                }

            }
            else
            {
                if (info.mGuildNameForPermit == string.Empty) return 1;
            }
        }

        if(info.mGuildNameForPermit != string.Empty)
        {
            if(info.mGuildName == string.Empty)
            {
                if(info.mGuildNameForPermit == name)
                {
                    return 3;
                }
            }
        }

        return 0;
    }
    public void OnClick_JoinPermit()
    {
        if (guildName == string.Empty) return;

        // Joining is refused with a message when the avatar already belongs to a guild.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName != string.Empty)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("가입 신청 정보가 올바르지 않습니다."));
            return;
        }

        if (!S02_NETWORK_OBJECT.Instance.T_GUILD_PERMIT(guildName))
        {
            return;
        }
    }

    /// <summary>
    /// 문파 가입신청 취소 버튼
    /// </summary>
    public void OnClick_JoinPermitCancel()
    {
        if (guildName == string.Empty) return;

        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName != string.Empty)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("이미 문파에 가입되어 있습니다."));
            return;
        }

        // With no pending request on record, a message is shown, a guild search request is sent
        // and the loading bar is turned on. The cancel request below is then still sent unless the
        // search call returned false.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit == string.Empty)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("가입신청 정보가 올바르지 않습니다."));

            if(!S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(string.Empty, 1, 1))
            {
                return;
            }

            BroadCastMessenger<bool>.Broadcast((int)eMESSAGE.SET_LOADINGBAR_STATE, true);

        }

        if(!S02_NETWORK_OBJECT.Instance.T_GUILD_PERMIT_CANCEL())
        {
            return;
        }
    }
}
