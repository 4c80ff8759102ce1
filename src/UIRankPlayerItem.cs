/*
 * Fills one row of the player ranking list from a ranking entry: name, level text, fighting power,
 * tribe and guild icons, and a medal sprite or number for the rank. Each call overwrites every
 * widget it touches, so recycled rows carry nothing over.
 */
using UnityEngine;

public class UIRankPlayerItem : MonoBehaviour
{
	private string nickName = string.Empty;

	public UILabel Lb_ItemName;
	public UILabel Lb_Lv;
	public UILabel Lb_Power;
	public UILabel Lb_Rank;	
	public UISprite Sp_Rank;
	public UISprite Sp_Amblem;
	public UISprite Sp_GuildMark;


	public void Set_PlayerItem(RANK_AVATAR_INFO_FACTOR rankinfo, int rank)
	{
		nickName = rankinfo.mAvatarName;
		
		Lb_ItemName.text = rankinfo.mAvatarName;
		Lb_Lv.text = string.Format("{0} {1}", UtilitySetting.GetObjectLv(rankinfo.mLevel), UtilitySetting.GetAvatarLevelDesc(rankinfo.mLevel));
        // The "n0" format adds group separators and no decimals, e.g. 1234567 becomes 1,234,567
        // under an English culture.
        Lb_Power.text = rankinfo.mFightingPower.ToString("n0");
        // mTribe_2 decides which icons are set; when it is nonzero, Sp_Amblem shows the
        // emblem of that tribe.
        if (rankinfo.mTribe_2 == 0) {
            // A player without a guild gets a fixed background in the emblem slot and the white
            // tribe icon in the mark slot instead of a guild mark.
            if (rankinfo.mGuildName != string.Empty)
            {
                Sp_Amblem.spriteName = UtilitySetting.Get_TribeAmblemSpriteName(rankinfo.mTribe_1);
                Sp_GuildMark.spriteName = UtilitySetting.Get_GuildIconSpriteName(rankinfo.mMarkSort);
                Sp_GuildMark.color = UtilitySetting.Get_GuildColor(rankinfo.mMarkColor);
            }
            else
            {
                Sp_Amblem.spriteName = "UI_IMG_WEAPON_BG";
                Sp_GuildMark.spriteName = UtilitySetting.Get_TribeSpriteName(rankinfo.mTribe_1);
                Sp_GuildMark.color = Color.white;
            }
        }
        else
        {
            Sp_Amblem.spriteName = UtilitySetting.Get_TribeAmblemSpriteName(rankinfo.mTribe_2);
            Sp_GuildMark.spriteName = UtilitySetting.Get_GuildIconSpriteName(rankinfo.mMarkSort);
            Sp_GuildMark.color = UtilitySetting.Get_GuildColor(rankinfo.mMarkColor);
        }
        // Ranks 1 to 3 show a medal sprite, and any other value is printed as a number.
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
    }
}
