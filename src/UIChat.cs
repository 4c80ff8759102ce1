/*
 * Drives the in-game chat window. Tab handlers pick which text list is shown and map the tab to a
 * network chat type. OnClickSendChatting checks and filters the typed text before handing it to
 * S02_NETWORK_OBJECT.T_CHAT. Clicking a nickname link switches the window into whisper mode
 * through SetWisper. currChattingType and currChatNetType are set by setMenuSelectBgActive and
 * read at send time. A repeat-message limiter can escalate into a timed chat ban. The ban's start
 * time, level and length are saved in PlayerPrefs under keys suffixed with the current avatar's
 * name, and SetBatChatInfo reloads them during Initialize.
 */
using System;
using UnityEngine;

public class UIChat : UIObj
{
    //미리 할당된 : 0:전체, 1:일반, 2:파티, 3:문파, 4:귓말, 5:거래, 6:부족
	public UILabel[] ChatMenu;
    /// <summary>
    /// One tab background per tab index. setMenuSelectBgActive gives the selected one the ON sprite
    /// and every other one the OFF sprite.
    /// </summary>
    public UISprite[] ChatMenuSelectBgSpr;
    public UIInput InputNickName;
    public UIInput InputChat;
    /// <summary>
    /// Indexed by the same tab number as the menus. OnClickNickName, setActiveTextList and
    /// AddTextList index into it directly, so the array order must match the tab numbers.
    /// </summary>
    public UITextList[] ChatTextList;
    public UILabel ChatTitleLabel;
    public UILabel ChatNickNameLabel;
    public UILabel ChatBtnLabel;
    public GameObject ChatOptionBtn;
    public UIChatOption ChatOptionObj;

    /// <summary>
    /// The tab index 0..6 selected last. currChatNetType is the protocol chat type derived from it,
    /// and it is the value OnClickSendChatting branches on and sends.
    /// </summary>
    private int currChattingType;
    private int currChatNetType;
    /// <summary>
    /// Last nickname that passed the byte limit in OnChangeNickName, used to roll back longer
    /// input.
    /// </summary>
    private string tempNickName;
    /// <summary>
    /// Time and text of the last message seen by the repeat check in OnClickSendChatting.
    /// sameChatCount counts repeats of that text and is not saved between sessions.
    /// </summary>
    private DateTime prevChatTime = new DateTime();
    private string prevChatMsg = string.Empty;
    private int sameChatCount;
    /// <summary>
    /// isChatBan and chatBanTime mark an active ban and when it began. chatBanForSecond is the
    /// ban's length and currBanCount its escalation level. The time, level and length are saved to
    /// PlayerPrefs per avatar name.
    /// </summary>
    private bool isChatBan;
    private DateTime chatBanTime = new DateTime();
    private int currBanCount;
    private int chatBanForSecond;

    /// <summary>
    /// Resolves which text list was clicked from the first digit 0..6 found in the clicked object's
    /// name, tested in ascending order. A name containing both 2 and 0 therefore resolves to list
    /// 0, and a name with no such digit is ignored.
    /// </summary>
    public void OnClickNickName(GameObject obj)
    {
        if(null != obj)
        {
            int textIndex = -1;
            if (obj.name.Contains("0"))
            {
                textIndex = 0;
            }
            else if (obj.name.Contains("1"))
            {
                textIndex = 1;
            }
            else if (obj.name.Contains("2"))
            {
                textIndex = 2;
            }
            else if(obj.name.Contains("3"))
            {
                textIndex = 3;
            }
            else if(obj.name.Contains("4"))
            {
                textIndex = 4;
            }
            else if (obj.name.Contains("5"))
            {
                textIndex = 5;
            }
            else if(obj.name.Contains("6"))
            {
                textIndex = 6;
            }
            if(textIndex < 0)
            {
                return;
            }
            
            // The nickname is read as the URL-tagged text under the last UICamera hit on that
            // list's label. A click on plain text yields null and does nothing.
            var nickName = ChatTextList[textIndex].textLabel.GetUrlAtPosition(UICamera.lastHit.point);
            if(null != nickName)
            {
                SetWisper(nickName);
            }
        }
    }

	/// <summary>
	/// Each tab handler runs the same sequence: select the tab (which also sets currChatNetType),
	/// show its text list, tint the input text and broadcast the tab index. Only the All tab shows
	/// the option button; the other tabs hide it and also close the option panel.
	/// </summary>
	public void OnClickAllChatting()
	{
        setMenuSelectBgActive(0);
        setActiveTextList(0);
        InputChat.activeTextColor = Color.white;
        InputChat.defaultColor = Color.white;
        ChatOptionBtn.SetActive(true);
        BroadCastMessenger<int>.Broadcast(e_BroadCastCommand.UI_INGAME_CHAT_CHANGE, 0);
    }

    public void OnClickNormalChatting()
    {
        setMenuSelectBgActive(1);
        setActiveTextList(1);
        InputChat.activeTextColor = Color.white;
        InputChat.defaultColor = Color.white;
        ChatOptionBtn.SetActive(false);
        ChatOptionObj.gameObject.SetActive(false);
        BroadCastMessenger<int>.Broadcast(e_BroadCastCommand.UI_INGAME_CHAT_CHANGE, 1);
    }

    public void OnClickPartyChatting()
    {
        setMenuSelectBgActive(2);
        setActiveTextList(2);
        InputChat.activeTextColor = new Color32(65, 226, 255, 255);
        InputChat.defaultColor = new Color32(65, 226, 255, 255);
        ChatOptionBtn.SetActive(false);
        ChatOptionObj.gameObject.SetActive(false);
        BroadCastMessenger<int>.Broadcast(e_BroadCastCommand.UI_INGAME_CHAT_CHANGE, 2);
    }

    public void OnClickGuildChatting()
    {
        setMenuSelectBgActive(3);
        setActiveTextList(3);
        InputChat.activeTextColor = new Color32(159, 255, 116, 255);
        InputChat.defaultColor = new Color32(159, 255, 116, 255);
        ChatOptionBtn.SetActive(false);
        ChatOptionObj.gameObject.SetActive(false);
        BroadCastMessenger<int>.Broadcast(e_BroadCastCommand.UI_INGAME_CHAT_CHANGE, 3);
    }

    public void OnClickWisperChatting()
    {
        setMenuSelectBgActive(4);
        setActiveTextList(4);
        InputChat.activeTextColor = new Color32(255, 84, 148, 255);
        InputChat.defaultColor = new Color32(255, 84, 148, 255);
        ChatOptionBtn.SetActive(false);
        ChatOptionObj.gameObject.SetActive(false);
        BroadCastMessenger<int>.Broadcast(e_BroadCastCommand.UI_INGAME_CHAT_CHANGE, 4);
    }

    public void OnClickTradeChatting()
    {
        setMenuSelectBgActive(5);
        setActiveTextList(5);
        InputChat.activeTextColor = new Color32(255, 173, 49, 255);
        InputChat.defaultColor = new Color32(255, 173, 49, 255);
        ChatOptionBtn.SetActive(false);
        ChatOptionObj.gameObject.SetActive(false);
        BroadCastMessenger<int>.Broadcast(e_BroadCastCommand.UI_INGAME_CHAT_CHANGE, 5);
    }

    public void OnClickTribeChatting()
    {
        setMenuSelectBgActive(6);
        setActiveTextList(6);
        InputChat.activeTextColor = new Color32(208, 101, 255, 255);
        InputChat.defaultColor = new Color32(208, 101, 255, 255);
        ChatOptionBtn.SetActive(false);
        ChatOptionObj.gameObject.SetActive(false);
        BroadCastMessenger<int>.Broadcast(e_BroadCastCommand.UI_INGAME_CHAT_CHANGE, 6);
    }

    /// <summary>
    /// Type 3 needs a target nickname, type 4 needs a party name on the current avatar and type 5
    /// needs a guild name. If a check fails, a red message is shown and the typed text is kept.
    /// </summary>
    public void OnClickSendChatting()
    {
        if(null == InputChat)
        {
            return;
        }
        if(string.IsNullOrEmpty(InputChat.value))
        {
            return;
        }

        if(currChatNetType == 3)//귓말.
        {
            if(string.IsNullOrEmpty(InputNickName.value))
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 대상이 존재 하지 않습니다. ", Color.red);
                return;
            }
        }
        else if(currChatNetType == 4)//동행
        {
            if(string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName))
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 동행에 가입 되지 않았습니다.", Color.red);
                return;
            }
        }
        else if(currChatNetType == 5)//문파
        {
            if (string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName))
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 문파에 가입 되지 않았습니다.", Color.red);
                return;
            }
        }

        //비속어 치환
        string sendMsg = S03_DATA_OBJECT.Instance.SwapBadLANGUAGE(InputChat.value);

        // A whisper addressed to the player's own name is dropped silently. Otherwise the whisper
        // is also broadcast locally under the sender's name, and the network send at the end of
        // the method still follows.
        if (currChatNetType == 3)
        {
            //보낸이가 본인이면
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName == InputNickName.value)
            {
                return;
            }
            BroadCastMessenger<int, string, string>.Broadcast(e_BroadCastCommand.UI_INGAME_WISHPER_CHAT,
                currChatNetType, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName, sendMsg);
        }
        //채팅금지가 풀린시간을 구한다
        if (currChatNetType == 1 || currChatNetType == 2)
        {
            // Only types 1 and 2 pass through the ban and repeat limits. An active ban is lifted
            // once more than chatBanForSecond seconds have passed since chatBanTime. Lifting it
            // also clears prevChatMsg, so the first message afterwards is never counted as a
            // repeat.
            if (isChatBan)
            {
                var totalSecond = (DateTime.Now - chatBanTime).TotalSeconds;
                if (totalSecond > chatBanForSecond)
                {
                    isChatBan = false;
                    prevChatMsg = string.Empty;
                }
                else
                {
                    string refString = string.Empty;
                    // Remaining time is shown as minutes and seconds when 60 or more seconds
                    // remain, otherwise as seconds only. For example, a 120-second ban checked 30
                    // seconds in leaves 90 seconds: (int)(90/60) = 1 minute and 90 % 60 = 30
                    // seconds.
                    if (chatBanForSecond - (DateTime.Now - chatBanTime).TotalSeconds >= 60)
                    {
                        refString = string.Format("{0}분 {1}초", 
                            (int)((chatBanForSecond - (DateTime.Now - chatBanTime).TotalSeconds) / 60d), 
                            (int)((chatBanForSecond - (DateTime.Now - chatBanTime).TotalSeconds) % 60d));
                    }
                    else
                    {
                        refString = string.Format("{0}초", 
                            (int)(chatBanForSecond - (DateTime.Now - chatBanTime).TotalSeconds));
                    }

                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("[FF0000FF][채팅 금지][-] 남은 시간 : {0}", refString));
                    return;
                }
            }

            //글자가 이전보다 작을 수가 있고 다르랄수가 있으니까 먼저 단어 길이 검사후 그다음 단어 비교하자.
            if (sendMsg.Length == prevChatMsg.Length && sendMsg.Equals(prevChatMsg))
            {
                // An identical message sent within 10 seconds of prevChatTime is rejected and the
                // input cleared. sameChatCount and prevChatTime stay unchanged in this case.
                if ((DateTime.Now - prevChatTime).TotalSeconds <= 10)
                {
                    if (null != InputChat)
                    {
                        InputChat.value = string.Empty;
                    }
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("같은 내용은 반복적으로 보낼 수 없습니다.");
                    return;
                }

                // A repeat sent more than 10 seconds later is counted but still not sent, and
                // prevChatTime is reset. Each further repeat therefore needs another 10-second gap
                // to count, and the third counted repeat starts a ban.
                sameChatCount++;
                if (sameChatCount >= 3)
                {
                    isChatBan = true;
                    chatBanTime = DateTime.Now;
                    // The start time is stored with DateTime.ToString and read back in
                    // SetBatChatInfo with DateTime.Parse; both use the current culture.
                    PlayerPrefs.SetString(
                        string.Format("{0}_{1}", "CHAT_BAN_TIME", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName), DateTime.Now.ToString());

                    // The ban length doubles with each level: 30 * 2^currBanCount gives 30, 60 and
                    // 120 seconds for levels 0, 1 and 2. The level is raised and saved before the
                    // cap check below.
                    chatBanForSecond = 30 * (int)Mathf.Pow(2, currBanCount);

                    currBanCount++;
                    PlayerPrefs.SetInt(
                        string.Format("{0}_{1}", "CHAT_BAN_COUNT", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName), currBanCount);

                    // At level 7 the length reaches 3840 seconds, so it is capped at one hour. The
                    // saved level returns to 0, which restarts the doubling at 30 seconds for the
                    // next ban.
                    if(chatBanForSecond >= 60 * 60)
                    {
                        chatBanForSecond = 60 * 60;
                        currBanCount = 0;
                        PlayerPrefs.SetInt(
                            string.Format("{0}_{1}", "CHAT_BAN_COUNT", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName), currBanCount);
                    }
                    PlayerPrefs.SetInt(
                        string.Format("{0}_{1}", "CHAT_BAN_FOR_SECOND", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName), chatBanForSecond);

                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("[FF0000FF]연속적으로 같은 내용을 {0}회 입력하여 채팅 금지가 되었습니다.[-]", sameChatCount));
                    // Counting restarts after a ban. prevChatMsg keeps the repeated text until the
                    // ban is lifted.
                    sameChatCount = 0;
                    prevChatTime = DateTime.Now;
                    if (null != InputChat)
                    {
                        InputChat.value = string.Empty;
                    }
                    return;
                }

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(string.Format("연속적으로 같은 내용을 {0}회 입력하였습니다. [FF0000FF]3회 시 채팅금지[-]", sameChatCount));
                prevChatTime = DateTime.Now;
                if (null != InputChat)
                {
                    InputChat.value = string.Empty;
                }
                return;
            }

            // A different message resets the repeat count and becomes the new reference text and
            // time.
            sameChatCount = 0;
            prevChatTime = DateTime.Now;
            prevChatMsg = sendMsg;
        }

        // The input is cleared only when T_CHAT returns true, so a failed send leaves the text in
        // place for another attempt.
        var res = S02_NETWORK_OBJECT.Instance.T_CHAT(currChatNetType, sendMsg, InputNickName.value);
        if (null != InputChat && res == true)
            InputChat.value = string.Empty;
    }

    /// <summary> 채팅창 내에서 닉네임 클릭시 귓말 모드로 전환 /// </summary>
    public void SetWisper(string userNickName)
    {
        // The player's own name is ignored. The whisper tab handler sets currChatNetType from
        // E_CHAT_TYPE.WISPER_SEND; the line after it then sets the type to 3, the value
        // OnClickSendChatting checks for whispers.
        if(userNickName == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName)
        {
            return;
        }
        if (null != InputNickName)
        {
            InputNickName.value = userNickName;
        }
        OnClickWisperChatting();
        currChatNetType = 3;//귓말
        Setactivate(true);
    }

    public void OnClickBtnExit()
    {
        ChatOptionObj.gameObject.SetActive(false);
        DeActivateUI();
    }

    public void OnClickBtnOption()
    {

        // Opening the panel makes UIChatOption reread its checkmarks in OnEnable.
        if (ChatOptionObj.gameObject.activeSelf == true)
        {
            ChatOptionObj.gameObject.SetActive(false);
        }
        else
        {
            ChatOptionObj.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Order matters. reset sets currChatNetType to E_CHAT_TYPE.NICKNAME, but its own call to
    /// setMenuSelectBgActive for the All tab replaces that with 2. OnClickAllChatting then applies
    /// the All tab's visuals. SetBatChatInfo restores any saved ban before the base class
    /// initializes.
    /// </summary>
    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);
        reset();
        OnClickAllChatting();

        InputNickName.activeTextColor = new Color32(255, 84, 148, 255);
        InputNickName.defaultColor = new Color32(255, 84, 148, 255);

        SetBatChatInfo();

        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        setactivate(true);
        base.ActivateUI();
    }

    public override void DeActivateUI()
    {
        setactivate(false);
        base.DeActivateUI();
    }

    public void InitTextList()
    {
        for (int i = 0; i < ChatTextList.Length; i++)
        {
            ChatTextList[i].Clear();
        }
    }

    public void AddTextList(int textIndex, string msg)
    {
        ChatTextList[textIndex].Add(msg);
    }

    public void OnChangeNickName()
    {
        // The limit is counted in UTF-8 bytes, not characters, and a name is kept only while it is
        // under 20 bytes. Six 3-byte Hangul syllables (18 bytes) pass, while seven (21 bytes) roll
        // back to the last accepted name.
        if (System.Text.Encoding.UTF8.GetByteCount(InputNickName.value) < 20)
        {
            tempNickName = InputNickName.value;
        }
        else
        {
            InputNickName.value = tempNickName;
        }
    }

    public void OnOpenFromTrade(string nickName)
    {
        SetWisper(nickName);
    }

    /// <summary> 현재 채팅 타입에 따른 ui라벨 정보 변경 </summary>
    private void setMenuUILabel(int index)
    {
        // Sets the title from message 262 of S03_DATA_OBJECT in white when the label is assigned.
        if (null != ChatTitleLabel)
        {
            UtilitySetting.SET_LABEL(ChatTitleLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(262), Color.white);
        }
    }

    /// <summary> 현재 채팅 타입에 따른 메뉴 선택 상태 변화 </summary>
    private void setMenuSelectBgActive(int index)
    {
        // Without the sprite array nothing changes, including currChatNetType. The All and Normal
        // tabs both send as type 2, and the other tabs map to their E_CHAT_TYPE value. An index
        // that matches no case keeps the previous network type.
        if (null == ChatMenuSelectBgSpr)
        {
            return;
        }
        currChattingType = index;
        //현재 채팅 네트워크 타입 . currChatNetType 
        //: 1:일반, 2:개방국 모두에게, 3:귓말, 4:동행 가입자 모두에게, 5:문하생 모두에게, 10:거래, 11:부족
        switch (currChattingType)
        {
            case (int)E_CHATTING_TYPE.ALL:
                currChatNetType = 2;//개방국 모두에게
                break;
            case (int)E_CHATTING_TYPE.NORMAL:
                currChatNetType = 2;//개방국 모두에게
                break;
            case (int)E_CHATTING_TYPE.PARTY:
                currChatNetType = (int)E_CHAT_TYPE.PARTY;
                break;
            case (int)E_CHATTING_TYPE.GUILD:
                currChatNetType = (int)E_CHAT_TYPE.GUILD;
                break;
            case (int)E_CHATTING_TYPE.WHISPER:
                currChatNetType = (int)E_CHAT_TYPE.WISPER_SEND;//귓말 전송
                break;
            case (int)E_CHATTING_TYPE.TRADE:
                currChatNetType = (int)E_CHAT_TYPE.TRADE;
                break;
            case (int)E_CHATTING_TYPE.TRIBE:
                currChatNetType = (int)E_CHAT_TYPE.TRIBE;
                break;
        }

        for (int i = 0; i < ChatMenuSelectBgSpr.Length; i++)
        {
            if (i == index)
            {
				//선택됨
				ChatMenuSelectBgSpr[i].spriteName = "UI_BTN_CHAT_TAP_ON";
            }
            else
            {
				//선택 X
				ChatMenuSelectBgSpr[i].spriteName = "UI_BTN_CHAT_TAP_OFF";
            }
        }
    }

    // 전채 채팅 : 0 일반 : 1, 파티 : 2 문파 : 3 귓말 : 4 거래 : 5 부족 : 6
    private void setActiveTextList(int index)
    {
        // An index past the end leaves the current list visible. Otherwise every list is hidden
        // and only the requested one is shown.
        if (index > ChatTextList.Length - 1)
        {
            return;
        }
        for (int i = 0; i < ChatTextList.Length; i++)
        {
            ChatTextList[i].gameObject.SetActive(false);
        }
        ChatTextList[index].gameObject.SetActive(true);
    }

    private void reset()
    {
        //현재 채팅 타입 ( 전체 )
        currChattingType = (int)E_CHATTING_TYPE.ALL;
        //현재 채팅 네트워크 타입 ( 1:일반, 2:개방국 모두에게, 3:귓말, 4:동행 가입자 모두에게, 5:문하생 모두에게, 10:거래, 11:부족 전송)
        currChatNetType = (int)E_CHAT_TYPE.NICKNAME;

        setMenuSelectBgActive(currChattingType);
        setMenuUILabel(currChattingType);
        setactivate(false);
    }

    private void SetBatChatInfo()
    {
        // Each value is read only if it was saved. With no saved time, chatBanTime stays at
        // DateTime's default of year 1, so the elapsed time far exceeds any ban length and no ban
        // is active. A saved ban stays active while the elapsed seconds do not exceed
        // chatBanForSecond.
        var banTimeKey = string.Format("{0}_{1}", 
            "CHAT_BAN_TIME", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName);
        if(PlayerPrefs.GetString(banTimeKey, string.Empty) != string.Empty)
        {
            chatBanTime = DateTime.Parse(PlayerPrefs.GetString(banTimeKey));
        }

        var banCountKey = string.Format("{0}_{1}",
            "CHAT_BAN_COUNT", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName);
        if (PlayerPrefs.GetInt(banCountKey, 0) > 0)
        {
            currBanCount =  PlayerPrefs.GetInt(banCountKey, 0);
        }

        var banSecondKey = string.Format("{0}_{1}",
            "CHAT_BAN_FOR_SECOND", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName);
        if (PlayerPrefs.GetInt(banSecondKey, 0) > 0)
        {
            chatBanForSecond = PlayerPrefs.GetInt(banSecondKey, 0);
        }

        if ((DateTime.Now - chatBanTime).TotalSeconds > chatBanForSecond)
        {
            isChatBan = false;
            return;
        }
        isChatBan = true;
    }
}
