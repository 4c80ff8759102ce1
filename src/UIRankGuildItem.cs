/*
 * Sets up one row of the guild ranking list. Set_GuildItem copies a guild entry into the labels
 * and sprites and caches the guild's name, tribe, member count and grade. It then decides, from
 * the current avatar's guild state, whether the join-request button is offered. The two click
 * handlers read those cached fields, so Set_GuildItem must run first. When a handler sends a
 * network request, it broadcasts message 34 with true, and UIRank_New shows its lock overlay until
 * a reply handler lowers it.
 */
using UnityEngine;

public class UIRankGuildItem : MonoBehaviour
{
    /// <summary>
    /// Cached by Set_GuildItem. It is the search key in Onclick_GuildInfo and the guild named in a
    /// join request.
    /// </summary>
    private string guildName = string.Empty;
    private int tribe = 0;
    private int memberAmount = 0;
    private int grade = 0;
    private Color32 colorGray = new Color32(172, 172, 172, 255);

    public UILabel Lb_ItemName;
    public UILabel Lb_Rank;
    public UILabel Lb_Boss;
    public UILabel Lb_MemberAmount;
    public UILabel Lb_Permit;    
    public UISprite Sp_Rank;
    public UISprite Sp_Amblem;
    public UISprite Sp_GuildMark;
    public UISprite Sp_PermitButton;
    /// <summary>
    /// Index 0 holds the join/cancel button and index 1 the object shown in its place.
    /// Active_PermitButton always keeps exactly one of them active.
    /// </summary>
    public GameObject[] Obj_PermitButton;
    
    public void Set_GuildItem(RANK_GUILD_INFO_FACTOR guildinfo, int rank)
    {
        guildName = guildinfo.mGuildName;
        tribe = guildinfo.mTribe;
        memberAmount = guildinfo.mPerson;
        grade = guildinfo.mGrade;
        
        // Each label pairs the current value with one derived from the grade: the name is followed
        // by the grade name, and the member count reads current over the grade maximum, e.g.
        // 18/30.
        Lb_ItemName.text = string.Format("{0} {1}", guildName, UtilitySetting.Get_GuildGradeName(guildinfo.mGrade));
        Lb_Boss.text = guildinfo.mMaster;
        Lb_MemberAmount.text = string.Format("{0}/{1}",guildinfo.mPerson, UtilitySetting.Get_GuildMemberMaxAmount(guildinfo.mGrade));

        Sp_Amblem.spriteName = UtilitySetting.Get_TribeAmblemSpriteName(guildinfo.mTribe);
        Sp_GuildMark.spriteName = UtilitySetting.Get_GuildIconSpriteName(guildinfo.mMarkSort);
        Sp_GuildMark.color = UtilitySetting.Get_GuildColor(guildinfo.mMarkColor);
        
        // Ranks 1 to 3 hide the number and show a medal sprite. Any other value, including 0 or a
        // negative, is printed as text.
        if (rank >= 1 && rank <= 3)
        {
            Lb_Rank.gameObject.SetActive(false);
            Sp_Rank.gameObject.SetActive(true);
            switch (rank)
            {
                case 1:
                    Sp_Rank.spriteName = "UI_ICON_1ST";
                    break;
                case 2:
                    Sp_Rank.spriteName = "UI_ICON_2ND";
                    break;
                case 3:
                    Sp_Rank.spriteName = "UI_ICON_3RD";
                    break;
            }
        }
        else
        {
            Lb_Rank.gameObject.SetActive(true);
            Sp_Rank.gameObject.SetActive(false);
            Lb_Rank.text = rank.ToString();
        }
        #region PermitButton

        G_AVATAR_INFO myAvatarinfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
        // An avatar already in a guild cannot apply anywhere. The object at index 1 is shown and
        // the method returns before Lb_Permit is set.
        if(myAvatarinfo.mGuildName != string.Empty)
        {
            Obj_PermitButton[0].SetActive(false);
            Obj_PermitButton[1].SetActive(true);
            return;
        }
        else if(myAvatarinfo.mGuildNameForPermit == string.Empty)
        {
            // With no request pending, a full guild or one of another tribe hides the button. A
            // guild is full when its member count equals the grade's maximum, and the tribe is
            // compared with mTribe[0].
            if(guildinfo.mPerson == UtilitySetting.Get_GuildMemberMaxAmount(guildinfo.mGrade) || tribe != myAvatarinfo.mTribe[0])
            {
                Active_PermitButton(false);
                return;
            }
            // After leaving a guild the avatar must wait a day. A leave time less than one day in
            // the past hides the button, and a leave time of 0 or less skips this check.
            if (myAvatarinfo.mGuildLeaveTime > 0)
            {
                if (UtilitySetting.Get_PastTime(myAvatarinfo.mGuildLeaveTime).TotalDays < 1d)
                {
                    Active_PermitButton(false);
                    return;
                }
            }
            Active_PermitButton(true);
            Lb_Permit.text = "가입신청";
        }
        else if (myAvatarinfo.mGuildNameForPermit == guildName)
        {
            Active_PermitButton(true);
            Lb_Permit.text = "가입신청 취소";
        }
        else
        {
            Active_PermitButton(false);
        }
        #endregion
    }
    
    public void Onclick_GuildInfo()
    {
        // A false return means nothing was sent, so the lock overlay is not raised.
        if (false == S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(guildName, 2, 1)) return;
        BroadCastMessenger<bool>.Broadcast(34, true);        
    }

    public void Onclick_Permit()
    {
        G_AVATAR_INFO myAvatarinfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
        // A tribe-4 guild clicked by an avatar whose second tribe value is 1 returns without any
        // message.
        if(tribe == 4 && myAvatarinfo.mTribe[1] == 1)
        {
            return;            
        }
        if (tribe != myAvatarinfo.mTribe[0])
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("다른 세력 문파는 가입할 수 없습니다.");
            return;
        }
        // Broadcast 39 makes UIRank_New rebuild the current list so every row re-evaluates its
        // button.
        if (myAvatarinfo.mGuildName != string.Empty)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이미 가입한 문파가 있습니다. 정보를 재 갱신 합니다.");
            BroadCastMessenger.Broadcast(39);
            return;
        }
        // With a request pending, the click sends T_GUILD_PERMIT_CANCEL, which takes no guild
        // name. A full guild other than the pending one is refused first with a message.
        if(myAvatarinfo.mGuildNameForPermit != string.Empty)
        {
            if(memberAmount == UtilitySetting.Get_GuildMemberMaxAmount(grade) && guildName != myAvatarinfo.mGuildNameForPermit)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("가입신청이 불가한 문파입니다.");
                return;
            }
            if (false == S02_NETWORK_OBJECT.Instance.T_GUILD_PERMIT_CANCEL()) return;
        }        
        else if(myAvatarinfo.mGuildNameForPermit == string.Empty)
        {
            if (memberAmount == UtilitySetting.Get_GuildMemberMaxAmount(grade) || tribe != myAvatarinfo.mTribe[0])
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("가입신청이 불가한 문파입니다.");
                return;
            }
            // Same one-day rule that Set_GuildItem uses to hide the button, here reported to the
            // player.
            if (myAvatarinfo.mGuildLeaveTime > 0)
            {
                if (UtilitySetting.Get_PastTime(myAvatarinfo.mGuildLeaveTime).TotalDays < 1d)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("문파 탈퇴하고 1일 후 가입 신청 가능합니다.");
                    return;
                }
            }
            if (false == S02_NETWORK_OBJECT.Instance.T_GUILD_PERMIT(guildName)) return;            
        }
        // Reached only after a request was sent. The lock stays up until UIRank_Guild's 8003 or
        // 8004 handler rebuilds the list and lowers it.
        BroadCastMessenger<bool>.Broadcast(34, true);
    }

    /// <summary>
    /// true shows index 0 and hides index 1, and false does the reverse.
    /// </summary>
    private void Active_PermitButton(bool isPossiblePermit)
    {
        Obj_PermitButton[0].SetActive(isPossiblePermit);
        Obj_PermitButton[1].SetActive(!isPossiblePermit);
    }
}
