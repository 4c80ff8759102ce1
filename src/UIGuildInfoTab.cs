/*
 * Guild information tab for a player who is already in a guild. It fills its labels from
 * S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO and shows master-only controls when the guild master's
 * name equals the current avatar's name. Button handlers check local data, open confirmation
 * popups through UIController.GuildPopup, and send requests through S02_NETWORK_OBJECT. Results
 * come back as BroadCastMessenger events that refresh the labels or show a message.
 */
using UnityEngine;
using System.Linq;

public class UIGuildInfoTab : MonoBehaviour
{
	public UIGuildPermitPopup	PermitPopup;

	public UISprite				Sp_TribeBG;
	public UISprite				Sp_GuildIcon;
	public UISprite				Sp_GuildPermitNewDot;
	
	public UILabel				Lb_GuildName;
	public UILabel				Lb_Boss;
	public UILabel				Lb_Rank;
	public UILabel				Lb_MemberAmount;
	public UILabel				Lb_Score;
	public UILabel				Lb_ActivityScore;
	public UILabel				Lb_Contribution;
	public UILabel				Lb_Extend;
	public UIInput				Input_Notice;
	
	public UIGuild_Contribution	Obj_Contribution;
	public GameObject			Obj_Extend;
	public GameObject			Obj_GuildShopExtend;
	public GameObject			Obj_JoinPermitButton;
	public GameObject			Obj_NoticeComplete;
	
	public GameObject			Obj_Calculator;

	/// <summary>
	/// Indexed by mShopStep. A step of 6 or more falls outside this six-entry table, so the
	/// expansion is refused there.
	/// </summary>
	private int[] ShopStepPointArr = new int[]{500, 1000, 1500, 2000, 2500, 4900};

	private void OnEnable()
	{
		// Listeners exist only while the tab is enabled, and OnDisable removes the same set, so
		// server events that arrive while the tab is hidden do not refresh it.
		BroadCastMessenger.AddListener((int)E_Guild.PermitList_New, PermitList_New);
		BroadCastMessenger.AddListener((int)E_Guild.Sever_Extend, Sever_Extend);
		BroadCastMessenger.AddListener((int)E_Guild.Sever_Score, Sever_Score);
		BroadCastMessenger.AddListener((int)E_Guild.Server_NoticeInfo, Server_NoticeInfo);
		BroadCastMessenger.AddListener((int)E_Guild.Server_GuildShopExtend, Server_GuildShopExtend);
		BroadCastMessenger.AddListener((int)E_Guild.ServerContributionSuccess, ServerContributionSuccess);
		BroadCastMessenger.AddListener((int)E_Guild.ActivateUI, ActivateUI);
		// Both activation events route to ActivateUI, so either one rebuilds the whole tab.
		BroadCastMessenger.AddListener((int)E_Guild.ActivateUI_Nice, ActivateUI);
	}

	private void OnDisable()
	{
		BroadCastMessenger.RemoveListener((int)E_Guild.PermitList_New, PermitList_New);
		BroadCastMessenger.RemoveListener((int)E_Guild.Sever_Extend, Sever_Extend);
		BroadCastMessenger.RemoveListener((int)E_Guild.Sever_Score, Sever_Score);
		BroadCastMessenger.RemoveListener((int)E_Guild.Server_NoticeInfo, Server_NoticeInfo);
		BroadCastMessenger.RemoveListener((int)E_Guild.Server_GuildShopExtend, Server_GuildShopExtend);
		BroadCastMessenger.RemoveListener((int)E_Guild.ServerContributionSuccess, ServerContributionSuccess);
		BroadCastMessenger.RemoveListener((int)E_Guild.ActivateUI, ActivateUI);
		BroadCastMessenger.RemoveListener((int)E_Guild.ActivateUI_Nice, ActivateUI);
	}

	public void Init()
	{
		PermitPopup.Init(this);
	}

	public void ActivateUI()
	{
		this.gameObject.SetActive(true);
		Set_GuildInfo();
		// These run after the refresh so that the join-permit popup and the contribution panel
		// always start closed when the tab opens.
		PermitPopup.gameObject.SetActive(false);
		Obj_Contribution.SetActive(false);
	}

	public void OnClick_GuildLeave()
	{
		// The checks below run only when exactly one non-empty member name remains, which the
		// messages treat as dissolving the guild. Any non-empty pending applicant, sent war or
		// alliance request, active war, received war declaration or alliance blocks that case.
		// With two or more members, the confirmation popup opens directly.
		if(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMemberName.Where(x=>x!=string.Empty).Count() == 1)
		{
			if(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mPermitNameInfo.Where(x=>x!=string.Empty).Count() > 0)
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("가입 신청자가 있어 길드를 해체 할 수 없습니다.");
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mSendWarName.Where(x=>x!=string.Empty).Count() > 0)
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("전쟁신청중에 있어 길드를 해체 할 수 없습니다.");
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mSendAllianceName.Where(x=>x!=string.Empty).Count() > 0)
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("동맹신청중에 있어 길드를 해체 할 수 없습니다.");
				return;
			}

			if(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Where(x=>x!=string.Empty).Count() > 0)
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("전쟁 중이어서 길드를 해체 할 수 없습니다.");
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mRecvWarName.Where(x=>x!=string.Empty).Count() > 0)
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("전쟁선포를 받은 상태이므로 길드를 해체 할 수 없습니다.");
				return;
			}
			if(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mAllianceName.Where(x=>x!=string.Empty).Count() > 0)
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("동맹상태이므로 길드를 해체 할 수 없습니다.");
				return;
			}
		}

		UIController.Instance.GuildPopup(1, S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName, OnClick_GuildLeave_Yes, OnClick_GuildLeave_No);
	}
	
	private void OnClick_GuildLeave_Yes()
	{
		// The UnLockPoint event is raised with true before the request and reset with false only
		// if sending fails; after a successful send the popup is still cleared.
		BroadCastMessenger<bool>.Broadcast((int)E_Point.UnLockPoint, true);
		if(false == S02_NETWORK_OBJECT.Instance.T_GUILD_LEAVE())
		{
			BroadCastMessenger<bool>.Broadcast((int)E_Point.UnLockPoint, false);
		}
		
		UIController.Instance.ClearPopup();
	}
	
	private void OnClick_GuildLeave_No()
	{
		if(null != UIController.Instance)
		{
			UIController.Instance.ClearPopup();
		}
	}
	
	public void OnClick_GuildExtend()
	{
		UIController.Instance.GuildPopup(2, 
			UtilitySetting.Get_GuildGradeName(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGrade), OnClick_GuildExtend_Yes, OnClick_GuildExtend_No);
	}
	
	private void OnClick_GuildExtend_Yes()
	{
		int money = 0;
		int score = 0;
		// Grade 1 uses the HOE silver and score costs, and every other grade uses the MOON costs.
		if(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGrade == 1)
		{
			money = UtilitySetting.GUILD_TO_HOE_SILVER;
			score = UtilitySetting.GUILD_TO_HOE_SCORE;
		} 
		else
		{
			money = UtilitySetting.GUILD_TO_MOON_SILVER;
			score = UtilitySetting.GUILD_TO_MOON_SCORE;
		}	
		
		// mScore[1] is the guild score that Set_Scrore displays. If it is too low, the popup stays
		// open; a silver shortage below closes it.
		if(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mScore[1] < score)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("기여도가 부족하여 확장 불가능 합니다.");
			return;
		}
		
		// Silver is checked against the current avatar's inventory, not the guild's money safe.
		if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney < money)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("은화가 부족하여 확장 불가능 합니다.");
			UIController.Instance.ClearPopup();
			return;
		}
		
		// On a failed send the popup stays open so the player can confirm again; success is
		// reported later through Sever_Extend.
		if(S02_NETWORK_OBJECT.Instance.T_GUILD_EXPAND(1))
		{
			UIController.Instance.ClearPopup();
		}
		else 
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("서버 통신 실패 했습니다. 다시 시도해주세요.");
		}
	}
	
	private void OnClick_GuildExtend_No()
	{
		if(null != UIController.Instance)
		{
			UIController.Instance.ClearPopup();
		}
	}
	
	public void OnClick_GuildShopExtend()
	{
		UIController.Instance.GuildPopup(6, 
			UtilitySetting.Get_GuildGradeName(
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGrade
			),OnClick_GuildShopExtend_Yes, OnClick_GuildShopExtend_No);
	}
	
	private void OnClick_GuildShopExtend_Yes()
	{
		int shopStep = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mShopStep;
		if(shopStep >= ShopStepPointArr.Length)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("문파 상점 확장이 더 이상 불가합니다.");
			return;
		}
		// For example, with mShopStep 2 the guild needs a score of at least 1500 before the
		// expansion request is sent.
		int score = ShopStepPointArr[shopStep];
		
		if(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mScore[1] < score)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("기여도가 부족하여 확장 불가능 합니다.");
			return;
		}
		
		if(S02_NETWORK_OBJECT.Instance.T_GUILD_EXPAND(2))
		{
			UIController.Instance.ClearPopup();
		}
		else 
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("서버 통신 실패 했습니다. 다시 시도해주세요.");
		}
	}
	
	private void OnClick_GuildShopExtend_No()
	{
		if(null != UIController.Instance)
		{
			UIController.Instance.ClearPopup();
		}
	}

	public void OnClick_GuildCallName()
	{
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("업데이트 예정입니다.");
	}

	public void OnClick_Contribution()
	{
		Obj_Contribution.SetActive(true);
	}
	
	public void OnClick_ContributionClose()
	{
		Obj_Contribution.SetActive(false);
	}

	public void OnClick_PermitList()
	{
		PermitPopup.ActivateUI();
	}

	public void Onclick_InputNotice()
	{
		// Only the guild master can change the notice; for anyone else the click does nothing.
		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMaster != S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName)
			return;

		// The input is deselected before the checks, so focus is released even when no request
		// follows.
		Input_Notice.isSelected = false;
		// Unchanged text sends nothing. A successful send shows no message here, because
		// Server_NoticeInfo confirms it and rewrites the input from the updated guild data.
		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mNotice == Input_Notice.value)
			return;

		if (Input_Notice.value == string.Empty)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("내용을 입력하세요.");
			return;
		}

		if (false == S02_NETWORK_OBJECT.Instance.T_GUILD_NOTICE(Input_Notice.value))
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("공지사항 변경에 실패 했습니다. 잠시 후 다시 시도해주세요.");
			return;
		}

	}

	private void Sever_Extend()
	{
		// The labels are refreshed before the message because an expansion changes the grade name
		// and the member limit.
		Set_GuildInfo();
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("문파 확장이 완료되었습니다.");
	}

	private void Server_GuildShopExtend()
	{
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("문파 상점 확장이 완료되었습니다.");
	}

	private void Sever_Score()
	{
		Set_Scrore();
	}

	private void Server_NoticeInfo()
	{
		Input_Notice.value = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mNotice;
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("공지사항이 변경되었습니다.");
	}

	//UI 세팅

	// 스코어 세팅
	private void Set_Scrore()
	{
		G_GUILD_INFO guildInfo = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO;

		// A non-negative score is drawn in green and a negative one in red, using NGUI colour tags
		// and "n0" group separators without decimals.
		if (guildInfo.mScore[1] >= 0)
		{
			Lb_Score.text = string.Format("[55FF7E]{0} [-]", guildInfo.mScore[1].ToString("n0"));
		}
		else
		{
			Lb_Score.text = string.Format("[ff0000]{0} [-]", guildInfo.mScore[1].ToString("n0"));
		}

	}

	// 길드 정보 세팅
	private void Set_GuildInfo()
	{
		G_GUILD_INFO guildInfo = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO;

		// Master-only controls are switched first; the notice collider is set again further down
		// using the same name comparison.
		BossAuthority();
		Sp_TribeBG.spriteName		= UtilitySetting.Get_TribeAmblemSpriteName(guildInfo.mTribe);
		Sp_GuildIcon.spriteName		= UtilitySetting.Get_GuildIconSpriteName(guildInfo.mMarkSort);
		Sp_GuildIcon.color			= UtilitySetting.Get_GuildColor(guildInfo.mMarkColor);
		Lb_Boss.text				= guildInfo.mMaster;
		Lb_GuildName.text			= guildInfo.mGuildName;
		Lb_Rank.text				= "없음";

		// Empty strings mark unused slots in mMemberName, so only non-empty names count. For
		// example, 3 names in a grade whose maximum is 20 shows "3/20".
		int count					= guildInfo.mMemberName.Where(x=>x!=string.Empty).Count();
		Lb_MemberAmount.text		= string.Format("{0}/{1}", count, UtilitySetting.Get_GuildMemberMaxAmount(guildInfo.mGrade));

		Set_Scrore();
		Lb_Contribution.text		= guildInfo.mMoneySafe[0].ToString("n0");
		Lb_Extend.text				= UtilitySetting.Get_GuildGradeName(guildInfo.mGrade);
		PermitList_New();
		Input_Notice.value			= S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mNotice;
		Input_Notice.GetComponent<BoxCollider>().enabled = (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMaster == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName);

		Lb_ActivityScore.text = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint.ToString("n0");
	}

	//가입 신청 NEW 세팅
	private void PermitList_New()
	{
		G_GUILD_INFO guildInfo = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO;
		
		// The new-applicant dot shows while at least one non-empty applicant name is present.
		Sp_GuildPermitNewDot.gameObject.SetActive(guildInfo.mPermitNameInfo.Where(x=>x!=string.Empty).Count() != 0);
	}

	//길드장 권한인지 판단하여 권한 부여
	private void BossAuthority()
	{
		G_GUILD_INFO guildInfo = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO;
		// Master status is decided by comparing names as strings; every master-only control is
		// switched together in each branch.
		if (guildInfo.mMaster == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName)
		{
			Obj_Extend.SetActive(true);
			Obj_GuildShopExtend.SetActive(true);
			Obj_JoinPermitButton.SetActive(true);
			Input_Notice.GetComponent<BoxCollider>().enabled = true;
			Obj_NoticeComplete.SetActive(true);
		}
		else
		{
			Obj_Extend.SetActive(false);
			Obj_GuildShopExtend.SetActive(false);
			Obj_JoinPermitButton.SetActive(false);
			Input_Notice.GetComponent<BoxCollider>().enabled = false;
			Obj_NoticeComplete.SetActive(false);
		}
	}

	public void OnClick_Calculator()
	{
		Obj_Calculator.SetActive(true);
	}

	private void ServerContributionSuccess()
	{
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("문파 기부 성공!");
		// A successful donation closes the contribution panel after the message.
		Obj_Contribution.SetActive(false);
	}
}
