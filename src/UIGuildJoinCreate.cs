/*
 * Switches among the guild title screen, the join panel and the create panel, so that only one of
 * them shows at a time. Init wires up both child panels once, and the click handlers then toggle
 * which panel is visible.
 */
using UnityEngine;

public class UIGuildJoinCreate : MonoBehaviour
{
	private UIGuild_New		ownerPage;
	public GameObject		Obj_GuildTitle;
	public UIGuildJoin		GuildJoin;
	public UIGuildCreate	GuildCreate;

	public void Init(UIGuild_New owner)
	{
		ownerPage = owner;
		this.gameObject.SetActive(true);
		GuildJoin.Init();
		// GuildCreate receives this object as its owner, while GuildJoin needs no owner.
		GuildCreate.Init(this);
	}

	public void ActivateUI()
	{
		this.gameObject.SetActive(true);
		Obj_GuildTitle.SetActive(true);
		GuildJoin.gameObject.SetActive(false);
		GuildCreate.gameObject.SetActive(false);
	}

	#region 길드 가입
	public void OnClick_GuildJoin()
	{
		Obj_GuildTitle.SetActive(false);
		GuildJoin.gameObject.SetActive(true);
		GuildCreate.gameObject.SetActive(false);
		GuildJoin.ActivateUI();
	}
	#endregion 길드 가입

	#region 길드 생성
	public void OnClick_GuildCreate()
	{
        G_AVATAR_INFO avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
		// Four checks must pass in order before the create panel opens: the avatar's level, no
		// pending join request, at least one day since leaving or being expelled, and not already
		// being in a guild.
		if (avatarInfo.mLevel < UtilitySetting.GUILD_CREATE_LV)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("{0}성부터 길드 생성이 가능합니다.", UtilitySetting.GUILD_CREATE_LV));
			return;
		}

		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit != string.Empty)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("가입 신청중인 문파가 있어 문파 생성이 불가능합니다."));
			return;
		}

        // A leave time of 0 or less skips the one-day wait; otherwise less than one full day since
        // that time blocks creation.
        if (avatarInfo.mGuildLeaveTime > 0)
        {
            if (UtilitySetting.Get_PastTime(avatarInfo.mGuildLeaveTime).TotalDays < 1)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("탈퇴하고 또는 제명 당한 후 1일 후에 문파 생성이 가능합니다."));
                return;
            }
        }
        
        if (avatarInfo.mGuildName != string.Empty)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("이미 길드에 가입 되어있습니다."));
			return;
		}

		Obj_GuildTitle.SetActive(false);
		GuildJoin.gameObject.SetActive(false);
		GuildCreate.gameObject.SetActive(true);
		GuildCreate.OnActivateUI();
	}
	#endregion 길드 생성

	public void OnClick_BackButton()
	{
		Obj_GuildTitle.SetActive(true);
		GuildJoin.gameObject.SetActive(false);
		GuildCreate.gameObject.SetActive(false);
	}

	public void DeActivateUI()
	{
		this.gameObject.SetActive(false);
	}
}
