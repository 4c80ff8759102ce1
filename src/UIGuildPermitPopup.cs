/*
 * Runs the guild join-request popup. Init passes the setup call to its scroll view, and ActivateUI
 * shows the popup and resets the list. While the popup is enabled, each
 * REFRESH_USER_GUILDPERMITCHECK message resets the list again and broadcasts a guild contribution
 * refresh.
 */
using UnityEngine;

public class UIGuildPermitPopup : MonoBehaviour
{
    UIGuildInfoTab ownerTab;
    public UIGuildPermitPlayerScrollView ScrollView;

    private void OnEnable()
    {
        BroadCastMessenger.AddListener((int)eMESSAGE.REFRESH_USER_GUILDPERMITCHECK, Server_PermitAnswer);
    }

    private void OnDisable()
    {
        BroadCastMessenger.RemoveListener((int)eMESSAGE.REFRESH_USER_GUILDPERMITCHECK, Server_PermitAnswer);
    }

    public void Init(UIGuildInfoTab owner)
    {
        ownerTab = owner;
        ScrollView.Init();
    }

    public void ActivateUI()
    {
        gameObject.SetActive(true);
        ScrollView.Reset();
    }

    #region Button Event Handler
    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }
    #endregion

    private void Server_PermitAnswer()
    {
        ScrollView.Reset();
        BroadCastMessenger.Broadcast((int)eMESSAGE.REFRESH_USERINFO_GUILD_RP);
    }
}
