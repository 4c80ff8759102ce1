/*
 * Shows a help and inquiry page. It fills eleven button captions from message ids between 421 and
 * 432 and toggles a collapsible description panel, GameUseDescRoot. initialize sets every caption
 * and then hides the panel. Both InitializeContents and Reset run initialize, so the page opens
 * with the panel collapsed. OnClickGameUseDesc and OnClickExit both flip the panel from its
 * current activeSelf value.
 */
using UnityEngine;
using Distorted;

public class QuestionSetting : UIObjContents
{
	/// <summary>
	/// Caption fields may be left unassigned, and the setter for each one skips it when null.
	/// </summary>
	public UILabel WorldMessageBTNLabel;
	public UILabel GameUseGradeBTNLabel;
	public UILabel QuestionUsBTNLabel;
	public UILabel UseDescBTNLabel;
	public UILabel CommunityBTNLabel;
	public UILabel FAQBTNLabel;
	public UILabel CompanyBTNLabel;
	public UILabel EntoryMobileServiceGuideBTNLabel;
	public UILabel GameUseManageGuideBTNLabel;
	public UILabel UserInfoProcessBTNLabel;
	public UILabel GameGoldBuyItemPercentBTNLabel;

	public GameObject GameUseDescRoot;

	public void OnClickWorldMessage()
	{

	}

	public void OnClickGameUseGrade()
	{

	}

	public void OnClickQuestionUs()
	{

	}

	public void OnClickGameUseDesc()
	{
		// Toggles from the panel's own active flag, so the same button both opens and closes it.
		setActivateGameUseMoreInfo(!GameUseDescRoot.activeSelf);
	}

	public void OnClickCommunity()
	{
		
	}

	public void OnClicFAQ()
	{

	}

	public void OnClicCOMPANYIntroduce()
	{

	}

	public void OnClickMobileServiceGameUseDesc()
	{

	}

	public void OnClickUseManageGuide()
	{

	}

	public void OnClicUserInfoProcess()
	{

	}

	public void OnClicGoldBuyItemPercent()
	{

	}

	public void OnClickExit()
	{
		// Exit uses the same toggle. It closes the panel when it is open, but pressing it while
		// the panel is closed would open it.
		setActivateGameUseMoreInfo(!GameUseDescRoot.activeSelf);
	}

	public override void InitializeContents()
	{
		initialize();
		base.InitializeContents();
	}

	public override void Reset(int type = 0)
	{
		reset();
		
		// Unlike InitializeContents, this runs the full initialize again before the base reset,
		// restoring the captions and hiding the panel.
		base.Reset(type);
	}	

	void setWorlMessageBTNLabe()
	{
		if(null != WorldMessageBTNLabel)
		{
			UtilitySetting.SET_LABEL(WorldMessageBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(421), Color.white);
		}
	}

	void setGameUseGradeBTNLabel()
	{
		if(null != GameUseGradeBTNLabel)
		{
			UtilitySetting.SET_LABEL(GameUseGradeBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(422), Color.white);
		}	
	}

	void setQuestionBTNLabel()
	{
		if(null != QuestionUsBTNLabel)
		{
			UtilitySetting.SET_LABEL(QuestionUsBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(423), Color.white);
		}	
	}

	void setGameUseDescBTNLabel()
	{
		if(null != UseDescBTNLabel)
		{
			UtilitySetting.SET_LABEL(UseDescBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(424), Color.white);
		}	
	}

	void setCommuntyBTNLabel()
	{
		if(null != CommunityBTNLabel)
		{
			UtilitySetting.SET_LABEL(CommunityBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(425), Color.white);
		}	
	}

	void setFAQBTNLabel()
	{
		if(null != FAQBTNLabel)
		{
			UtilitySetting.SET_LABEL(FAQBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(426), Color.white);
		}		
	}

	void setCompanyBTNLabel()
	{
		if(null != CompanyBTNLabel)
		{
			UtilitySetting.SET_LABEL(CompanyBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(427), Color.white);
		}		
	}

	void setEntoryMobileServiceGuideBTNLabel()
	{
		if(null != EntoryMobileServiceGuideBTNLabel)
		{
			UtilitySetting.SET_LABEL(EntoryMobileServiceGuideBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(429), Color.white);
		}
	}

	void setGameUseManageGuideBTNLabel()
	{
		if(null != GameUseManageGuideBTNLabel)
		{
			UtilitySetting.SET_LABEL(GameUseManageGuideBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(430), Color.white);
		}
	}

	void setUserInfoProcessBTNLabel()
	{
		if(null != UserInfoProcessBTNLabel)
		{
			UtilitySetting.SET_LABEL(UserInfoProcessBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(431), Color.white);
		}
	}


	void setGameGoldBuyItemPercentBTNLabel()
	{
		if(null != GameGoldBuyItemPercentBTNLabel)
		{
			UtilitySetting.SET_LABEL(GameGoldBuyItemPercentBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(432), Color.white);
		}
	}

	/// <summary>
	/// The captions come first and the panel is hidden last, so a reset always leaves the
	/// description collapsed.
	/// </summary>
	void initialize()
	{
		setWorlMessageBTNLabe();

		setGameUseGradeBTNLabel();

		setQuestionBTNLabel();

		setGameUseDescBTNLabel();

		setCommuntyBTNLabel();

		setFAQBTNLabel();

		setCompanyBTNLabel();

		setEntoryMobileServiceGuideBTNLabel();

		setGameUseManageGuideBTNLabel();

		setUserInfoProcessBTNLabel();

		setGameGoldBuyItemPercentBTNLabel();

		setActivateGameUseMoreInfo(false);
	}	

	/// <summary>
	/// Visibility goes through SET_ACTIVE_GAMEOBJECT, and an unassigned panel is ignored.
	/// </summary>
	void setActivateGameUseMoreInfo(bool isActive)
	{
		if(null != GameUseDescRoot)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, GameUseDescRoot);
		}
	}

	void reset()
	{
		initialize();
	}

}
