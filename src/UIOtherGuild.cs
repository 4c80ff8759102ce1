/*
 * Shows the details of another guild: its name, grade, master, member count, score, icon and
 * emblem, and its member list. Init must run once to set up the member scroll view. ActivateUI
 * then stores the guild, fills the labels, shows the panel, and resets the scroll view with the
 * same guild.
 */
using System.Linq;
using UnityEngine;

// 다른 길드 정보 상세보기. 
public class UIOtherGuild : MonoBehaviour
{
    #region Declare

    private G_GUILD_INFO guildInfo;

    public UILabel Lb_GuildName;
    public UILabel Lb_GuildGrade;
    public UILabel Lb_GuildBoss;
    public UILabel Lb_Rank;
    public UILabel Lb_MemberAmount;
	public UILabel Lb_GuildScore;
    public UISprite Sp_GuildIcon;
    public UISprite Sp_GuildAmblem;

    public UIGuildMemberScrollview Scrollview;

    #endregion

    #region Public Method
	
	public void Init()
    {
        Scrollview.Init();
    }

    public void ActivateUI(G_GUILD_INFO info)
    {
        // guildInfo must be set before Set_GuildInfo, which reads only this field.
        guildInfo = info;
        Set_GuildInfo();

        this.gameObject.SetActive(true);
        
        // The panel is reset before the member list is refilled.
        Scrollview.ListView.PanelReset_Test();
        Scrollview.Reset(info);
    }

    public void Set_GuildInfo()
    {
        Lb_GuildName.text = guildInfo.mGuildName;
        Lb_GuildGrade.text = UtilitySetting.Get_GuildGradeName(guildInfo.mGrade);
        Lb_GuildBoss.text = guildInfo.mMaster;
        Lb_Rank.text = "-";
        Lb_MemberAmount.text = string.Format("{0}/{1}", guildInfo.mMemberName.Count(x => x != string.Empty), UtilitySetting.Get_GuildMemberMaxAmount(guildInfo.mGrade));
		// "n0" adds group separators and drops decimals, so 1234567 shows as "1,234,567" under an
		// English culture.
		Lb_GuildScore.text = guildInfo.mScore[1].ToString("n0");
		
        Sp_GuildIcon.spriteName = UtilitySetting.Get_GuildIconSpriteName(guildInfo.mMarkSort);
        Sp_GuildIcon.color = UtilitySetting.Get_GuildColor(guildInfo.mMarkColor);

        Sp_GuildAmblem.spriteName = UtilitySetting.Get_TribeAmblemSpriteName(guildInfo.mTribe);
	}

    public void Onclick_Back()
    {
        this.gameObject.SetActive(false);
    }

    #endregion
}
