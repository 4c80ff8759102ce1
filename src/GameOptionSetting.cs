/*
 * Drives a settings page of community toggles for friend, guild, guild flag, party, join request,
 * whisper, trade and PvP. Most click handlers read the current value from
 * OptionData.Instance.OptionSetting, invert it and pass the new value to
 * sendNetworkOptionChangeData. That method maps the page's OPTION_SLOT numbering to COMMUNITY_SLOT
 * and calls T_SET_COMMUNITY_OPTION_INFO, without redrawing the page. The page is redrawn when
 * UpdataOptionData is handed a COMMUNITY_SLOT index and value: it calls the matching
 * set*OptionEnable method, which recolours the button, relabels it, writes OptionData and saves.
 * The join request toggle skips the network and applies at once, and whisper cycles through three
 * states held in wisperDisplayLabelCnt.
 */
using UnityEngine;
using Distorted;

/// <summary>
/// UI option_game settings.
/// </summary>
public class GameOptionSetting : UIObjContents
{
	/// <summary>
	/// Title labels, one per row. Each row also has a description label, a button caption and a
	/// button background sprite further down. Any of these fields may be left unassigned, and the
	/// setters skip a null one.
	/// </summary>
	public UILabel FriendJoinRequestLabel;

	public UILabel GuildJoinRequestLabel;

	public UILabel GuildFlagVisibleLabel;

	public UILabel PartyJoinRequestLabel;

	public UILabel JoinRequestLabel;

	public UILabel WisperJoinRequestLabel;

	public UILabel TradeJoinRequestLabel;

	public UILabel PvpJoinRequestLabel;

	/// <summary>
	/// Description labels, filled once from fixed message ids in initialize.
	/// </summary>
	public UILabel FriendJoinRequestDescLabel;

	public UILabel GuildJoinRequestDescLabel;

	public UILabel GuildFlagVisibleDescLabel;

	public UILabel PartyJoinRequestDescLabel;

	public UILabel JoinRequestDescLabel;

	public UILabel WisperJoinRequestDescLabel;

	public UILabel TradeJoinRequestDescLabel;

	public UILabel PvpJoinRequestDescLabel;

	/// <summary>
	/// Button captions. For every row but whisper, setBtnEnableLabel writes message 219 into them
	/// when the option is on and 221 when it is off.
	/// </summary>
	public UILabel FriendJoinRequestBtnLabel;

	public UILabel GuildJoinRequestBtnLabel;

	public UILabel GuildFlagVisibleBtnLabel;

	public UILabel PartyJoinRequestBtnLabel;

	public UILabel JoinRequestBtnLabel;

	public UILabel WisperJoinRequestBtnLabel;

	public UILabel TradeJoinRequestBtnLabel;

	public UILabel PvpJoinRequestBtnLabel;

	/// <summary>
	/// Button backgrounds, swapped by setOptionBtnEnable between a blue sprite for on and a red
	/// sprite for off.
	/// </summary>
	public UISprite FriendJoinBtnBGSpr;

	public UISprite GuildJoinBtnBGSpr;

	public UISprite GuildFlagVisibleBtnBGSpr;

	public UISprite PartyJoinBtnBGSpr;

	public UISprite JoinRequestBtnBgSpr;

	public UISprite WisperJoinBtnBGSpr;
	public UISprite TradeJoinBtnBGSpr;
	public UISprite PvpJoinBtnBGSpr;

	/// <summary>
	/// Row numbering used by this page's click handlers. It differs from COMMUNITY_SLOT, so an
	/// index must pass through sendNetworkOptionChangeData before it is sent.
	/// </summary>
	enum OPTION_SLOT
	{
		FRIEND = 0,
		GUILD = 1,
		GUILD_FLAG = 2,
		PARTY = 3,
		WISPER = 4,
		TRADE = 5,
		PVP = 6,
	}

	/// <summary>
	/// Numbering passed to T_SET_COMMUNITY_OPTION_INFO and expected by UpdataOptionData. For
	/// example, whisper is 4 in OPTION_SLOT but 0 here, and PvP is 6 there but 1 here.
	/// </summary>
	enum COMMUNITY_SLOT
	{
		WISPER = 0,
		PVP = 1,
		TRADE = 2,
		FRIEND = 3,
		PARTY = 4,
		GUILD = 5,
		GUILD_FLAG = 6,
	}

	/// <summary>
	/// Sound index played at the start of every click handler.
	/// </summary>
	const int PAGEMOVE_SOUND_INDEX = 3;

	/// <summary>
	/// Values for two-state options. UpdataOptionData treats only 1 as on, so any other value turns
	/// the row off.
	/// </summary>
	const int OPTION_DISABLE = 0;
	const int OPTION_ENABLE = 1;

	/// <summary>
	/// Whisper has three values. 0 and 1 both show the button as on, with different captions, and 2
	/// shows it as off.
	/// </summary>
	const int WISPER_ALL = 0;
	const int WISPER_PARTY = 1;
	const int WISPER_IGNORE = 2;

	/// <summary>
	/// Last whisper state this page knows. It is loaded from OptionData in initialize and advanced
	/// by OnClickWisperJoinRequestEnable before the value is sent. UpdataOptionData does not change
	/// it.
	/// </summary>
	int wisperDisplayLabelCnt = 0;
	public void OnClickFriendJoinRequestEnable()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(PAGEMOVE_SOUND_INDEX);

		int optionSlotIndex = (int)OPTION_SLOT.FRIEND;

		// Inverts the stored flag: if it is currently on, 0 is sent, and if it is currently off, 1
		// is sent. OptionData stays unchanged until UpdataOptionData applies a value.
		int optionValue = OptionData.Instance.OptionSetting.GetEnableJoinFriendRequest() == true ? OPTION_DISABLE : OPTION_ENABLE;

		sendNetworkOptionChangeData(optionSlotIndex, optionValue);
	}

	public void OnClickGuildJoinRequestEnable()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(PAGEMOVE_SOUND_INDEX);

		int optionSlotIndex = (int)OPTION_SLOT.GUILD;

		int optionValue = OptionData.Instance.OptionSetting.GetEnableJoinGuildRequest() == true ? OPTION_DISABLE : OPTION_ENABLE;

		sendNetworkOptionChangeData(optionSlotIndex, optionValue);
    }

	public void OnClickGuildFlagVisibleEnable()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(PAGEMOVE_SOUND_INDEX);

		int optionSlotIndex = (int)OPTION_SLOT.GUILD_FLAG;

		int optionValue = OptionData.Instance.OptionSetting.GetEnableGuildFlagVisible() == true ? OPTION_DISABLE : OPTION_ENABLE;

		sendNetworkOptionChangeData(optionSlotIndex, optionValue);
	}

	public void OnClickPartyJoinRequestEnable()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(PAGEMOVE_SOUND_INDEX);

		int optionSlotIndex = (int)OPTION_SLOT.PARTY;

		int optionValue = OptionData.Instance.OptionSetting.GetEnableJoinPartyRequest() == true ? OPTION_DISABLE : OPTION_ENABLE;

		sendNetworkOptionChangeData(optionSlotIndex, optionValue);

	}

	public void OnClickJoinRequestEnable()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(PAGEMOVE_SOUND_INDEX);

		// Unlike the other rows, this one is applied and saved locally at once, with no network
		// call.
		setJoinRequestOptionEnable(!OptionData.Instance.OptionSetting.GetEnableJoinRequest());
	}

	public void OnClickWisperJoinRequestEnable()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(PAGEMOVE_SOUND_INDEX);

		// Cycles 0, 1, 2, 0. From WISPER_PARTY (1) the counter goes to 2, and from 2 or any larger
		// value it wraps to WISPER_ALL (0).
		if (wisperDisplayLabelCnt >= WISPER_IGNORE)
			wisperDisplayLabelCnt = WISPER_ALL;
		else
			wisperDisplayLabelCnt++;

		int optionSlotIndex = (int)OPTION_SLOT.WISPER;

		int optionValue = wisperDisplayLabelCnt;

		sendNetworkOptionChangeData(optionSlotIndex, optionValue);
	}

	public void OnClickTradeJoinRequestEnable()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(PAGEMOVE_SOUND_INDEX);

		int optionSlotIndex = (int)OPTION_SLOT.TRADE;

		int optionValue = OptionData.Instance.OptionSetting.GetEnableTradeRequest() == true ? OPTION_DISABLE : OPTION_ENABLE;

		sendNetworkOptionChangeData(optionSlotIndex, optionValue);

	}

	public void OnClickPvpJoinRequestEnable()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(PAGEMOVE_SOUND_INDEX);

		int optionSlotIndex = (int)OPTION_SLOT.PVP;

		int optionValue = OptionData.Instance.OptionSetting.GetEnablePvpRequest() == true ? OPTION_DISABLE : OPTION_ENABLE;

		sendNetworkOptionChangeData(optionSlotIndex, optionValue);
	}

	public override void InitializeContents()
	{
		// Labels and button states are filled before the base class runs its own initialisation.
		initialize();
		base.InitializeContents();
	}

	public void UpdataOptionData(int optionSlotIndex, int optionSlotValue)
	{
		// The index is in COMMUNITY_SLOT numbering, not OPTION_SLOT. An unknown index falls to
		// default and changes nothing.
		switch (optionSlotIndex)
		{
            case (int)COMMUNITY_SLOT.WISPER:
            {
				// Whisper keeps the raw value so the caption can tell 0 from 1. Only 0 and 1 make
				// the button look active.
				if (optionSlotValue == WISPER_ALL || WISPER_PARTY == optionSlotValue)
				{
					setWisperJoinOptionEnable(true, optionSlotValue);
				}
				else
				{
					setWisperJoinOptionEnable(false, optionSlotValue);
				}
				break;
            }
            case (int)COMMUNITY_SLOT.PVP:
            {
				// Any value other than OPTION_ENABLE, such as 2 or -1, turns the row off.
				setPvpJoinOptionEnable(optionSlotValue == OPTION_ENABLE ? true : false);
				break;
            }
            case (int)COMMUNITY_SLOT.TRADE:
            {
				setTradeJoinOptionEnable(optionSlotValue == OPTION_ENABLE ? true : false);
				break;
            }
            case (int)COMMUNITY_SLOT.FRIEND:
            {
				setFriendJoinOptionEnable(optionSlotValue == OPTION_ENABLE ? true : false);
				break;
            }
            case (int)COMMUNITY_SLOT.PARTY:
            {
				setPartyJoinOptionEnable(optionSlotValue == OPTION_ENABLE ? true : false);
				break;
            }
            case (int)COMMUNITY_SLOT.GUILD:
            {
				setGuildJoinOptionEnable(optionSlotValue == OPTION_ENABLE ? true : false);
				break;
            }
            case (int)COMMUNITY_SLOT.GUILD_FLAG:
            {
				setGuildFlagOptionEnable(optionSlotValue == OPTION_ENABLE ? true : false);
				break;
            }
            default:
				break;
		}
	}

	public override void Reset(int type = 0)
	{
		reset();

		base.Reset();
	}

	void initialize()
	{
		// The whisper counter is read first, so the click cycle continues from the stored state
		// rather than from 0.
		wisperDisplayLabelCnt = OptionData.Instance.OptionSetting.GetEnableWisperRequest();

		setFriendJoinRequestOptionLabel();
		setGuildJoinRequestOptionLabel();
		setGuildFlagVisibleOptionLabel();
		setPartyJoinRequestOptionLabel();
		setJoinRequestOptionLabel();
		// The whisper caption starts as message 219. setWisperJoinOptionEnable below replaces it
		// according to the stored state.
		setWisperJoinRequestOptionLabel(219);
		setTradeJoinRequestOptionLabel();
		setPvpJoinRequestOptionLabel();

		if (OptionData.Instance != null)
		{
			if (OptionData.Instance.OptionSetting != null)
			{
				// Each set*OptionEnable call also writes its value back to OptionData and saves,
				// so opening the page saves the settings once for each row.
				setFriendJoinOptionEnable(OptionData.Instance.OptionSetting.GetEnableJoinFriendRequest());
				setGuildJoinOptionEnable(OptionData.Instance.OptionSetting.GetEnableJoinGuildRequest());
				setGuildFlagOptionEnable(OptionData.Instance.OptionSetting.GetEnableGuildFlagVisible());
				setPartyJoinOptionEnable(OptionData.Instance.OptionSetting.GetEnableJoinPartyRequest());
				setJoinRequestOptionEnable(OptionData.Instance.OptionSetting.GetEnableJoinRequest());
				// 0 and 1 render as active and anything else as inactive. The raw value is still
				// passed on, because the caption depends on it.
				if (wisperDisplayLabelCnt == WISPER_ALL || wisperDisplayLabelCnt == WISPER_PARTY)
				{
					setWisperJoinOptionEnable(true, wisperDisplayLabelCnt);
				}
				else
				{
					setWisperJoinOptionEnable(false, wisperDisplayLabelCnt);
				}
				setTradeJoinOptionEnable(OptionData.Instance.OptionSetting.GetEnableTradeRequest());
				setPvpJoinOptionEnable(OptionData.Instance.OptionSetting.GetEnablePvpRequest());
			}
		}
	}

	/// <summary>
	/// Row label setters like this one fill the title and description from fixed message ids, and
	/// the button caption from the stored flag.
	/// </summary>
	void setFriendJoinRequestOptionLabel()
	{
		if (null != FriendJoinRequestLabel)
		{
			UtilitySetting.SET_LABEL(FriendJoinRequestLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(222), Color.white);
		}

		if (null != FriendJoinRequestDescLabel)
		{
			UtilitySetting.SET_LABEL(FriendJoinRequestDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(228), Color.white);
		}

		if (null != FriendJoinRequestBtnLabel)
		{
			setBtnEnableLabel(FriendJoinRequestBtnLabel, OptionData.Instance.OptionSetting.GetEnableJoinFriendRequest());
		}
	}

	void setGuildJoinRequestOptionLabel()
	{
		if (null != GuildJoinRequestLabel)
		{
			UtilitySetting.SET_LABEL(GuildJoinRequestLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(223), Color.white);
		}

		if (null != GuildJoinRequestDescLabel)
		{
			UtilitySetting.SET_LABEL(GuildJoinRequestDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(229), Color.white);
		}

		if (null != GuildJoinRequestBtnLabel)
		{
			setBtnEnableLabel(GuildJoinRequestBtnLabel, OptionData.Instance.OptionSetting.GetEnableJoinGuildRequest());
		}
	}

	void setGuildFlagVisibleOptionLabel()
	{
		if (null != GuildFlagVisibleLabel)
		{
			UtilitySetting.SET_LABEL(GuildFlagVisibleLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(252), Color.white);
		}

		if (null != GuildFlagVisibleDescLabel)
		{
			UtilitySetting.SET_LABEL(GuildFlagVisibleDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(254), Color.white);
		}

		if (null != GuildFlagVisibleBtnLabel)
		{
			setBtnEnableLabel(GuildFlagVisibleBtnLabel, OptionData.Instance.OptionSetting.GetEnableGuildFlagVisible());
		}
	}

	void setPartyJoinRequestOptionLabel()
	{
		if (null != PartyJoinRequestLabel)
		{
			UtilitySetting.SET_LABEL(PartyJoinRequestLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(224), Color.white);
		}

		if (null != PartyJoinRequestDescLabel)
		{
			UtilitySetting.SET_LABEL(PartyJoinRequestDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(230), Color.white);
		}

		if (null != PartyJoinRequestBtnLabel)
		{
			setBtnEnableLabel(PartyJoinRequestBtnLabel, OptionData.Instance.OptionSetting.GetEnableJoinPartyRequest());
		}
	}

	void setJoinRequestOptionLabel()
	{
		if (null != JoinRequestLabel)
		{
			UtilitySetting.SET_LABEL(JoinRequestLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(253), Color.white);
		}

		if (null != JoinRequestDescLabel)
		{
			UtilitySetting.SET_LABEL(JoinRequestDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(255), Color.white);
		}

		if (null != JoinRequestBtnLabel)
		{
			setBtnEnableLabel(JoinRequestBtnLabel, OptionData.Instance.OptionSetting.GetEnableJoinRequest());
		}
	}

	/// <summary>
	/// The whisper caption arrives as a message id rather than a bool, because whisper has three
	/// states instead of two.
	/// </summary>
	void setWisperJoinRequestOptionLabel(int btnLabelIndex)
	{
		if (null != WisperJoinRequestLabel)
		{
			UtilitySetting.SET_LABEL(WisperJoinRequestLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(225), Color.white);
		}

		if (null != WisperJoinRequestDescLabel)
		{
			UtilitySetting.SET_LABEL(WisperJoinRequestDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(231), Color.white);
		}

		if (null != WisperJoinRequestBtnLabel)
		{
			UtilitySetting.SET_LABEL(WisperJoinRequestBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(btnLabelIndex), Color.white);
		}
	}

	/// <summary>
	/// Here trade's caption is set to message 219 whatever the state. initialize overwrites it
	/// later when it applies the stored state through setTradeJoinOptionEnable.
	/// </summary>
	void setTradeJoinRequestOptionLabel()
	{
		if (null != TradeJoinRequestLabel)
		{
			UtilitySetting.SET_LABEL(TradeJoinRequestLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(226), Color.white);
		}

		if (null != TradeJoinRequestDescLabel)
		{
			UtilitySetting.SET_LABEL(TradeJoinRequestDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(232), Color.white);
		}

		if (null != TradeJoinRequestBtnLabel)
		{
			UtilitySetting.SET_LABEL(TradeJoinRequestBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(219), Color.white);
		}
	}

	void setPvpJoinRequestOptionLabel()
	{
		if (null != PvpJoinRequestLabel)
		{
			UtilitySetting.SET_LABEL(PvpJoinRequestLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(227), Color.white);
		}

		if (null != PvpJoinRequestDescLabel)
		{
			UtilitySetting.SET_LABEL(PvpJoinRequestDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(233), Color.white);
		}

		if (null != TradeJoinRequestBtnLabel)
		{
			UtilitySetting.SET_LABEL(TradeJoinRequestBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(219), Color.white);
		}
	}

	/// <summary>
	/// Pattern shared by the two-state rows: recolour the background, set caption 219 or 221, then
	/// store the flag and save. The visual part still runs when OptionData or its OptionSetting is
	/// null, and only the store and save are skipped.
	/// </summary>
	void setFriendJoinOptionEnable(bool isActive)
	{
		setOptionBtnEnable(FriendJoinBtnBGSpr, isActive);

		setBtnEnableLabel(FriendJoinRequestBtnLabel, isActive);

		if (OptionData.Instance != null)
		{
			if (OptionData.Instance.OptionSetting != null)
			{
				OptionData.Instance.OptionSetting.SetEnableJoinFriendRequest(isActive);

				OptionData.Instance.SaveOptionSettingData();
			}
		}
	}

	void setGuildJoinOptionEnable(bool isActive)
	{
		setOptionBtnEnable(GuildJoinBtnBGSpr, isActive);

		setBtnEnableLabel(GuildJoinRequestBtnLabel, isActive);

		if (OptionData.Instance != null)
		{
			if (OptionData.Instance.OptionSetting != null)
			{
				OptionData.Instance.OptionSetting.SetEnableJoinGuildRequest(isActive);

				OptionData.Instance.SaveOptionSettingData();
			}
		}

	}

	void setGuildFlagOptionEnable(bool isActive)
	{
		setOptionBtnEnable(GuildFlagVisibleBtnBGSpr, isActive);

		setBtnEnableLabel(GuildFlagVisibleBtnLabel, isActive);

		if (OptionData.Instance != null)
		{
			if (OptionData.Instance.OptionSetting != null)
			{
				OptionData.Instance.OptionSetting.SetEnableGuildFlagVisible(isActive);

				OptionData.Instance.SaveOptionSettingData();
			}
		}
	}

	void setPartyJoinOptionEnable(bool isActive)
	{
		setOptionBtnEnable(PartyJoinBtnBGSpr, isActive);

		setBtnEnableLabel(PartyJoinRequestBtnLabel, isActive);

		if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null)
		{
			OptionData.Instance.OptionSetting.SetEnableJoinPartyRequest(isActive);

			OptionData.Instance.SaveOptionSettingData();
		}
	}

	void setJoinRequestOptionEnable(bool isActive)
	{
		setOptionBtnEnable(JoinRequestBtnBgSpr, isActive);

		setBtnEnableLabel(JoinRequestBtnLabel, isActive);

		if (OptionData.Instance != null)
		{
			if (OptionData.Instance.OptionSetting != null)
			{
				OptionData.Instance.OptionSetting.SetEnableJoinRequest(isActive);

				OptionData.Instance.SaveOptionSettingData();
			}
		}
	}

	/// <summary>
	/// The background colour follows isActive, while the caption and the stored value follow the
	/// raw index. 0 gives caption 219, 1 gives 256 and 2 gives 221.
	/// </summary>
	void setWisperJoinOptionEnable(bool isActive, int currentWisperJoinRequestIndex)
	{
		setOptionBtnEnable(WisperJoinBtnBGSpr, isActive);
		int wisperRequestLabelIndex = -1;
		switch(currentWisperJoinRequestIndex)
		{
			case WISPER_ALL:
				wisperRequestLabelIndex = 219;
				break;
			case WISPER_PARTY:
				wisperRequestLabelIndex = 256;
				break;
			case WISPER_IGNORE:
				wisperRequestLabelIndex = 221;
				break;
		}
		setWisperJoinRequestOptionLabel(wisperRequestLabelIndex);

		if (OptionData.Instance != null)
		{
			if (OptionData.Instance.OptionSetting != null)
			{
				// Stores the raw index rather than the bool, so initialize can restore all three
				// states.
				OptionData.Instance.OptionSetting.SetEnableWisperRequest(currentWisperJoinRequestIndex);

				OptionData.Instance.SaveOptionSettingData();
			}
		}
	}

	void setTradeJoinOptionEnable(bool isActive)
	{
		setOptionBtnEnable(TradeJoinBtnBGSpr, isActive);

		setBtnEnableLabel(TradeJoinRequestBtnLabel, isActive);

		if (OptionData.Instance != null)
		{
			if (OptionData.Instance.OptionSetting != null)
			{
				OptionData.Instance.OptionSetting.SetEnableTradeRequest(isActive);

				OptionData.Instance.SaveOptionSettingData();
			}
		}
	}

	void setPvpJoinOptionEnable(bool isActive)
	{
		setOptionBtnEnable(PvpJoinBtnBGSpr, isActive);

		setBtnEnableLabel(PvpJoinRequestBtnLabel, isActive);

		if (OptionData.Instance != null)
		{
			if (OptionData.Instance.OptionSetting != null)
			{
				OptionData.Instance.OptionSetting.SetEnablePvpRequest(isActive);

				OptionData.Instance.SaveOptionSettingData();
			}
		}
	}

	/// <summary>
	/// Only the sprite name changes, and a null sprite is ignored.
	/// </summary>
	void setOptionBtnEnable(UISprite btnBGSpr, bool isActive)
	{
		if (null == btnBGSpr)
			return;

		string spriteName = string.Empty;

		if (isActive == true)
		{
			spriteName = "UI_BTN_BLUE_H56";
		}
		else
		{
			spriteName = "UI_BTN_RED_H56";
		}

		btnBGSpr.spriteName = spriteName;
	}

	/// <summary>
	/// Caption shared by the two-state rows: message 219 when on and 221 when off. Whisper uses its
	/// own mapping in setWisperJoinOptionEnable.
	/// </summary>
	void setBtnEnableLabel(UILabel label, bool isActive)
	{
		if (null == label)
			return;

		if (isActive == true)
		{
			UtilitySetting.SET_LABEL(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(219), Color.white);
		}
		else
		{
			UtilitySetting.SET_LABEL(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(221), Color.white);
		}
	}

	void reset()
	{

	}

	void sendNetworkOptionChangeData(int optionSlotIndex, int optionValue)
	{
		// Maps the page's OPTION_SLOT index to COMMUNITY_SLOT. For example, TRADE 5 becomes 2 and
		// FRIEND 0 becomes 3, while an unknown index leaves -1.
		int communitySlotIndex = -1;
		switch (optionSlotIndex)
		{
			case (int)OPTION_SLOT.FRIEND:
				communitySlotIndex = (int)COMMUNITY_SLOT.FRIEND;
				break;
			case (int)OPTION_SLOT.GUILD:
				communitySlotIndex = (int)COMMUNITY_SLOT.GUILD;
				break;
			case (int)OPTION_SLOT.GUILD_FLAG:
				communitySlotIndex = (int)COMMUNITY_SLOT.GUILD_FLAG;
				break;
			case (int)OPTION_SLOT.PARTY:
				communitySlotIndex = (int)COMMUNITY_SLOT.PARTY;
				break;
			case (int)OPTION_SLOT.WISPER:
				communitySlotIndex = (int)COMMUNITY_SLOT.WISPER;
				break;
			case (int)OPTION_SLOT.TRADE:
				communitySlotIndex = (int)COMMUNITY_SLOT.TRADE;
				break;
			case (int)OPTION_SLOT.PVP:
				communitySlotIndex = (int)COMMUNITY_SLOT.PVP;
				break;
			default:
				break;
		}

		// Sends the remapped slot together with the value. Nothing on this path writes OptionData
		// or redraws the row.
		if (optionSlotIndex != -1 && optionValue != -1)
        {
            S02_NETWORK_OBJECT.Instance.T_SET_COMMUNITY_OPTION_INFO(communitySlotIndex, optionValue);
        }
    }

}
