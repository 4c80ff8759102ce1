/*
 * Shows the guild's current war opponents and fills in each opponent's details through a chain of
 * requests. OpenSubTab draws the slots from the global war-name list, counts the non-empty names
 * into dataCount and requests the name at index 0. Each Server_GuildSearchInfo reply fills the
 * matching slots, advances packetCount and requests the next index until dataCount is reached. A
 * successful search or a war-point change redraws the slots from the names.
 */
using UnityEngine;
using System;
using System.Linq;

public class UIGuildSubWarState : MonoBehaviour 
{
	public UISprite[] ArrSp_SubTab;
	public UIGuildWarStateItem[] Arr_WarStateItem;

    private int packetCount;
    private int dataCount;

	private void OnEnable()
	{
		BroadCastMessenger<int, int>.AddListener((int)eMessengerCode.Partner_100_Server_R_Search_Success, Server_R_Search_Success);
		BroadCastMessenger<G_GUILD_INFO>.AddListener((int)eMessengerCode.Trade_140_Server_R_GUILD_SEARCH_INFO, Server_GuildSearchInfo);
		BroadCastMessenger.AddListener((int)eMessengerCode.Partner_100_Server_R_ChangeWarPoint, Server_R_ChangeWarPoint);
	}

	private void OnDisable()
	{
		BroadCastMessenger<int, int>.RemoveListener((int)eMessengerCode.Partner_100_Server_R_Search_Success, Server_R_Search_Success); 
		BroadCastMessenger<G_GUILD_INFO>.RemoveListener((int)eMessengerCode.Trade_140_Server_R_GUILD_SEARCH_INFO, Server_GuildSearchInfo);
		BroadCastMessenger.RemoveListener((int)eMessengerCode.Partner_100_Server_R_ChangeWarPoint, Server_R_ChangeWarPoint);
	}

    public void OpenSubTab()
    {
        gameObject.SetActive(true);

        packetCount = 0;

        Set_WarState();

        // Requests go by index, 0 through dataCount-1, and each is sent only after the previous
        // reply arrives.
        dataCount = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Count(x => x != string.Empty);

        BroadCastMessenger<bool>.Broadcast((int)eMessengerCode.ShortLoadingBar_Show, true);
        if (!S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName[packetCount], (int)eGuildSearchType.SEARCH_WAR, 1))
        {
            BroadCastMessenger<bool>.Broadcast((int)eMessengerCode.ShortLoadingBar_Show, false);
            return;
        }        
    }

    private void Server_GuildSearchInfo(G_GUILD_INFO info)
    {
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Length; ++i)
        {
            // Matching is by guild name, so a reply fills every slot holding that name, each at
            // its own index.
            if (info.mGuildName == S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName[i])
            {
                Arr_WarStateItem[i].Set_WarStateItemGuildInfo(info, i);
            }
        }

        // The bar is hidden on each reply and shown again just before the next request in the
        // chain.
        BroadCastMessenger<bool>.Broadcast((int)eMessengerCode.ShortLoadingBar_Show, false);

        ++packetCount;
        if (dataCount > packetCount)
        {
            BroadCastMessenger<bool>.Broadcast((int)eMessengerCode.ShortLoadingBar_Show, true);
            if (!S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName[packetCount], (int)eGuildSearchType.SEARCH_WAR, 1))
            {
                BroadCastMessenger<bool>.Broadcast((int)eMessengerCode.ShortLoadingBar_Show, false);
                return;
            }
        }
        else
        {
            dataCount = 1;
        }
    }

    public void Set_WarState()
    {
        for (int i = 0; i < Arr_WarStateItem.Length; ++i)
        {            
            // mWarName is indexed by slot number, so it needs at least as many entries as
            // Arr_WarStateItem.
            Arr_WarStateItem[i].Set_WarStateItem(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName[i], i);            
        }
    }

	private void Server_R_Search_Success(int result, int count)
	{
	    if (result == (int)eS2CError.NonError)
	    {
	        Set_WarState();
	    }
	}

	private void Server_R_ChangeWarPoint()
	{
	    Set_WarState();
	}
}
