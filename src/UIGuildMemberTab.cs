/*
 * Shows the guild member list tab. Activating it first redraws the scroll view from the cached
 * guild info and then asks the server for a fresh member list. While the tab is enabled, each
 * GUILD_EXPEL message redraws the list from the cached info again.
 */
using UnityEngine;

public class UIGuildMemberTab : MonoBehaviour
{
    public UIGuildMemberScrollview Scrollview;

    private void OnEnable()
    {
        BroadCastMessenger.AddListener((int)ServerMsg.GUILD_EXPEL, Server_Expel);
    }

    private void OnDisable()
    {
        BroadCastMessenger.RemoveListener((int)ServerMsg.GUILD_EXPEL, Server_Expel);
    }

    public void Init()
    {
        Scrollview.Init();
    }

    public void ActivateUI()
    {
        gameObject.SetActive(true);
        Scrollview.Reset(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO);
        if (!S02_NETWORK_OBJECT.Instance.T_GUILD_MEMBER())
        {
            Debug.Log("UIGuildMemberTab:: ActivateUI() > T_GUILD_MEMBER() 패킷 전송실패");
            return;
        }
    }

    public void Server_Expel()
    {
        Scrollview.Reset(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO);
    }
}
