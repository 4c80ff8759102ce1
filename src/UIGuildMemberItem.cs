/*
 * Fills one guild-member row from a GuildMemberData record and handles expelling that member.
 * SetItem hides the row for a null record or an empty nickname. Otherwise it sets the tribe icon,
 * level text, grade label, boss icon, expel button and last-seen text, and stores the nickname.
 * The expel button opens a confirmation popup whose yes callback sends the banish request with
 * that stored nickname, so the row must be filled before its button is used.
 */
using UnityEngine;
using System;


public class UIGuildMemberItem : MonoBehaviour
{
    /// <summary>
    /// Set by SetItem and read by the expel handlers; it stays null until a record has been shown.
    /// </summary>
    private string nickName = null;

    public UISprite Sp_TribeIcon;
    public UILabel Lb_CharName;
    public UILabel Lb_Lv;
    public UILabel Lb_GradeName;
    public UILabel Lb_EnterTime;
    public UISprite Sp_BossIcon;

    public GameObject Obj_Expel = null;

    public void SetItem(UIGuildMemberScrollview.GuildMemberData data)
    {
        if (data == null)
        {
            gameObject.SetActive(false);
            return;
        }

        nickName = data.Nickname;
        if (nickName == string.Empty)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        Sp_TribeIcon.spriteName = UtilitySetting.Get_TribeSpriteName(data.Tribe);
        Lb_CharName.text = nickName;
        Lb_Lv.text = string.Format("{0} {1}", UtilitySetting.GetObjectLv(data.Level), UtilitySetting.GetAvatarLevelDesc(data.Level));
        string memberGradeName = string.Empty;
        // The icon appears only for grades 1 and 2: grade 1 gets a gold tint and grade 2 a grey
        // one. Any other grade keeps the icon hidden and gets the last label.
        Sp_BossIcon.gameObject.SetActive(data.MemeberGrade == 1 || data.MemeberGrade == 2);
        if (data.MemeberGrade == 1)
        {
            memberGradeName = "문주";
            Sp_BossIcon.color = new Color32(255, 231, 118, 255);
        }
        else if (data.MemeberGrade == 2)
        {
            memberGradeName = "부 문주";
            Sp_BossIcon.color = new Color32(193, 193, 193, 255);
        }
        else memberGradeName = "문파원";

        if (Obj_Expel != null)
        {
            // Shown only when data.IsBoss is true and this row is not grade 1, so the grade-1
            // member's row never offers expel.
            Obj_Expel.SetActive(data.MemeberGrade != 1 && data.IsBoss);
        }
        Lb_GradeName.text = memberGradeName;

        if (Lb_EnterTime != null)
        {
            if (!data.IsConnect)
            {
                // Shows the largest non-zero unit. For example, 2 days 5 hours shows the day count
                // 2, 0 days 3 hours shows 3 hours, and less than a minute shows the fixed just-now
                // text.
                TimeSpan time = UtilitySetting.Get_PastTime(data.LogoutTime);
                if (time.Days > 0) Lb_EnterTime.text = string.Format("[C1C1C1]{0}일 전[-]", time.Days);
                else if (time.Hours > 0) Lb_EnterTime.text = string.Format("[C1C1C1]{0}시간 전[-]", time.Hours);
                else if (time.Minutes > 0) Lb_EnterTime.text = string.Format("[C1C1C1]{0}분 전[-]", time.Minutes);
                else Lb_EnterTime.text = string.Format("[C1C1C1]방금 전[-]", time.Minutes);
            }
            else
            {
                Lb_EnterTime.text = "[9FFF42]ONLINE[-]";
            }
        }
    }

    public void OnClick_Expel()
    {
        UIController.Instance.GuildPopup(3, nickName, OnClick_ExpelYes, OnClick_ExpelNo);
    }

    public void OnClick_ExpelYes()
    {
        BroadCastMessenger<bool>.Broadcast((int)eMESSAGE.SET_LOADINGBAR_STATE, true);
        // A false return turns the loading bar back off; on true it stays on. The popup is cleared
        // in both cases.
        if (!S02_NETWORK_OBJECT.Instance.T_GUILD_BANISH(nickName))
        {
            BroadCastMessenger<bool>.Broadcast((int)eMESSAGE.SET_LOADINGBAR_STATE, false);
        }
        UIController.Instance.ClearPopup();
    }

    public void OnClick_ExpelNo()
    {
        UIController.Instance.ClearPopup();
    }
}
