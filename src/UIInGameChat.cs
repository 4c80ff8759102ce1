/*
 * Runs the in-game chat overlay. Initialize creates the full chat window from a prefab under the
 * UI controller and reads each channel's filter flag from PlayerPrefs. While enabled, the overlay
 * listens on the broadcast messenger for incoming chat, tab clicks, kick notices and requests to
 * open the detail view. Each incoming message is routed by its numeric type to that channel's text
 * list. When the channel's flag is set, the message is also copied to the combined "all" list, and
 * every line is mirrored into the full window when that window exists. The small lists and the
 * window's lists are addressed with the same UtilitySetting index constants, so their order must
 * match.
 */
using System;
using System.Text;
using UnityEngine;

public class UIInGameChat : MonoBehaviour
{
	public GameObject ChatCategoryRoot;
	public GameObject EmotionRoot;
	public GameObject EmotionVisibleBtn;
	/// <summary>
	/// Indexed by the UtilitySetting CHAT_TEXTLIST_*_INDEX constants, and the same index is passed
	/// to uiChat.AddTextList, so slot order here must match the window's lists.
	/// </summary>
	public UITextList[] SmallChatTextList;
	/// <summary>
	/// Set only by loadChtUI; it stays null if the prefab fails to load, and then lines are kept
	/// only in the small lists.
	/// </summary>
	private UIChat uiChat;
	/// <summary>
	/// These flags only decide whether a channel's messages are also copied into the "all" list;
	/// the channel's own list always receives them.
	/// </summary>
	public bool IsCheckNormal = false;
	public bool IsCheckWhisper = false;
	public bool IsCheckParty = false;
	public bool IsCheckGuild = false;
	public bool IsCheckTrade = false;
	public bool IsCheckTribe = false;
	/// <summary>
	/// Shared across calls and cleared at the start of each AddTextList, so no text carries over
	/// between lines.
	/// </summary>
	StringBuilder smallStringBuilder = new StringBuilder(200);
	
	/// <summary>
	/// Each listener added here is removed in OnDisable with the same delegate, so a disabled
	/// overlay receives no messages; any new subscription needs a matching removal.
	/// </summary>
	void OnEnable()
	{
		BroadCastMessenger<int>.AddListener((int)BROADCAST_CMD.CLICK_CHAT_TAP, OnClickChatTap);
		BroadCastMessenger<int,string,string>.AddListener((int)BROADCAST_CMD.RECEIEVE_CHAT, ReceieveChat);
		BroadCastMessenger<string>.AddListener((int)BROADCAST_CMD.SERVER_USER_KICK, OnServer_User_Kick);
		BroadCastMessenger.AddListener((int)BROADCAST_CMD.CLICK_INGAME_DETAIL_CHATUI, OnClickChatDetaile);
	}
	void OnDisable()
	{
		BroadCastMessenger<int>.RemoveListener((int)BROADCAST_CMD.CLICK_CHAT_TAP, OnClickChatTap);
		BroadCastMessenger<int,string,string>.RemoveListener((int)BROADCAST_CMD.RECEIEVE_CHAT, ReceieveChat);
		BroadCastMessenger<string>.RemoveListener((int)BROADCAST_CMD.SERVER_USER_KICK, OnServer_User_Kick);
		BroadCastMessenger.RemoveListener((int)BROADCAST_CMD.CLICK_INGAME_DETAIL_CHATUI, OnClickChatDetaile);
	}
	
	// Use this for initialization
	public void Initialize ()
	{
		// The window is created before the filters are read, so uiChat exists before the first
		// mirrored line is added.
		loadChtUI();
		reset();
		
		// 감정표현 초기에 on/off 설정값
		if (null != EmotionRoot) EmotionRoot.gameObject.SetActive(false);
		
		// A missing key defaults to 1, so on a fresh install every channel shows in the "all"
		// list; any stored value other than 1 turns the channel off.
		if (PlayerPrefs.GetInt("CHAT_OPTION_NORMAL",1) == 1)
		{
			IsCheckNormal = true;
		}
		else 
		{
			IsCheckNormal = false;
		}
		
		if (PlayerPrefs.GetInt("CHAT_OPTION_TRADE",1) == 1)
		{
			IsCheckTrade = true;
		}
		else 
		{
			IsCheckTrade = false;
		}
		
		if (PlayerPrefs.GetInt("CHAT_OPTION_PARTY",1) == 1)
		{
			IsCheckParty = true;
		}
		else 
		{
			IsCheckParty = false;
		}
		
		if (PlayerPrefs.GetInt("CHAT_OPTION_GUILD",1) == 1)
		{
			IsCheckGuild = true;
		}
		else 
		{
			IsCheckGuild = false;
		}
		
		if (PlayerPrefs.GetInt("CHAT_OPTION_WHISPER",1) == 1)
		{
			IsCheckWhisper = true;
		}
		else 
		{
			IsCheckWhisper = false;
		}
		
		if (PlayerPrefs.GetInt("CHAT_OPTION_TRIBE",1) == 1)
		{
			IsCheckTribe = true;
		}
		else 
		{
			IsCheckTribe = false;
		}
				
	}
	
	// 감정표현창 visible (커맨드 )
	public void OnClickVisibleEmotion()
	{
		if (null == EmotionRoot) return;
	}
	
	public void OnClickChatDetaile()
	{
		// If the window failed to load, the request is dropped.
		if (null != uiChat)
			uiChat.ActivateUI();
	}
	
	public void OnChatWisper(string targetUserName)
	{
		if (null != uiChat)
			uiChat.SetWisper(targetUserName);
	}
	
	// 감정표현 처리
	public void OnClickEmotionIcon()
	{
		EmotionRoot.gameObject.SetActive(!EmotionRoot.activeSelf);
	}
	
	public void OnClickEmotionClose()
	{
		EmotionRoot.gameObject.SetActive(false);
	}
	
	// 채팅 데이터 수신 처리
	public void ReceieveChat(int chatType, string userNickName, string message)
	{
		setTextChat(chatType,userNickName,message);
	}

	// public API
	public void Reset()
	{
		reset();
	}
	
	// 채팅창 초기화
	void loadChtUI()
	{
		GameObject chatUI = AssetLoad.CreateUIPrefabLoad("UIChatting");

		if (null != chatUI)
		{
			// The window is reparented under the UI controller and its local transform is reset,
			// so it sits at the controller's origin at unit scale.
			chatUI.transform.parent = UIController.Instance.transform;
			chatUI.transform.localPosition = Vector3.zero;
			chatUI.transform.localScale = Vector3.one;
			chatUI.transform.localRotation = Quaternion.identity;

			uiChat = chatUI.GetComponent<UIChat>();
			// The window is initialized with the depth of its own UIPanel and then registered with
			// the controller as a UI of the current scene.
			uiChat.Initialize(uiChat.GetComponent<UIPanel>().depth);
			UIController.Instance.AddCurrentSceneUIPrefabs(uiChat);
		}
	}
	
	// 길드전
	public void Chat_GuildWar(string killGuild, string killNick, string deathGuild, string deathNick)
	{
		// Kills that involve neither the killer's nor the victim's guild matching the player's
		// guild produce no line at all.
		if (killGuild != S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName 
			&& deathGuild != S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName) {
			return;
		}
		
		string guildName = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName;
		string returnMessage = string.Empty;
		// For example, if the player's guild is the killer's guild, the gain message names the
		// killer first; if it is the victim's guild, the loss message names the victim first.
		if (guildName != string.Empty && guildName == killGuild)
		{
			returnMessage = string.Format("[{0}]{1}님이 <{2}>{3}님을 처치해  [FFC274]기여도 1점이 증가합니다.[-]", UtilitySetting.CHAT_GUILD_CLOLOR, killNick, deathGuild, deathNick);
		} 
		else if (guildName != string.Empty && guildName == deathGuild)
		{
			returnMessage = string.Format("[{0}]{1}님이 <{2}>{3}님에게 처치당해 [f60000]기여도 1점이 감소합니다.[-]", UtilitySetting.CHAT_GUILD_CLOLOR, deathNick, killGuild, killNick);
		}
		
		// The guild flag only controls the copy to the "all" list; the guild list always gets the
		// line.
		if (IsCheckGuild) {
			SmallChatTextList[UtilitySetting.CHAT_TEXTLIST_ALL_INDEX].Add(returnMessage);//전체
			if (null != uiChat)
				uiChat.AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,returnMessage);
		}
		
		SmallChatTextList[UtilitySetting.CHAT_TEXTLIST_GUILD_INDEX].Add(returnMessage);//길드
		if (null != uiChat)
			uiChat.AddTextList(UtilitySetting.CHAT_TEXTLIST_GUILD_INDEX,returnMessage);
	}
	
	void setTextChat(int chatType,string userNickName,string userChat)
	{
		// Types 0 and 6 go to the "all" list regardless of any flag. Types not listed here, such
		// as 7, 8 or anything above 11, are dropped without output.
		switch(chatType)
		{
			case 0://시스템
				AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,UtilitySetting.CHAT_SYSTEN_CLOLOR,userNickName,userChat);
				break;
			case 1://일반
				if (IsCheckNormal) {
					AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,UtilitySetting.CHAT_NORMAL_CLOLOR,userNickName,userChat);
				}
				AddTextList(UtilitySetting.CHAT_TEXTLIST_NORMAL_INDEX,UtilitySetting.CHAT_NORMAL_CLOLOR,userNickName,userChat);
				break;
			// Type 2 is handled exactly like type 1: it uses the normal flag, the normal color and
			// the normal list.
			case 2: //쪽지
				if (IsCheckNormal) {
					AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,UtilitySetting.CHAT_NORMAL_CLOLOR,userNickName,userChat);
				}
				AddTextList(UtilitySetting.CHAT_TEXTLIST_NORMAL_INDEX,UtilitySetting.CHAT_NORMAL_CLOLOR,userNickName,userChat);
				break;
			case 3://귓속말
				// The local time is appended before either list is written, so both lists show the
				// same stamp; for example, at 9:05 the text ends in " [09:05]".
				userChat += string.Format(" [{0:D2}:{1:D2}]",DateTime.Now.Hour, DateTime.Now.Minute);
				if (IsCheckWhisper) {
					AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,UtilitySetting.CHAT_WISPER_CLOLOR,userNickName,userChat);
				}
				AddTextList(UtilitySetting.CHAT_TEXTLIST_WISPER_INDEX,UtilitySetting.CHAT_WISPER_CLOLOR,userNickName,userChat);
				break;
			case 4://파티
				if (IsCheckParty) {
					AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,UtilitySetting.CHAT_PARTY_CLOLOR,userNickName,userChat);
				}
				AddTextList(UtilitySetting.CHAT_TEXTLIST_PARTY_INDEX,UtilitySetting.CHAT_PARTY_CLOLOR,userNickName,userChat);
				break;
			case 5://길드
				if (IsCheckGuild) {
					AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,UtilitySetting.CHAT_GUILD_CLOLOR,userNickName,userChat);
				}
				AddTextList(UtilitySetting.CHAT_TEXTLIST_GUILD_INDEX,UtilitySetting.CHAT_GUILD_CLOLOR,userNickName,userChat);
				break;
			case 6://알림
				AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,UtilitySetting.CHAT_ALARM_CLOLOR,userNickName,userChat);
				break;
			
			// The incoming text is ignored here, and a fixed refusal notice is shown instead.
			case 9://수신 상태
				if (IsCheckWhisper) {
					AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,UtilitySetting.CHAT_WISPER_CLOLOR,userNickName,"귓속말 수신거부 상태입니다.");
				}
				AddTextList(UtilitySetting.CHAT_TEXTLIST_WISPER_INDEX,UtilitySetting.CHAT_WISPER_CLOLOR,userNickName,"귓속말 수신거부 상태입니다.");
				break;
			case 10://거래
				if (IsCheckTrade) {
					AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,UtilitySetting.CHAT_TRADE_CLOLOR,userNickName,userChat);
				}
				AddTextList(UtilitySetting.CHAT_TEXTLIST_TRADE_INDEX,UtilitySetting.CHAT_TRADE_CLOLOR,userNickName,userChat);
				break;
			case 11://종족
				if (IsCheckTribe) {
					AddTextList(UtilitySetting.CHAT_TEXTLIST_ALL_INDEX,UtilitySetting.CHAT_TRIBE_CLOLOR,userNickName,userChat);
				}
				AddTextList(UtilitySetting.CHAT_TEXTLIST_TRIBE_INDEX,UtilitySetting.CHAT_TRIBE_CLOLOR,userNickName,userChat);
				break;
		}
	}

	private void reset()
	{
	}
	
	/// <summary>
	/// Builds a line of the form "[color][url=nick]nick[/url]&gt;  text[-]". For example, color
	/// FFFFFF, nick abc and text hi give "[FFFFFF][url=abc]abc[/url]&gt;  hi[-]", where [-] closes
	/// the color tag.
	/// </summary>
	public void AddTextList(int textIndex,string color,string nickName, string text)
	{
		smallStringBuilder.Length = 0;
		smallStringBuilder.Append("[");
		smallStringBuilder.Append(color);
		smallStringBuilder.Append("]");
		smallStringBuilder.Append(string.Format("[url={0}]", nickName));
		smallStringBuilder.Append(nickName);
		smallStringBuilder.Append("[/url]");
		smallStringBuilder.Append(">  ");
		smallStringBuilder.Append(text);
		smallStringBuilder.Append("[-]");
	
		// The same built string goes to the small list and to the window's list at the same index.
		SmallChatTextList[textIndex].Add(smallStringBuilder.ToString());
			
		if (null != uiChat)
			uiChat.AddTextList(textIndex,smallStringBuilder.ToString());
	}

	/// <summary>
	/// Empties every small list and then the window's lists.
	/// </summary>
	public void InitTextList()
	{
		for (int i = 0; i < SmallChatTextList.Length; i++) {
			SmallChatTextList[i].Clear();
		}
		
		uiChat.InitTextList();
	}
	
	void OnClickChatTap(int index)
	{
		// An index past the last list is ignored; for example, with three lists, index 3 leaves
		// the current tab shown.
		if (index > SmallChatTextList.Length -1) return;
		
		// All lists are hidden first, so exactly one list is visible afterwards.
		for (int i = 0 ; i < SmallChatTextList.Length ; i++)
		{
			SmallChatTextList[i].gameObject.SetActive(false);
		}
		
		SmallChatTextList[index].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The kicked user's lines are removed from every small list and, when the window exists, from
	/// every one of its lists; the window's lists are iterated by their own length.
	/// </summary>
	void OnServer_User_Kick(string nickName)
	{
		for (int i = 0; i < SmallChatTextList.Length; i++)	
		{
			SmallChatTextList[i].RemoveChat_UserKick(nickName);
		}
		
		if (null != uiChat)
		for (int i = 0; i < uiChat.ChatTextList.Length; i++)	
		{
			uiChat.ChatTextList[i].RemoveChat_UserKick(nickName);
		}

	}
	
	
}
