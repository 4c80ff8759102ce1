/*
 * Fills one row of a friend list and relays its clicks. SetFriendsData writes the icon, level,
 * name, zone and guild labels, hides the selection sprite and shows the kick button. It also
 * stores the row index and user name that the click handlers need, so it must run before either
 * click. Each click finds the active "UIFriend" UI of the play scene and passes the index to its
 * selection or the name to its friend removal. Nothing happens if that UI or its UIFriends
 * component is absent.
 */
using UnityEngine;

public class UIParty_Friends_Item : MonoBehaviour
{
    public UISprite USTribeIcon = null;                 // 종족 아이콘 
    public UILabel LBLevel = null;                      // 레벨
    public UILabel LBName = null;                       // 닉네임 
    public UILabel LBConectionArea = null;              // 접속중인 지역 
    public UILabel LBGuldName = null;                   // 길드 이름 
    public UISprite USPartyQuitBtn = null;              // 파티에서 강퇴하는 버튼 
    public UISprite UISelectSpr = null;                 // 선택 되어있는 스프라이트 

    /// <summary>
    /// Index sent to UIFriends.SetSelectFriendItem when the row is clicked.
    /// </summary>
    private int currIndex = 0;
    /// <summary>
    /// Key passed to UIFriends.RemoveFriend.
    /// </summary>
    public string userName = string.Empty;

    public void SetFriendsData(int index, int tribeIndex, int lv, string nickName, int zoneNumber, string guildName, int markSort, int markColor)
    {
        currIndex = index;
        userName = nickName;
        // The guild name is passed too, as it decides whether a tribe or a guild mark is drawn.
        setFriendTribeIcon(tribeIndex, guildName, markSort, markColor);
        setFriendLv(lv);
        setFriendNickName(nickName);
        setMapNameLabel(zoneNumber);
        setFriendGuildName(guildName);
        SetActiveSelectSpr(false);
        setKickOffPartyMemeberBtnActive(true);
    }

    public void SetPartyData(int tribeIndex, int lv, string nickName, string zoneName, string guildName, int type = 0)
    {
        
    }

    public void SetActiveSelectSpr(bool isActive)
    {
        if (null != UISelectSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, UISelectSpr.gameObject);
        }
    }

    public void OnClickSelectItem()
    {
        UIObj currUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIFriend");
        if (null != currUIObj)
        {
            UIFriends currUIFriends = currUIObj.CurrSceneUIObj.GetComponent<UIFriends>();

            if (null != currUIFriends)
            {
                currUIFriends.SetSelectFriendItem(currIndex);
            }
        }
    }

    public void OnClickRemoveFriend()
    {
        UIObj currUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIFriend");
        if (null != currUIObj)
        {
            UIFriends currUIFriends = currUIObj.CurrSceneUIObj.GetComponent<UIFriends>();

            if (null != currUIFriends)
            {
                currUIFriends.RemoveFriend(userName);
            }
        }
    }

    private void setKickOffPartyMemeberBtnActive(bool isActive)
    {
        if (null != USPartyQuitBtn)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, USPartyQuitBtn.gameObject);
        }
    }

    private void setFriendGuildName(string guildName)
    {
        // A null or empty guild name shows a fixed placeholder in gray instead of a name in white.
        if (string.IsNullOrEmpty(guildName))
        {
            if (null != LBGuldName)
            {
                UtilitySetting.SET_LABEL(LBGuldName, "없음", Color.gray);
            }
        }
        else
        {
            if (null != LBGuldName)
            {
                UtilitySetting.SET_LABEL(LBGuldName, guildName, Color.white);
            }
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, LBGuldName.gameObject);
    }

    private void setFriendConnectZoneName(string zoneName)
    {
        if (string.IsNullOrEmpty(zoneName))
        {
            if (null != LBConectionArea)
            {
                UtilitySetting.SET_LABEL(LBConectionArea, S03_DATA_OBJECT.Instance.GET_MESSAGE(161), Color.gray);
            }
        }
        else
        {
            if (null != LBConectionArea)
            {
                UtilitySetting.SET_LABEL(LBConectionArea, zoneName, Color.yellow);
            }
        }
    }

    private void setFriendNickName(string nickName)
    {
        if (null != LBName)
        {
            UtilitySetting.SET_LABEL(LBName, nickName, Color.white);
        }
    }

    private void setFriendLv(int lv)
    {
        if (null != LBLevel)
        {
            // Level 0 shows "-"; any other level shows the GetObjectLv text followed by the
            // GetAvatarLevelDesc text.
            UtilitySetting.SET_LABEL(LBLevel, lv == 0 ? "-" : string.Format("{0}{1}",UtilitySetting.GetObjectLv(lv),UtilitySetting.GetAvatarLevelDesc(lv)), Color.yellow);
        }
    }

    private void setFriendTribeIcon(int tribeIndex, string guildName, int markSort, int marktColor)
    {
        // Only an exactly empty guild name picks the tribe sprite in white; any other name, null
        // included, uses the guild mark chosen by markSort and tinted by markColor.
        if (guildName == string.Empty)
        {
            USTribeIcon.spriteName = UtilitySetting.Get_TribeSpriteName(tribeIndex);
            USTribeIcon.color = Color.white;
        }
        else
        {
            USTribeIcon.spriteName = UtilitySetting.Get_GuildIconSpriteName(markSort);
            USTribeIcon.color = UtilitySetting.Get_GuildColor(marktColor);
        }
    }

    private void setMapNameLabel(int zoneNumber)
    {
        string mapName = string.Empty;

        mapName = findMapName(zoneNumber);

        // An empty map name falls back to message 161 in gray; a found name is shown in yellow.
        if (string.IsNullOrEmpty(mapName))
        {
            if (null != LBConectionArea)
            {
                UtilitySetting.SET_LABEL(LBConectionArea, S03_DATA_OBJECT.Instance.GET_MESSAGE(161), Color.gray);
            }
        }
        else
        {
            if (null != LBConectionArea)
            {
                UtilitySetting.SET_LABEL(LBConectionArea, mapName, Color.yellow);
            }
        }
    }

    private string findMapName(int zoneNumber)
    {
        // Negative zone numbers yield no name, which shows the fallback message.
        if (zoneNumber < 0)
        {
            return string.Empty;
        }

        string msg = string.Empty;

        // The message id is 265 plus the zone number minus one, floored at 265: zone 4 gives 268,
        // while zones 0 and 1 both give 265.
        int tempMapnumber = zoneNumber - 1;

        if (tempMapnumber <= 0)
        {
            tempMapnumber = 0;
        }

        int mapStrMapNumber = 265;
        msg = S03_DATA_OBJECT.Instance.GET_MESSAGE(tempMapnumber + mapStrMapNumber);

        return msg;
    }
}
