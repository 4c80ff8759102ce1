// The prefabs of party, friends and chat.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterSocial()
	{
		// The full chat window: one menu label, tab sprite and text list per tab (all, normal, party,
		// guild, whisper, trade, tribe); the small chat on the HUD has the same seven lists.
		UIPrefab("UIChatting", () => Make("UIChatting", typeof(UIPanel), typeof(UIChat)));
		EngineHost.SetArrayLength(typeof(UIChat), "ChatMenu", 7);
		EngineHost.SetArrayLength(typeof(UIChat), "ChatMenuSelectBgSpr", 7);
		EngineHost.SetArrayLength(typeof(UIChat), "ChatTextList", 7);
		EngineHost.SetArrayLength(typeof(UIInGameChat), "SmallChatTextList", 7);
	}
}
