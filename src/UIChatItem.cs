/*
 * Displays one chat line, a bracketed nickname and a message tinted by chat type, and routes
 * clicks on it to UIInGame's chat controller. SetChatData fills the line, and Reset blanks it with
 * index and type set to -1. For whispers shown in the small chat, the sender's nickname is kept so
 * a click answers that player directly. Every other click opens the detailed chat.
 */
using UnityEngine;

public class UIChatItem : MonoBehaviour
{
    public UILabel UserChatNickNameLabel;
    public UILabel UserChatContentLabel;

    public BoxCollider UserNickNameCollider;
    public int CurrItemIndex { get; set; }

    //보유 채팅 타입 ( 0 : 전체, 1 : 일반, 2: 파티, 3 : 문하생, 4 : 귓말, 5 : 거래, 6 : 부족)
    public int currChatType { get; private set; }

    UnityEngine.Color chatColor;

    bool isCurrSmallChatITem;

    private string responNick;

    public void SetChatData(int itemIndex, string userNickName, string userChat, int chatType, bool isSmallChat = false)
    {
        CurrItemIndex = itemIndex;
        currChatType = chatType;
        isCurrSmallChatITem = isSmallChat;
        // responNick is overwritten only for WISPER_SEND lines, so lines of other types keep
        // whatever a previous whisper stored.
        if (chatType == (int)E_CHAT_TYPE.WISPER_SEND)
        {
            responNick = userNickName;
        }

        setUserNickName(userNickName, chatType);
        setUserChat(userChat,  chatType);
    }

    public void OnClickSelectChat()
    {
        // 귓말이면서 작은 창일 경우 채팅 개인 선택 창이 생기는 것을 방지한다.
        if (currChatType == (int)E_CHAT_TYPE.WISPER_SEND && isCurrSmallChatITem)
        {
            if (null != UIInGame.Instance)
            {
                UIInGame.Instance.UIIngameChat.OnChatWisper(responNick);
            }
        }
        else
        {
           if(null != UIInGame.Instance)
            {
                UIInGame.Instance.UIIngameChat.OnClickChatDetaile();
            }
        }
    }

    public void Reset()
    {
        CurrItemIndex = -1;
        currChatType = -1;
        // With type -1 no color case matches, so both labels are cleared using the all-zero color.
        setUserNickName(string.Empty, currChatType);
        setUserChat(string.Empty, currChatType);
    }

    private void setUserNickName(string userNickName, int chatType)
    {
        chatColor = getCurrChatTypeColor(chatType);
        if(null != UserChatNickNameLabel)
        {
            if(string.IsNullOrEmpty(userNickName))
            {
                UtilitySetting.SET_LABEL(UserChatNickNameLabel, string.Empty, chatColor);
            }
            else
            {
                // Nicknames get a leading space and brackets; for example, abc is shown as "
                // [abc]".
                UtilitySetting.SET_LABEL(UserChatNickNameLabel, " [" + userNickName + "]", chatColor);
            }
        }
    }

    private void setUserChat(string userChat, int chatType)
    {
        chatColor = getCurrChatTypeColor(chatType);
        if (null != UserChatContentLabel)
        {
            if (string.IsNullOrEmpty(userChat))
            {
                UtilitySetting.SET_LABEL(UserChatContentLabel, string.Empty, chatColor);
            }
            else
            {
                UtilitySetting.SET_LABEL(UserChatContentLabel, userChat, chatColor);
            }
        }
    }

    ////보유 채팅 타입 ( 0 : 전체, 1 : 일반, 2: 파티, 3 : 문하생, 4 : 귓말, 5 : 거래, 6 : 부족)
    private UnityEngine.Color getCurrChatTypeColor(int chatType)
    {
        // Types that match no case, such as -1 after Reset, return this default with every
        // component zero, which is fully transparent black.
        UnityEngine.Color newColor = new UnityEngine.Color();

        switch (chatType)
        {
            case (int)E_CHATTING_TYPE.ALL: //0
                newColor = Color.yellow;
                break;
            case (int)E_CHATTING_TYPE.NORMAL://1
                newColor = Color.white;
                break;
            case (int)E_CHATTING_TYPE.PARTY://2
                newColor = Color.white;                
                break;
            case (int)E_CHATTING_TYPE.GUILD://3
                newColor = new Color(255/255.0f, 84/255.0f, 148/255.0f, 255/255.0f);
                break;
            case (int)E_CHATTING_TYPE.WHISPER://4
                newColor = new Color(65/255.0f, 226 / 255.0f, 116/255.0f, 255 / 255.0f);
                break;
            case (int)E_CHATTING_TYPE.TRADE://5 
                newColor = new Color(159/255.0f, 255/255.0f, 116/255.0f, 255/255.0f);              
                break;
            case (int)E_CHATTING_TYPE.TRIBE://6
                newColor = Color.yellow;                
                break;
            case (int)E_CHATTING_TYPE.SYSTEM://7
                newColor = Color.magenta;                
                break;
        }
        return newColor;
    }

    private void setEnableUserNickNameCollider(bool isActive)
    {
        if (null != UserNickNameCollider)
        {
            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, UserNickNameCollider);
        }
    }
}
