/*
 * Keeps a rolling list of chat lines, capped at maxChatItemIndex (100), and serves it to a
 * UIListView through OnUpdateItem and OnGetItemCount. ReceiveChat appends a line, drops the oldest
 * once the count goes over the cap, caches the count and focuses the list on the newest row.
 * Outgoing messages go through AddListViewItem, which sends them via S02_NETWORK_OBJECT.
 * Initialize must run first, since ReceiveChat does nothing while chatList is null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using netty;

public class CHATDATA
{
	public int Index { get; set; }
}

/// <summary>
/// The setters are private, so the type, nick and message of a line are fixed by the constructor.
/// </summary>
public class chat
{
	public chat(int type, string nick, string message)
	{
		Type = type;
		Nick = nick;
		Message = message;
	}

	public int Type { get; private set; }
	public string Nick { get; private set; }
	public string Message { get; private set; }
}

public class UIChatScrollView : MonoBehaviour 
{
	public UIListView ListView;

	/// <summary>
	/// Upper bound on stored lines; ReceiveChat trims the list down to this.
	/// </summary>
	private int maxChatItemIndex = 100;
	/// <summary>
	/// Row count given to the list view. ReceiveChat and ClearChatList keep it equal to
	/// chatList.Count.
	/// </summary>
	private int currChatItemMaxIndex;
	private List<chat> chatList;

	
	List<CHATDATA> m_ItemList = new List<CHATDATA>() 
	{
		new CHATDATA() { Index = 0 },
		new CHATDATA() { Index = 1 },
		new CHATDATA() { Index = 2 },
		new CHATDATA() { Index = 3 },
		new CHATDATA() { Index = 4 },
		new CHATDATA() { Index = 5 },
		new CHATDATA() { Index = 6 },
		new CHATDATA() { Index = 7 },
		new CHATDATA() { Index = 8 },
		new CHATDATA() { Index = 9 },
	};


	public void Initialize()
	{
		chatList = new List<chat>();

		ListView.OnUpdateItem = OnUpdateItem;
		ListView.OnGetItemCount = OnGetItemCount;		
		ListView.Init(0);		
	}

	public void AddListViewItem(int type, string nickName, string message)
	{
		addChatList(type, nickName, message);
	}


	public void OnUpdateItem(int index, GameObject go)
	{

		switch (ListView.E_UI_DetilType)
		{
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_SYSTEM:
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_GENERAL:
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_GUILD:
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_PARTY:
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_WHISPER:
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHAT_SHOUT:
				UIChatItem chatItem = go.GetComponent<UIChatItem>();
				if (null != chatItem)
				{
					if (index < chatList.Count)
					{
						chatItem.SetChatData(index, chatList[index].Nick, chatList[index].Message, chatList[index].Type, false);
					}
				}
				break;
		}
	}

	public int OnGetItemCount()
	{
		return currChatItemMaxIndex;
	}

	public List<chat> GetChatList()
	{
		return chatList;
	}

	public chat GetChatData(int idx)
	{
		if(idx < 0)
		{
			return null;
		}
		if(null != chatList)
		{
			return chatList[idx];
		}
		return null;
	}

	public void ClearChatList()
	{
		if(null != chatList)
		{
			chatList.Clear();
		}
		currChatItemMaxIndex = 0;

		if(ListView != null)
		{
			ListView.Reset();
		}
	}

	public void ReceiveChat(int chatType,string userNickName, string message)
	{
		if (null == chatList)
			return;

		chat temp_struct_chat = new chat(chatType, userNickName, message);
		chatList.Add(temp_struct_chat);

		// Adding the 101st line pushes the count to 101, so index 0 is removed and 100 lines
		// remain.
		if(chatList.Count > maxChatItemIndex)
		{
			chatList.RemoveAt(0);
		}

		currChatItemMaxIndex = chatList.Count;

		if (ListView != null)
		{
			// Focus goes to the last row, which holds the newest line.
			int focusIndex = -1;
			if(chatList.Count > maxChatItemIndex)
			{
				focusIndex = chatList.Count -1;
			}
			else
			{
				focusIndex = chatList.Count - 1;
			}
			
			ListView.SetFocus(focusIndex);
			ListView.Refresh(0);
		}
		
	}



	public void ResetFresh()
	{
		if (ListView != null)
		{
			ListView.Refresh(0);
		}
	}


	/// <summary>
	/// A whisper is added to the local list before it is sent; other chat types are only passed to
	/// T_CHAT here.
	/// </summary>
	private void addChatList(int chatType, string chatNick, string chatMessage)
	{
		if(chatType == (int)CHAT_TAB.Whisper)
		{
			this.ReceiveChat(chatType,chatNick, chatMessage);
		}

		bool temp_is_trans_chat = S02_NETWORK_OBJECT.Instance.T_CHAT(chatType, chatMessage, chatNick);
	}

}
