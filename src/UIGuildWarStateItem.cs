/*
 * Shows one row of the guild-war status list: a guild at war with the player's guild, its details,
 * and the kill and death counts. Set_WarStateItem must run first, because it stores the guild
 * name; an empty name hides the row's contents. Set_WarStateItemGuildInfo then fills in the
 * emblem, icon, master and member count. The surrender button leads to a confirm popup whose Yes
 * handler checks the war is still listed and at least a day old before sending the yield request.
 */
using System.Linq;
using UnityEngine;

public class UIGuildWarStateItem : MonoBehaviour
{
    #region Declare

    public UISprite Sp_Amblem;
    public UISprite Sp_GuildIcon;
    public UILabel Lb_GuildName;
    public UILabel Lb_GuildMemberAmount;
    public UILabel Lb_GuildBoss;
    public UILabel Lb_KillDeath;

    public GameObject Obj_NotEmptyInfo;

    private string guildName;

    #endregion

    #region Public Method

    /// <summary>
    /// The index picks the row of mWarPoint: column 0 is shown as kills and column 1 as deaths.
    /// </summary>
    public void Set_WarStateItem(string tguildName, int index)
    {
        this.guildName = tguildName;

        if (guildName == string.Empty)
        {
            Obj_NotEmptyInfo.SetActive(false);
            return;
        }

        Obj_NotEmptyInfo.SetActive(true);

        Lb_GuildName.text = string.Format("{0} {1}", guildName, string.Empty);
        Lb_KillDeath.text = string.Format("{0} 킬/{1} 데스", 
            S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarPoint[index, 0], 
            S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarPoint[index, 1]); 
    }

    public void Set_WarStateItemGuildInfo(G_GUILD_INFO info, int index)
    {
        // Uses the name stored by Set_WarStateItem, not the name in info, to decide whether the
        // row is empty.
        if (this.guildName == string.Empty)
        {
            Obj_NotEmptyInfo.SetActive(false);
            return;
        }
        Obj_NotEmptyInfo.SetActive(true);

        Sp_Amblem.spriteName = UtilitySetting.Get_TribeAmblemSpriteName(info.mTribe);
        Sp_GuildIcon.spriteName = UtilitySetting.Get_GuildIconSpriteName(info.mMarkSort);
        Sp_GuildIcon.color = UtilitySetting.Get_GuildColor(info.mMarkColor);
        Lb_GuildBoss.text = info.mMaster;
        // Counts only non-empty member names. For example, 12 filled names in a grade whose
        // maximum is 30 shows "12/30".
        Lb_GuildMemberAmount.text = string.Format("{0}/{1}", info.mMemberName.Count(x => x != string.Empty), UtilitySetting.Get_GuildMemberMaxAmount(info.mGrade));
        Lb_GuildName.text = string.Format("{0} {1}", guildName, string.Empty);

        // 킬/데스
        Lb_KillDeath.text = string.Format("{0} 킬/{1} 데스",
            S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarPoint[index, 0],
            S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarPoint[index, 1]);
    }

    public void Onclick_Surrender()
    {
         // 길드장 여부 체크
        if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMaster != S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("권한이 없습니다.");
            return;
        }

        UIController.Instance.GuildPopup(4, guildName, Onclick_SurrenderYes, Onclick_SurrenderNo);
	}

    #endregion

    #region Private Method

    void Onclick_SurrenderYes()
    {
        // 혹시나 이미 항복한 길드일경우.
        if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Count(x => (x == guildName && x != string.Empty)) <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이미 항복한 길드 입니다. 정보를 재검색 합니다.");

            if (S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(guildName, 2, 1)) { }

            UIController.Instance.ClearPopup();
            return;
        }

        // 1일 후 항복가능.
        G_GUILD_INFO guildInfo = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO;
        for (int i = 0; i < guildInfo.mWarName.Length; ++i)
        {
            if (guildInfo.mWarName[i] == guildName)
            {
                // Any entry with this name whose war started less than one whole day ago blocks
                // the surrender.
                if (UtilitySetting.Get_PastTime(guildInfo.mWarTime[i]).Days < 1)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("전쟁을 시작한 후 1일 후에 항복이 가능합니다.");
                    UIController.Instance.ClearPopup();
                    return;
                }
            }
        }

        // A failed send only shows a message; the popup closes on every path through this method.
        if (!S02_NETWORK_OBJECT.Instance.T_GUILD_WAR_YIELD(guildName))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("항복하기가 실패하였습니다. 잠시 후 다시 시도해주세요.");
        }

        UIController.Instance.ClearPopup();
	}

    void Onclick_SurrenderNo() { UIController.Instance.ClearPopup(); }

    #endregion

}
