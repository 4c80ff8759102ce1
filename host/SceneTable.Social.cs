// The prefabs of party, friends and chat.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterSocial()
	{
		// The full chat window: one menu label, tab sprite and text list per tab (all, normal, party,
		// guild, whisper, trade, tribe); the small chat on the HUD has the same seven lists.
		// Its filter panel is hidden until the option button opens it.
		UIPrefab("UIChatting", () =>
		{
			GameObject go = Make("UIChatting", typeof(UIPanel), typeof(UIChat));
			go.GetComponent<UIChat>().ChatOptionObj = Child(go, "ChatOptionObj", typeof(UIChatOption)).GetComponent<UIChatOption>();
			go.GetComponent<UIChat>().ChatOptionObj.gameObject.SetActive(false);
			return go;
		});
		EngineHost.SetArrayLength(typeof(UIChat), "ChatMenu", 7);
		EngineHost.SetArrayLength(typeof(UIChat), "ChatMenuSelectBgSpr", 7);
		EngineHost.SetArrayLength(typeof(UIChat), "ChatTextList", 7);
		EngineHost.SetArrayLength(typeof(UIInGameChat), "SmallChatTextList", 7);
		// The chat filters' checks: normal, trade, party, guild, whisper, tribe.
		EngineHost.SetArrayLength(typeof(UIChatOption), "Img_Checker", 6);

		// The party popup: create and options, or the list of parties found.
		UIPrefab("UIPartyDefaultPopup", () =>
		{
			GameObject go = Make("UIPartyDefaultPopup", typeof(UIPanel), typeof(UIPartyDefault));
			UIPartyDefault popup = go.GetComponent<UIPartyDefault>();
			popup.PartyListScrollView = ScrollList<UIPartySearchingScrollView>(go, GlobalEnumList.E_UI_DETAIL_TYPE.E_PARTY, typeof(UIPartySearchingItem));
			return go;
		});
		// A found party's row: one slot per member of the largest party (five).
		foreach (string f in new[] { "MemberObj", "Name", "Level", "Icon" })
			EngineHost.SetArrayLength(typeof(UIPartySearchingItem), f, 5);
		// The party panel's rows: one per other member of the largest party (five).
		EngineHost.SetArrayLength(typeof(UIExistPartyState), "members", 4);

		// The friend list, one row per friend.
		UIPrefab("UIFriends", () =>
		{
			GameObject go = Make("UIFriends", typeof(UIPanel), typeof(UIFriends));
			go.GetComponent<UIFriends>().scrollView = ScrollList<UIFriendScrollView>(go, GlobalEnumList.E_UI_DETAIL_TYPE.E_FRIENDS, typeof(UIParty_Friends_Item));
			return go;
		});
	}
}
