/*
 * Switches the guild window between its tabs and opens detail panels for other guilds. Each tab
 * handler marks its tab through SelectTab, activates that tab and hides the others. The war tab
 * and the other-guild panel are loaded from prefabs on first use and reused after that. Init must
 * run first so the sub-tabs are set up before any handler activates them.
 */
using UnityEngine;
using System;
using System.Linq;

public class UIGuildTotalInfo : MonoBehaviour 
{
	/// <summary>
	/// Order matters: each value's number is the index of its highlight object in Arr_SelectObj, so
	/// INFO lights entry 0 and SHOP lights entry 4.
	/// </summary>
	private enum GUILD_TABTYPE
	{
		INFO,
		MEMBER,
		ALLIANCE,
		WAR,
		SHOP,
	};

	private UIGuild_New ownerPage;

	private GUILD_TABTYPE tabType;
	public UIGuildInfoTab GuildInfoTab;
	public UIGuildMemberTab MemberTab;
	public UIGuildWarTab WarTab;
	public UIOtherGuild OtherDetailInfo;

	public UIGuildShopTab GuildShopTab;

	public GameObject[] Arr_SelectObj;

	public GameObject Obj_Block;

    public Transform Tab_Root;

	void OnEnable()
	{
		BroadCastMessenger<G_GUILD_INFO>.AddListener((int)eMessengerCode.UI_038_SetActiveOtherGuild, SetActive_OtherGuildInfo);
	}

	void OnDisable()
	{
		BroadCastMessenger<G_GUILD_INFO>.RemoveListener((int)eMessengerCode.UI_038_SetActiveOtherGuild, SetActive_OtherGuildInfo);
	}

	public void Init(UIGuild_New owner)
	{
		ownerPage = owner;

		GuildInfoTab.Init();
		MemberTab.Init();
		// WarTab can be absent until the tab is first opened, so each use of it checks for null.
		if (null != WarTab)
		{
			WarTab.Init();
		}
	}

	public void ActivateUI()
	{
		gameObject.SetActive(true);

		SelectTab(GUILD_TABTYPE.INFO);

		GuildInfoTab.ActivateUI();
		MemberTab.gameObject.SetActive(false);
		SetActive_WarTab(false);
		GuildShopTab.gameObject.SetActive(false);
	}

	public void OnClick_InfoTab()
	{
		SelectTab(GUILD_TABTYPE.INFO);

		GuildInfoTab.ActivateUI();
		MemberTab.gameObject.SetActive(false);
		SetActive_WarTab(false);
		GuildShopTab.gameObject.SetActive(false);
	}

	public void OnClick_MemberTab()
	{
		SelectTab(GUILD_TABTYPE.MEMBER);

		MemberTab.ActivateUI();
		GuildInfoTab.gameObject.SetActive(false);
		SetActive_WarTab(false);
		GuildShopTab.gameObject.SetActive(false);
	}

	public void OnClick_ShopTab()
	{
		SelectTab(GUILD_TABTYPE.SHOP);

		GuildShopTab.ActivateUI();
		MemberTab.gameObject.SetActive(false);
		SetActive_WarTab(false);
		GuildInfoTab.gameObject.SetActive(false);

		// Opening the shop also requests the player's own guild by name.
		S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName, (int)eGuildSearchType.SEARCH_GUILDNAME, 0);
	}

	public void OnClick_AllianceTab()
	{
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("업데이트 예정입니다.", Color.white);
	}

	public void OnClick_WarTab()
	{
		int warCount = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Count(x => x != string.Empty);
		int recvWarCount = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mRecvWarName.Count(x => x != string.Empty);
		int sendWarCount = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mSendWarName.Count(x => x != string.Empty);
		int guildMemberCount = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMemberName.Count(x => x != string.Empty);

		// The tab is refused only when the guild has no wars, no received or sent declarations and
		// too few members. Any existing war relation lets it open even below the member limit.
		if (warCount <= 0 && recvWarCount <= 0 && sendWarCount <= 0 && guildMemberCount < UtilitySetting.GUILD_WAR_MEMBER_LIMIT)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("문파원 {0}명 이상이 되어야 전쟁이 가능합니다.", UtilitySetting.GUILD_WAR_MEMBER_LIMIT));
			return;
		}

		if (null == WarTab)
		{
			GameObject labelObj = loadObj("UIGuildWarTab");
			WarTab = labelObj.GetComponent<UIGuildWarTab>();
            // The position set here replaces the zero position that loadObj gave the tab under
            // Tab_Root.
            WarTab.transform.localPosition = new Vector3(90, 20);
            WarTab.Init();
		}
		SelectTab(GUILD_TABTYPE.WAR);

		WarTab.ActivateUI();

		GuildInfoTab.gameObject.SetActive(false);
		MemberTab.gameObject.SetActive(false);
		GuildShopTab.gameObject.SetActive(false);
	}

	void SelectTab(GUILD_TABTYPE type)
	{
		tabType = type;

		for (int i = 0; i < Arr_SelectObj.Length; ++i)
		{
			// Only the highlight whose index equals the selected tab's number stays active.
			Arr_SelectObj[i].SetActive(i == (int)tabType);
		}
	}

	GameObject loadObj(string objName)
	{
		// When the loader returns an object, it is placed under Tab_Root with its position,
		// rotation and scale reset; a null result is passed back unchanged.
		GameObject tabObj = AssetLoad.CreateUIPrefabLoad(objName);
        if (null != tabObj)
        {
            tabObj.transform.parent = Tab_Root;
            tabObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            tabObj.transform.localRotation = Quaternion.identity;
            tabObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

		return tabObj;
	}

	private void SetActive_WarTab(bool isActive)
	{
		if (null != WarTab)
		{
			WarTab.gameObject.SetActive(isActive);
		}
	}

	private void SetActive_OtherGuildInfo(G_GUILD_INFO info)
	{
		if (null != OtherDetailInfo)
		{
			OtherDetailInfo.ActivateUI(info);
		}
		else
		{
			// The first request loads the panel and moves it from Tab_Root to this object; later
			// requests reuse the stored instance.
			GameObject labelObj = loadObj("UIOtherGuildInfo");
			if (null != labelObj)
			{
				OtherDetailInfo = labelObj.GetComponent<UIOtherGuild>();
				labelObj.transform.parent = this.transform;
				labelObj.transform.localPosition = Vector3.zero;

				if (null != OtherDetailInfo)
				{
					OtherDetailInfo.Init();
					OtherDetailInfo.ActivateUI(info);
				}
			}
		}
	}
}
