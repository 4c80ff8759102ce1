/*
 * Sends the player's answers to duel, trade, friend and party prompts, and decodes incoming friend
 * and party packets from mRecvBuffer_1 into global avatar state, the PlayerActors table and the
 * in-game UI. Each answer callback sets IsPlayerOccupiedByNetwork and then sends one T_COMMUNITY
 * message, whose first two byte arguments select the packet class and the sub-protocol. Each R_
 * handler starts at PacketStructure.PACKET_HEADER_SIZE and moves a running offset through
 * fixed-width fields: 4-byte ints or floats, and 21-byte strings decoded with code page 949. Most
 * party handlers end by clearing mWaitForPacketResult, turning off the server loading sequence, or
 * both.
 */
using System;
using System.Text;
using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    // 결투 
    private void onCallbackPvpResponseOk()
    {
        // The occupied flag is raised before the reply goes out, and every answer callback in this
        // file follows this same two-step order.
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

        // The trailing 0 is the third T_COMMUNITY argument, and it is the same in every reply sent
        // from this file.
        T_COMMUNITY((byte)PACKET_CLASS.PVP_INDEX,
            (byte)PVP_SUB_PROTOCOL.PVP_ACCEPT, 0);
    }

    /// <summary>
    /// This matches the accept path but sends the deny sub-protocol, so the occupied flag is set
    /// whether the player agrees or refuses.
    /// </summary>
    private void onCallbackPvpResponseCancel()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

        T_COMMUNITY((byte)PACKET_CLASS.PVP_INDEX,
            (byte)PVP_SUB_PROTOCOL.PVP_DENY, 0);
    }

    // 교환
    private void onCallbackTradeResponseOk()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

        // Trade replies follow the duel pattern, with TRADE_INDEX as the packet class.
        T_COMMUNITY((byte)PACKET_CLASS.TRADE_INDEX,
            (byte)TRADE_SUB_PROTOCOL.TRADE_ACCEPT, 0);
    }

    private void onCallbackTradeResponseCancel()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

        T_COMMUNITY((byte)PACKET_CLASS.TRADE_INDEX,
            (byte)TRADE_SUB_PROTOCOL.TRADE_DENY, 0);
    }
    
    // 친구 요청
    private void onCallbackFriendRequestResponseOK()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

        // Friend-request answers go out under FRIEND_REQUEST_INDEX. FRIEND_REQUEST_ACCEPT is also
        // one of the values that R_FRIEND_INFO switches on when the server reports an outcome.
        T_COMMUNITY((byte)PACKET_CLASS.FRIEND_REQUEST_INDEX,
            (byte)FRIEND_REQUEST_SUB_PROTOCOL.FRIEND_REQUEST_ACCEPT, 0);
    }

    private void onCallbackFriendRequestResponseCancel()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

        T_COMMUNITY((byte)PACKET_CLASS.FRIEND_REQUEST_INDEX,
            (byte)2, 0);
    }

    // 파티 초대
    private void onCallbackPartyResponseOk()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

        // Party answers use the CS_PARTY_ACCEPT_REQUEST and CS_PARTY_REJECT_REQUEST sub-protocols
        // under PARTY_INDEX.
        T_COMMUNITY((byte)PACKET_CLASS.PARTY_INDEX,
            (byte)PARTY_SUB_PROTOCOL.CS_PARTY_ACCEPT_REQUEST, 0);
    }

    private void onCallbackPartyResponseCancel()
    {
        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

        T_COMMUNITY((byte)PACKET_CLASS.PARTY_INDEX,
            (byte)PARTY_SUB_PROTOCOL.CS_PARTY_REJECT_REQUEST, 0);
    }

    /// <summary>
    /// 친구
    /// </summary>
    private void R_FRIEND_INFO()         // 26 0 103
    {
        int _offset;
        // intTemp and stringTemp are scratch buffers reused for every field. Each read overwrites
        // exactly 4 or 21 bytes, so nothing carries over from the previous field.
        byte[] intTemp = new byte[4];
        byte[] stringTemp = new byte[21];

        // Payload layout after the header, in order: status int, friend slot int, 21-byte name,
        // zone int, two tribe ints, level int, sort int, 21-byte guild name, mark sort int, mark
        // colour int. That is nine 4-byte fields plus two 21-byte strings, 78 bytes in all.
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        int _enableFriend;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        // BitConverter reads in the host's byte order, so the server must write its ints in that
        // order for these values to come out right.
        _enableFriend = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _friendIndex;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _friendIndex = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        System.String _friendName = System.String.Empty;

        // The whole 21-byte field is decoded with code page 949 and passed through
        // GET_VALID_STRING. A name shorter than the field still uses all 21 bytes, so the offset
        // always advances by 21.
        System.Array.Copy(mRecvBuffer_1, _offset, stringTemp, 0, 21);
        _friendName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(stringTemp, 0, stringTemp.Length));
        _offset = _offset + 21;

        int _friendZoneIndex;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _friendZoneIndex = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _friendTribe_0;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _friendTribe_0 = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _friendTribe_1;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _friendTribe_1 = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _friendLv;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _friendLv = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _friendSort;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _friendSort = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        System.String _guildName = System.String.Empty;

        // The guild name uses the same fixed 21-byte field and decoding as the friend name.
        System.Array.Copy(mRecvBuffer_1, _offset, stringTemp, 0, 21);
        _guildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(stringTemp, 0, stringTemp.Length));
        _offset = _offset + 21;

        int _friendMemberImageSort;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _friendMemberImageSort = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _friendMemberImageColor;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _friendMemberImageColor = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        try
        {
            // Everything below runs only when the PLAY scene's active UIFriend object is found. If
            // it is not found, the packet is parsed but neither the friend list nor the global
            // mFriendInfo slots change.
            UIObj _uigroup = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIFriend");

            if (null != _uigroup)
            {
                // GetComponent may return null, so each UI call below is guarded. The mFriendInfo
                // writes in the switch still run without the component.
                UIFriends _UIFriends = _uigroup.CurrSceneUIObj.GetComponent<UIFriends>();

                // _enableFriend is compared against FRIEND_REQUEST_SUB_PROTOCOL values, and any
                // other value falls to default and does nothing.
                switch (_enableFriend)
                {
                    case (int)FRIEND_REQUEST_SUB_PROTOCOL.FRIEND_REQUEST_ACCEPT:
                    case (int)FRIEND_REQUEST_SUB_PROTOCOL.FRIEND_REQUEST_ACCEPT_UPDATE:
                        {
                            // The accept cases build an item holding only the name. They record
                            // that name in the current avatar's mFriendInfo at the slot the server
                            // sent, then refresh the list.
                            tempFriendItemData _friendInfo = new tempFriendItemData();

                            _friendInfo.Name = _friendName;

                            // _friendIndex comes straight from the packet. An index outside
                            // mFriendInfo throws, the catch below swallows it, and the list update
                            // after it is skipped as well.
                            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo[_friendIndex] = _friendName;

                            if (null != _UIFriends)
                            {
                                _UIFriends.UpdateFriendList(_friendInfo);
                            }

                            break;
                        }
                    case (int)FRIEND_REQUEST_SUB_PROTOCOL.FRIEND_REQUEST_CANCEL:
                    case (int)FRIEND_REQUEST_SUB_PROTOCOL.FRIEND_REQUEST_DENY:
                        {
                            // Removal is by name first, and only then is the server-given slot
                            // cleared to an empty string, the reverse of the accept order.
                            if (null != _UIFriends)
                            {
                                _UIFriends.RemoveFriendData(_friendName);
                            }

                            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo[_friendIndex] = System.String.Empty;

                            break;
                        }
                    case (int)FRIEND_REQUEST_SUB_PROTOCOL.FRIEND_REQUEST_ACCEPT_REQUEST:
                        {
                            // This case fills the full item for the list but leaves mFriendInfo
                            // untouched. ZoneNumber keeps the remainder after dividing by 100:
                            // 1207 gives 7, and -1207 gives -7 because C# % keeps the sign of the
                            // dividend.
                            tempFriendItemData _friendInfo = new tempFriendItemData();

                            _friendInfo.IsLogin = true;
                            _friendInfo.Name = _friendName;
                            _friendInfo.Lv = _friendLv;
                            _friendInfo.GuildName = _guildName;
                            _friendInfo.ZoneNumber = _friendZoneIndex % 100;
                            _friendInfo.Tribe[0] = _friendTribe_0;
                            _friendInfo.Tribe[1] = _friendTribe_1;
	                        _friendInfo.MarkSort         = _friendMemberImageSort;
                            _friendInfo.MarkColor        = _friendMemberImageColor;

                            if (null != _UIFriends)
                            {
                                _UIFriends.UpdateFriendList(_friendInfo);
                            }

                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception in the lookup, slot writes or UI calls is caught and discarded here,
            // so a bad packet ends the method quietly.
            ex.ToString();
        }
    }

    private void R_LOGIN_INFO()           // 26 0 104
    {
        int _offset;
        byte[] intTemp = new byte[4];
        byte[] stringTemp = new byte[21];

        // Layout after the header: a 21-byte name, then a zone int.
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        System.String _friendName = System.String.Empty;

        System.Array.Copy(mRecvBuffer_1, _offset, stringTemp, 0, 21);
        _friendName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(stringTemp, 0, stringTemp.Length));
        _offset = _offset + 21;

        int _zoneIndex;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _zoneIndex = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        if (null != UI_InGame)
        {
            // When the name equals the current avatar's own name, the chat list is reset and a
            // welcome line is added in the alarm colour. Any other name changes nothing here.
            if (_friendName.Equals(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName))
            {
                UI_InGame.UIIngameChat.InitTextList();

                UI_InGame.UIIngameChat.AddTextList(0,
                    UtilitySetting.CHAT_ALARM_CLOLOR,
                    "<십이지천M에 오신것을 환영합니다",
                    System.String.Empty);
            }
        }
    }

    private void R_LOGOUT_INFO()          // 26 0 105
    {
        int _offset;
        byte[] intTemp = new byte[4];
        byte[] stringTemp = new byte[21];

        // This reads the same name-then-zone layout as R_LOGIN_INFO, moving the offset past both
        // fields.
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        System.String _friendName = System.String.Empty;

        System.Array.Copy(mRecvBuffer_1, _offset, stringTemp, 0, 21);
        _friendName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(stringTemp, 0, stringTemp.Length));
        _offset = _offset + 21;

        int _zoneIndex;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _zoneIndex = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;
    }

    /// <summary>
    /// 파티
    /// </summary>
    private void R_GATHER_TIME_INFO()  // 26 1 107
    {
        int _offset;
        byte[] intTemp = new byte[4];
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        int _partyGatherTime;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _partyGatherTime = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        // The gather time is stored on the current avatar before any UI checks, so the global
        // value is updated even when UI_InGame or its menus are missing.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyGatherTime = _partyGatherTime ;

        try
        {
            if (null != UI_InGame)
            {
                if (null == UI_InGame.LeftTopMenu)
                    return;

                if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                    return;

                // A stored time of zero or less, such as 0 or -3, switches the party panel into
                // its gather-member state. A positive value such as 30 leaves the panel as it is.
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyGatherTime <= 0)
                {
                    UI_InGame.LeftTopMenu.partyMachInfo.uiExistPartyState.SetActiveGatherPartyMember() ;
                }
            }
        }
        catch (Exception)
        {
        }

        // This call sits outside the try, so an exception thrown by the UI step does not prevent
        // it.
        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
    }

    private void R_OBJECT_PARTY_INFO() // 26 1 136
    {
        int _offset;
        byte[] intTemp = new byte[4];

        // Layout after the header: object index int, unique number int and change-type int,
        // followed by party data that PACKET_TO_G_PARTY_INFO reads.
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        int _objectIndex;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _objectIndex = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _uniqueNumber;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _uniqueNumber = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _type;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _type = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        // PACKET_TO_G_PARTY_INFO continues from the current offset and returns the next one. Every
        // branch below reads mG_PARTY_INFO_FOR_PACKET after this call, so this call must come
        // before the type dispatch.
        _offset = PACKET_TO_G_PARTY_INFO(_offset);

        // _type selects one of the E_CHAR_CHANGE_TYPE branches. A value that matches none of them
        // changes nothing beyond the parse above.
        if (_type == (int)UtilitySetting.E_CHAR_CHANGE_TYPE.CHAR_JOIN_PARTY)
        {   
            int index;

            // This scans the 300 actor slots, skipping any whose mValidState is false, for the one
            // whose ObjectIndex and UniqueNumber both match. If nothing matches, index ends at
            // 300.
            for (index = 0; index < 300 ; index++)
            {
                if (false == PlayerActors[index].mValidState)
                    continue;

                if (PlayerActors[index].ObjectIndex == _objectIndex && PlayerActors[index].UniqueNumber == _uniqueNumber)
                {
                    break;
                }
            }

            // An index of 300 means no actor matched, so no names change. Because 300 is not 0,
            // the panel calls below are skipped as well.
            if (index < 300)
            {
                // Slot 0 is treated as the current avatar. A match there also copies the party and
                // unite names into the global avatar info and copies the whole party record with
                // Assign. A match in any other slot updates only that actor's names.
                if (index == 0)
                {
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName     = mG_PARTY_INFO_FOR_PACKET.mPartyName;
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mUniteName     = mG_PARTY_INFO_FOR_PACKET.mUniteName;

                    S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign(mG_PARTY_INFO_FOR_PACKET);

                    PlayerActors[index].AvatarInfo.mPartyName                            = mG_PARTY_INFO_FOR_PACKET.mPartyName;
                    PlayerActors[index].AvatarInfo.mUniteName                            = mG_PARTY_INFO_FOR_PACKET.mUniteName;
                }
                else
                {
                    PlayerActors[index].AvatarInfo.mPartyName                        = mG_PARTY_INFO_FOR_PACKET.mPartyName;
                    PlayerActors[index].AvatarInfo.mUniteName                        = mG_PARTY_INFO_FOR_PACKET.mUniteName;
                }
            }

            try
            {
                if (null != UI_InGame)
                {
                    if (null == UI_InGame.LeftTopMenu)
                        return;

                    if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                        return;

                    // Only a change to the actor in slot 0 refreshes the panel: first
                    // UpdatePartyInfo, then UpdatePartyCreate.
                    if (index == 0)
                    {
                        UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyInfo(
                            mG_PARTY_INFO_FOR_PACKET);

                        UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyCreate(
                            mG_PARTY_INFO_FOR_PACKET);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        else if (_type == (int)UtilitySetting.E_CHAR_CHANGE_TYPE.CHAR_JOIN_PARTY_REFRESH)
        {
            // A refresh does no actor lookup. It copies the party record globally and updates the
            // panel's info and options.
            S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign(mG_PARTY_INFO_FOR_PACKET);

            try
            {
                if (null != UI_InGame)
                {
                    if (null == UI_InGame.LeftTopMenu)
                        return;

                    if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                        return;

                    UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyInfo(mG_PARTY_INFO_FOR_PACKET);
                    UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyOption(mG_PARTY_INFO_FOR_PACKET);
                }
            }
            catch (Exception)
            {
            }
        }
        else if (_type == (int)UtilitySetting.E_CHAR_CHANGE_TYPE.CHAR_JOIN_PARTY_GATHER)
        {
            if (null != UI_InGame)
            {
                // A gather announcement is posted to chat as type 2, with the party name as the
                // sender. No party state changes.
                UI_InGame.UIIngameChat.ReceieveChat(2, mG_PARTY_INFO_FOR_PACKET.mPartyName, "동행원을 모집 합니다.");
            }
        }
        else if (_type == (int)UtilitySetting.E_CHAR_CHANGE_TYPE.CHAR_JOIN_PARTY_GATHER_INFO)
        {
            try
            {
                // Gather info only refreshes the displayed party info and stores nothing globally.
                if (null != UI_InGame && null != UI_InGame.LeftTopMenu && null != UI_InGame.LeftTopMenu.partyMachInfo)
                {
                    UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyInfo(mG_PARTY_INFO_FOR_PACKET);
                }
            }
            catch (Exception)
            {
            }
        }
        else if (_type == (int)UtilitySetting.E_CHAR_CHANGE_TYPE.CHAR_JOIN_PARTY_NEW_MEMBER_JOIN)
        {
            // A new-member notice copies the party record globally without an actor lookup, then
            // tells the panel that a member joined.
            S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign(mG_PARTY_INFO_FOR_PACKET);

            try
            {
                if (null != UI_InGame)
                {
                    if (null == UI_InGame.LeftTopMenu)
                        return;

                    if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                        return;

                    UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyMemberJoin(mG_PARTY_INFO_FOR_PACKET);
                }
            }
            catch (Exception)
            {
            }
        }
        else if (_type == (int)UtilitySetting.E_CHAR_CHANGE_TYPE.CHAR_JOIN_PARTY_MEMBER_JOIN)
        {   
            int index;
            // Member join uses the same actor scan and slot-0 rule as CHAR_JOIN_PARTY, but the
            // panel call is UpdatePartyMemberJoin.
            for (index = 0; index < 300; index++)
            {
                if (false == PlayerActors[index].mValidState)
                    continue;

                if (PlayerActors[index].ObjectIndex == _objectIndex && PlayerActors[index].UniqueNumber == _uniqueNumber)
                {
                    break;
                }
            }

            if (index < 300)
            {
                if (index == 0)
                {
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName     = mG_PARTY_INFO_FOR_PACKET.mPartyName;
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mUniteName     = mG_PARTY_INFO_FOR_PACKET.mUniteName;

                    S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign(mG_PARTY_INFO_FOR_PACKET);

                    PlayerActors[index].AvatarInfo.mPartyName                        = mG_PARTY_INFO_FOR_PACKET.mPartyName;
                    PlayerActors[index].AvatarInfo.mUniteName                        = mG_PARTY_INFO_FOR_PACKET.mUniteName;
                }
                else
                {
                    PlayerActors[index].AvatarInfo.mPartyName                        = mG_PARTY_INFO_FOR_PACKET.mPartyName;
                    PlayerActors[index].AvatarInfo.mUniteName                        = mG_PARTY_INFO_FOR_PACKET.mUniteName;
                }
            }

            try
            {
                if (null != UI_InGame)
                {
                    if (null == UI_InGame.LeftTopMenu)
                        return;

                    if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                        return;

                    if (index == 0)
                    {
                        UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyMemberJoin(mG_PARTY_INFO_FOR_PACKET);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        else if (_type == (int)UtilitySetting.E_CHAR_CHANGE_TYPE.CHAR_JOIN_PARTY_MEMBER_EXIT)
        {           
            int index;
            // Member exit copies the packet's party names, not empty strings, into the matching
            // actor. Only for slot 0 does it show the member-leave view.
            for (index = 0; index < 300; index++)
            {
                if (false == PlayerActors[index].mValidState)
                    continue;

                if (PlayerActors[index].ObjectIndex == _objectIndex && PlayerActors[index].UniqueNumber == _uniqueNumber)
                {
                    break;
                }
            }

            if (index < 300)
            {
                if (index == 0)
                {
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName     = mG_PARTY_INFO_FOR_PACKET.mPartyName;
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mUniteName     = mG_PARTY_INFO_FOR_PACKET.mUniteName;

                    S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign(mG_PARTY_INFO_FOR_PACKET);

                    PlayerActors[index].AvatarInfo.mPartyName                        = mG_PARTY_INFO_FOR_PACKET.mPartyName;
                    PlayerActors[index].AvatarInfo.mUniteName                        = mG_PARTY_INFO_FOR_PACKET.mUniteName;
                }
                else
                {
                    PlayerActors[index].AvatarInfo.mPartyName                        = mG_PARTY_INFO_FOR_PACKET.mPartyName;
                    PlayerActors[index].AvatarInfo.mUniteName                        = mG_PARTY_INFO_FOR_PACKET.mUniteName;
                }
            }

            try
            {
                if (null != UI_InGame)
                {
                    if (null == UI_InGame.LeftTopMenu)
                        return;

                    if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                        return;

                    if (index == 0)
                    {
                        UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyMemberLeave(mG_PARTY_INFO_FOR_PACKET);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        else if (_type == (int)UtilitySetting.E_CHAR_CHANGE_TYPE.CHAR_JOIN_PARTY_MEMBER_QUIT)
        {
            int index;
            // Quit clears names instead of copying them. For slot 0, the avatar's party and unite
            // names and the global party name become empty, but the rest of mG_PARTY_INFO is not
            // reassigned.
            for (index = 0; index < 300; index++)
            {
                if (false == PlayerActors[index].mValidState)
                    continue;

                if (PlayerActors[index].ObjectIndex == _objectIndex && PlayerActors[index].UniqueNumber == _uniqueNumber)
                {
                    break;
                }
            }

            if (index < 300)
            {
                if (index == 0)
                {
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName     = "";
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mUniteName     = "";

                    S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName = "" ;

                    PlayerActors[index].AvatarInfo.mPartyName                        = "";
                    PlayerActors[index].AvatarInfo.mUniteName                        = "";
                }
                else
                {
                    PlayerActors[index].AvatarInfo.mPartyName = "";
                    PlayerActors[index].AvatarInfo.mUniteName = "";
                }
            }

            try
            {
                if (null != UI_InGame)
                {
                    if (null == UI_InGame.LeftTopMenu)
                        return;

                    if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                        return;

                    if (index == 0)
                    {
                        // The leave view still receives mG_PARTY_INFO_FOR_PACKET, not the cleared
                        // global record.
                        UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyMemberLeave(mG_PARTY_INFO_FOR_PACKET);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        else if (_type == (int)UtilitySetting.E_CHAR_CHANGE_TYPE.CHAR_JOIN_PARTY_KICK_OUT)
        {
            // Kick-out copies the party record globally and shows the kick-off view without
            // checking which actor the packet names.
            S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign(mG_PARTY_INFO_FOR_PACKET);

            try
            {
                if (null != UI_InGame)
                {
                    if (null == UI_InGame.LeftTopMenu)
                        return;

                    if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                        return;

                    UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyMemberKickOff(mG_PARTY_INFO_FOR_PACKET);
                }
            }
            catch (Exception)
            {
            }
        }
        else if (_type == (int)UtilitySetting.E_CHAR_CHANGE_TYPE.CHAR_JOIN_PARTY_MEMBER_KICK_OUT)
        {
            int index;
            // Member kick-out clears the matching actor's names in the same way as quit, and only
            // slot 0 refreshes the panel.
            for (index = 0; index < 300; index++)
            {
                if (false == PlayerActors[index].mValidState)
                    continue;

                if (PlayerActors[index].ObjectIndex == _objectIndex && PlayerActors[index].UniqueNumber == _uniqueNumber)
                {
                    break;
                }
            }

            if (index < 300)
            {
                if (index == 0)
                {
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName     = "";
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mUniteName     = "";

                    S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName = "" ;

                    PlayerActors[index].AvatarInfo.mPartyName = "";
                    PlayerActors[index].AvatarInfo.mUniteName = "";
                }
                else
                {
                    PlayerActors[index].AvatarInfo.mPartyName = "";
                    PlayerActors[index].AvatarInfo.mUniteName = "";
                }
            }

            try
            {
                if (null != UI_InGame)
                {
                    if (null == UI_InGame.LeftTopMenu)
                        return;

                    if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                        return;

                    if (index == 0)
                    {
                        UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyMemberKickOff(mG_PARTY_INFO_FOR_PACKET);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }

    private void R_PARTY_MEMBER_INFO() // 26 1 137
    {
        int _offset;
        byte[] intTemp = new byte[4];
        byte[] stringTemp = new byte[21];
        // Layout after the header: 21-byte party name, 21-byte member name, three ints x, y and z,
        // zone int, three floats for a position, mark number int and mark colour int. That is 78
        // bytes in all.
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        System.String _partyName = System.String.Empty;

        System.Array.Copy(mRecvBuffer_1, _offset, stringTemp, 0, 21);
        _partyName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(stringTemp, 0, stringTemp.Length));
        _offset = _offset + 21;

        System.String _memberName = System.String.Empty;

        System.Array.Copy(mRecvBuffer_1, _offset, stringTemp, 0, 21);
        _memberName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(stringTemp, 0, stringTemp.Length));
        _offset = _offset + 21;

        int _x;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _x = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _y;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _y = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _z;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _z = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _zoneNumber;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _zoneNumber = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        float _posX;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        // The position is read as 4-byte floats with ToSingle, unlike the integer x, y and z
        // before it. Reading these with ToInt32 would give unrelated numbers.
        _posX = BitConverter.ToSingle(intTemp, 0);
        _offset = _offset + 4;

        float _posY;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _posY = BitConverter.ToSingle(intTemp, 0);
        _offset = _offset + 4;

        float _posZ;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _posZ = BitConverter.ToSingle(intTemp, 0);
        _offset = _offset + 4;

        int _marknum;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _marknum = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        int _markColor;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _markColor = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        try
        {
            if (null != UI_InGame)
            {
                if (null == UI_InGame.LeftTopMenu)
                    return;

                if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                    return;

                // The panel receives both the integer triple and the float position, together with
                // the zone and the mark data.
                UI_InGame.LeftTopMenu.partyMachInfo.UpdatePartyMemberInfo(
                    _partyName, _memberName, _x,
                    _y, _z, _zoneNumber,
                    new Vector3(_posX, _posY, _posZ),
                    _marknum, _markColor
                );
            }
        }
        catch (Exception)
        {
        }

        // 파티 멤버 추가시 클라이언트 연출 
        // 단, PARTY_MEMBER 서브 프로토콜 전송시 R_OBJECT_PARTY_INFO() 우선 수행 후 호출 되어야 함.
        // 파티 사냥
        try
        {
            // The broadcast is skipped when the member is the current avatar, so only other
            // members trigger it. The integer x, y and z become a Vector3 with whole-number
            // components: 12, 0, -5 becomes (12, 0, -5).
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName != _memberName)
            {
                BroadCastMessenger<String, String, Vector3, int, Vector3>.Broadcast(
                    (int)BM.PARTY_MEMBER_INFO,
                    _partyName,
                    _memberName,
                    new Vector3(_x, _y, _z),
                    _zoneNumber,
                    new Vector3(_posX, _posY, _posZ));
            }

        }
        catch (Exception)
        {
        }

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
    }

    private void R_PARTY_CREATE_OK() // 26 1 138
    {
        int _offset;
        byte[] intTemp = new byte[4];
        _offset = PacketStructure.PACKET_HEADER_SIZE;


        int _result;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _result = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        // The wait flag is cleared before the result check, so a failed result also releases the
        // wait.
        mWaitForPacketResult = false;

        // Only CTL_RESULT.CS_OK counts as success. Any other value shows the failure text in red.
        if (_result == CTL_RESULT.CS_OK)
        {
            try
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 파티 생성 성공 ");

                if (null != UI_InGame)
                {
                    if (null == UI_InGame.LeftTopMenu)
                        return;

                    if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                        return;

                    // On success the panel confirms creation. This runs after the success message
                    // and inside the same try.
                    UI_InGame.LeftTopMenu.partyMachInfo.OnConfirmPartyCreate();
                }
            }
            catch (Exception)
            {
            }
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("파티 생성 실패 ", Color.red);
        }

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
    }

    private void R_PARTY_OPTION_OK() // 26 1 140
    {
        int _offset;
        byte[] intTemp = new byte[4];
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        int _result;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _result = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        // The option handler follows the create handler step for step, with its own messages and
        // OnConfirmPartyOptionChange.
        mWaitForPacketResult = false;

        if (_result == CTL_RESULT.CS_OK)
        {
            try
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 파티 옵션 변경 성공 ");

                if (null != UI_InGame)
                {
                    if (null == UI_InGame.LeftTopMenu)
                        return;

                    if (null == UI_InGame.LeftTopMenu.partyMachInfo)
                        return;

                    UI_InGame.LeftTopMenu.partyMachInfo.OnConfirmPartyOptionChange();
                }
            }
            catch (Exception)
            {
            }
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("파티 옵션 변경 실패 ", Color.red);
        }

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
    }

    private void R_PARTY_GATHER_OK() // 26 1 147
    {
        int _offset;
        byte[] intTemp = new byte[4];
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        int _result;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _result = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        // Only the result is read and the wait flag cleared. No message is shown and the loading
        // sequence is not touched here.
        mWaitForPacketResult = false;
    }

    private void R_PARTY_SEARCH_OK() // 26 1 139
    {
        int _offset;
        byte[] intTemp = new byte[4];
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        int _result;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _result = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        mWaitForPacketResult = false;

        // Search reports only success or failure text. The panel is not updated here.
        if (_result == CTL_RESULT.CS_OK)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 동행 검색 성공 ");
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 동행 검색 실패 ", Color.red);
        }

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
    }

    private void R_PARTY_ENTER_OK() // 26 1 142
    {
        int _offset;
        byte[] intTemp = new byte[4];
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        int _result;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _result = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        mWaitForPacketResult = false;

        if (_result == CTL_RESULT.CS_OK)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 동행 가입 성공 ");

            // A successful join is followed by a T_PARTY_MEMBER send through Instance.
            Instance.T_PARTY_MEMBER();
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 동행 가입 실패 ", Color.red);
        }

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
    }

    private void R_PARTY_INSERT_OK() // 26 1 145
    {
        int _offset;
        byte[] intTemp = new byte[4];
        _offset = PacketStructure.PACKET_HEADER_SIZE;

        int _result;

        System.Array.Copy(mRecvBuffer_1, _offset, intTemp, 0, 4);
        _result = BitConverter.ToInt32(intTemp, 0);
        _offset = _offset + 4;

        mWaitForPacketResult = false;

        if (_result == CTL_RESULT.CS_OK)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 동행 가입 성공 ");

            // Insert shares the enter handler's messages and its follow-up T_PARTY_MEMBER send.
            Instance.T_PARTY_MEMBER();
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 동행 가입 실패 ", Color.red);
        }

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveServerLoadingSequence(false);
        }
    }
}
