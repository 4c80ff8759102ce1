/*
 * Guild screen host that shows either the guild info page or the join/create page, depending on
 * whether the avatar has a guild name. LoadPage runs on activation and on the GUILD_REQUEST_MEMBER
 * and GUILD_EXPEL_FROM_GUILD broadcasts. The first time a page is needed, it is created from a
 * prefab under this transform, and the other page is destroyed. GUILD_TOUCH_BLOCK toggles a
 * blocking overlay.
 */
using UnityEngine;

public class UIGuild_New : UIObj
{
    /// <summary>
    /// Creating one of these pages destroys the other, so at most one of them exists after a load.
    /// </summary>
    UIGuildJoinCreate JoinCreate;
    UIGuildTotalInfo GuildInfo;
    public GameObject Obj_Block;
    #region Function
    //--------------------Function---------------------//
    void OnEnable()
    {
        BroadCastMessenger<bool>.AddListener(BroadCastEventType.GUILD_TOUCH_BLOCK, BlockGuild);
        BroadCastMessenger.AddListener(BroadCastEventType.GUILD_REQUEST_MEMBER, LoadPage);
        BroadCastMessenger.AddListener(BroadCastEventType.GUILD_EXPEL_FROM_GUILD, Expel_Guild);
    }
    void OnDisable()
    {
        BroadCastMessenger<bool>.RemoveListener(BroadCastEventType.GUILD_TOUCH_BLOCK, BlockGuild);
        BroadCastMessenger.RemoveListener(BroadCastEventType.GUILD_REQUEST_MEMBER, LoadPage);
        BroadCastMessenger.RemoveListener(BroadCastEventType.GUILD_EXPEL_FROM_GUILD, Expel_Guild);
    }
    public void Init()
    {
        // The overlay starts hidden; BlockGuild shows it while a GUILD_TOUCH_BLOCK broadcast with
        // true is in effect.
        Obj_Block.gameObject.SetActive(false);
    }
    //----------------Business Logic--------------------//
    public override void ActivateUI()
    {
        setactivate(true);
        LoadPage();
    }
    public override void DeActivateUI()
    {
        base.DeActivateUI();
        setactivate(false);
    }
    void BlockGuild(bool isActive)
    {
        Obj_Block.SetActive(isActive);
    }
    void Expel_Guild()
    {
        LoadPage();
    }
    void LoadPage()
    {
        // An existing page is reactivated as it is; only a newly created page triggers destruction
        // of the other one.
        if (IsGuildJoin())
        {
            if (GuildInfo != null)
                GuildInfo.ActivateUI();
            else
            {
                GameObject tmpObj = loadObj("UIGuild_Info");
                if (tmpObj != null)
                {
                    GuildInfo = tmpObj.GetComponent<UIGuildTotalInfo>();
                    if (GuildInfo != null)
                    {
                        GuildInfo.Init(this);
                        GuildInfo.ActivateUI();
                    }
                    if (JoinCreate != null && JoinCreate.gameObject != null)
                    {
                        Destroy(JoinCreate.gameObject);
                        JoinCreate = null;
                    }
                }
            }
        }
        else
        {
            if (JoinCreate != null)
                JoinCreate.ActivateUI();
            else
            {
                GameObject tmpObj = loadObj("UIGuild_CreateJoin");
                if (tmpObj != null)
                {
                    JoinCreate = tmpObj.GetComponent<UIGuildJoinCreate>();
                    if (JoinCreate != null)
                    {
                        JoinCreate.Init(this);
                        JoinCreate.ActivateUI();
                    }
                    if (GuildInfo != null && GuildInfo.gameObject != null)
                    {
                        Destroy(GuildInfo.gameObject);
                        GuildInfo = null;
                    }
                }
            }
        }
    }
    bool IsGuildJoin()
    {
        string strGuild = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName;
        // Any non-empty guild name counts as joined; an empty string selects the join/create page.
        return strGuild != string.Empty;
    }
    #endregion
    GameObject loadObj(string objName)
    {
        // Parents to this panel and resets the local transform, so the page sits at its origin at
        // unit scale; returns null if the prefab did not load.
        GameObject obj = AssetLoad.CreateUIPrefabLoad(objName);
        if (null != obj)
        {
            obj.transform.parent = transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;
        }
        return obj;
    }
}
