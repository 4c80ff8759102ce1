/*
 * Decodes server reply packets held in mRecvBuffer_1 and passes the results on to game state and
 * UI. These packets cover item improve, level-up, melt and socket results, chat lines, quest
 * progress and community-object details. Every handler starts at byte offset 8 and reads
 * fixed-width fields in order with BitConverter, which uses the machine's byte order, moving the
 * offset forward by each field's size. The item and quest handlers clear mWaitForItemPacket.
 * Improve, level-up and melt then broadcast their error code through BroadCastMessenger. Chat goes
 * to the in-game chat UI, quest data is stored in the current avatar's global record, and
 * community data updates the matching PlayerActors entry and then refreshes the trade window.
 */
using System;
using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Reads fifteen consecutive ints from bytes 8 to 67, so mRecvBuffer_1 must hold at least 68
    /// bytes, or Array.Copy throws ArgumentException. The error code is the only value passed on.
    /// </summary>
    void R_ITEM_IMPROVE_OK()
    {
        int nOffset = 0;
        // A four-byte scratch buffer reused for every field; sizeof(int) and sizeof(float) are
        // both 4, so one buffer fits every numeric field read in this class.
        byte[] byteArray = new byte[4];

        // Payload fields begin at byte 8; the bytes before it are not read by any handler here.
        nOffset = 8;

        // Worked layout: ErrorCode is bytes 8–11, ItemIndex 12–15, ItemUnique 16–19, and so on in
        // fours up to ResultItem_Socket at 64–67.
        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ErrorCode = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ItemIndex = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ItemUnique = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int Currency = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int InstItemIndex = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int InstItemCount = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int InstItemPosX = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int InstItemPosY = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int DestoyItemIndex = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int DestoyItemUnique = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int DestoyItemCount = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ResultItem_Material = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ResultItem_Unique = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ResultItem_Grade = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ResultItem_Socket = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        // Cleared before the broadcast, so any listener that checks mWaitForItemPacket while
        // handling the answer already sees it as false.
        mWaitForItemPacket = false;

        // Listeners registered for the improve-answer state receive the raw server error code and
        // decide success or failure themselves.
        BroadCastMessenger<int>.Broadcast((int)BroadCastStates.BroadCastStatesItemImproveAnswer, ErrorCode);
    }

    /// <summary>
    /// Reads seven ints from bytes 8 to 35, so the buffer needs at least 36 bytes; the layout
    /// matches the first four improve fields, followed by the three destroyed-item fields.
    /// </summary>
    void R_ITEM_LEVEL_UP_OK()
    {
        int nOffset = 0;
        byte[] byteArray = new byte[4];

        nOffset = 8;

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ErrorCode = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ItemIndex = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ItemUnique = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int Currency = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int DestoyItemIndex = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int DestoyItemUnique = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int DestoyItemCount = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        mWaitForItemPacket = false;

        // The level-up answer state carries only the error code, in the same way as the improve
        // handler.
        BroadCastMessenger<int>.Broadcast((int)BroadCastStates.BroadCastStatesLevelUpAnswer, ErrorCode);
    }

    /// <summary>
    /// Reads four ints from bytes 8 to 23; here the item unique number comes directly after the
    /// error code, with no item index before it.
    /// </summary>
    void R_ITEM_MELT_OK()
    {
        int nOffset = 0;
        byte[] byteArray = new byte[4];

        nOffset = 8;

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ErrorCode = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ItemUnique = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int Material_Index = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int Material_Count = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        mWaitForItemPacket = false;

        // Melt results are announced under the CrystalRecriveAnswer state, not a melt-named one,
        // so listeners must subscribe to that state.
        BroadCastMessenger<int>.Broadcast((int)BroadCastStates.BroadCastStatesCrystalRecriveAnswer, ErrorCode);
    }

    /// <summary>
    /// Reads five ints from bytes 8 to 27; the currency field comes last here, after the
    /// destroyed-item fields, unlike the improve and level-up layouts.
    /// </summary>
    void R_ITEM_SOCKET_OK()
    {
        int nOffset = 0;
        byte[] byteArray = new byte[4];

        nOffset = 8;

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ErrorCode = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int SocketItemIndex = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int DestoyItemIndex = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int DestoyItemUnique = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int Currency = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        // Clearing the wait flag is the only effect of this handler; no broadcast follows, so
        // nothing receives the error code.
        mWaitForItemPacket = false;
    }

    /// <summary>
    /// Layout: chat type at bytes 8–11, a 21-byte name at 12–32 and a 101-byte message at 33–133,
    /// so the buffer must hold at least 134 bytes.
    /// </summary>
    void R_CHAT_INFO()
    {
        int nOffset = 0;
        byte[] byteArray = new byte[4];
        // Both text fields are fixed width on the wire; the arrays match those widths exactly, so
        // each copy fills one buffer.
        byte[] stringByteArray = new byte[21];
        byte[] messageByteArray = new byte[101];

        nOffset = 8;

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int _ChatType = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        string Name = string.Empty;
        Array.Copy(mRecvBuffer_1, nOffset, stringByteArray, 0, 21);
        // The whole 21-byte field, padding included, is decoded with code page 949, and the
        // resulting string is passed through GET_VALID_STRING before use.
        Name = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(stringByteArray, 0, stringByteArray.Length));
        nOffset += 21;

        string _Message = string.Empty;
        Array.Copy(mRecvBuffer_1, nOffset, messageByteArray, 0, 101);
        _Message = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(messageByteArray, 0, messageByteArray.Length));
        nOffset += 101;

        // Stays false for every chat type except a whisper that arrives while the whisper option
        // is set to USE.
        bool SpecialChat = false;
        switch (_ChatType)
        {
            case ((int)UtilitySetting.E_AVATAR_CHAT_TYPE.WISPER):
                {
                    // With the whisper option on, the whisper is not shown; it leads to the T_CHAT
                    // call below. With the option off, it falls through to the normal chat
                    // display.
                    if (OptionData.Instance.OptionSetting.GetEnableWisperRequest() == (int)UtilitySetting.E_USE_STATE_TYPE.USE)
                        SpecialChat = true;
                    else
                        SpecialChat = false;
                }
                break;
            case ((int)UtilitySetting.E_AVATAR_CHAT_TYPE.DEVELOPER):
                {
                    // Developer messages skip the whisper check and the chat UI: they are shown
                    // through SHOW_MESSAGE_3 and the method returns at once.
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3(string.Format("[000000]{0}[-]", _Message));
                }
                return;
        }

        if (SpecialChat)
        {
            // Sends T_CHAT with the GUILD type, an empty text and the sender's name, then returns,
            // so the received message never reaches the chat UI.
            Instance.T_CHAT((int)(UtilitySetting.E_AVATAR_CHAT_TYPE.GUILD), string.Empty, Name);
            return;
        }

        // All remaining chat types reach the chat window only while UI_InGame exists; if it does
        // not, the line is dropped without notice.
        if (null != UI_InGame)
            UI_InGame.UIIngameChat.ReceieveChat(_ChatType, Name, _Message);
    }

    /// <summary>
    /// Reads seven ints from bytes 8 to 35: an error code, an update value passed to the quest UI,
    /// and five quest indices.
    /// </summary>
    void R_QUEST_INFO()
    {
        int nOffset = 0;
        byte[] byteArray = new byte[4];

        nOffset = 8;

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int ErrorCode = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int UpdateQuest = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int Index1 = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int Index2 = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int Index3 = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int Index4 = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int Index5 = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        // Cleared before the error check, so a failed reply also ends the wait.
        mWaitForItemPacket = false;

        // On any code other than success, neither the avatar record nor the UI is touched.
        if (ErrorCode != (int)RESULT_CODE.RESULT_CODE_SUCCESS)
            return;

        // The five indices fill slots 0–4 of the current avatar's mQuestInfo in packet order, so
        // that array needs at least five entries.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[0] = Index1;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[1] = Index2;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[2] = Index3;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[3] = Index4;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[4] = Index5;

        // The quest panel and the use-item panel refresh only when both UI_InGame and LeftTopMenu
        // exist. The UIUseItem reset is nested inside, so it never runs without LeftTopMenu.
        if (null != UI_InGame && null != UI_InGame.LeftTopMenu)
        {
            UI_InGame.LeftTopMenu.questInfo.UpdateData(UpdateQuest);

            if (null != UI_InGame.UIUseItem)
                UI_InGame.UIUseItem.InitializeSetData();
        }
    }

    /// <summary>
    /// Layout: six ints at bytes 8–31, a 21-byte name at 32–52, then three floats at 53–64, so the
    /// buffer must hold at least 65 bytes.
    /// </summary>
    void R_OBJECT_COMMUNITY_INFO()
    {
        int nOffset = 0;
        byte[] byteArray = new byte[4];
        byte[] stringByteArray = new byte[21];

        nOffset = 8;

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int mObjectIndex = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int mObjectUnique = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int infoIndex = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int infoType = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int infoState = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(int));
        int infoEtc = BitConverter.ToInt32(byteArray, 0);
        nOffset += sizeof(int);

        string objectName = string.Empty;
        Array.Copy(mRecvBuffer_1, nOffset, stringByteArray, 0, 21);
        objectName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(stringByteArray, 0, stringByteArray.Length));
        nOffset += 21;

        // The floats start at an offset that is not a multiple of four (53), which is harmless
        // because each one is copied into the scratch buffer first.
        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(float));
        float coordX = BitConverter.ToSingle(byteArray, 0);
        nOffset += sizeof(float);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(float));
        float coordY = BitConverter.ToSingle(byteArray, 0);
        nOffset += sizeof(float);

        Array.Copy(mRecvBuffer_1, nOffset, byteArray, 0, sizeof(float));
        float coordZ = BitConverter.ToSingle(byteArray, 0);
        nOffset += sizeof(float);

        int TargetIndex = 0;
        // Linear scan of the first 300 slots, skipping inactive ones. A match needs both
        // ObjectIndex and UniqueNumber, so a reused index with a different unique number is not
        // matched. If nothing matches, TargetIndex ends at 300.
        for (TargetIndex = 0; TargetIndex < 300; ++TargetIndex)
        {
            if (false == PlayerActors[TargetIndex].mValidState)
                continue;
            if (PlayerActors[TargetIndex].ObjectIndex == mObjectIndex && PlayerActors[TargetIndex].UniqueNumber == mObjectUnique)
                break;
        }

        // 유효한 오브젝트일때
        if (TargetIndex < 300)
        {
            // 통합 정보 설정.
            PlayerActors[TargetIndex].AvatarInfo.mCommunityObjectInfo[(int)UtilitySetting.COMMUNITYOBJECT_INFO.INDEX] = infoIndex;
            PlayerActors[TargetIndex].AvatarInfo.mCommunityObjectInfo[(int)UtilitySetting.COMMUNITYOBJECT_INFO.TYPE] = infoType;
            PlayerActors[TargetIndex].AvatarInfo.mCommunityObjectInfo[(int)UtilitySetting.COMMUNITYOBJECT_INFO.STATE] = infoState;
            PlayerActors[TargetIndex].AvatarInfo.mCommunityObjectInfo[(int)UtilitySetting.COMMUNITYOBJECT_INFO.ADD] = infoEtc;

            // 문구 설정 및 좌표 설정.
            PlayerActors[TargetIndex].AvatarInfo.mCommunityObjectName = objectName;
            // The coordinates are stored in packet order X, Y, Z through the COORD enum positions.
            PlayerActors[TargetIndex].AvatarInfo.mCommunityCoordInfo[(int)UtilitySetting.COORD.X] = coordX;
            PlayerActors[TargetIndex].AvatarInfo.mCommunityCoordInfo[(int)UtilitySetting.COORD.Y] = coordY;
            PlayerActors[TargetIndex].AvatarInfo.mCommunityCoordInfo[(int)UtilitySetting.COORD.Z] = coordZ;

            // The actor data is already written before this block, so a failure in the UI lookup
            // cannot undo it. Any exception is caught here and the method ends normally.
            try
            {
                UIObj uiObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade");

                if (null != uiObj)
                {
                    UITrade uiComponent = uiObj.CurrSceneUIObj.GetComponent<UITrade>();

                    if (null != uiComponent)
                    {
                        // The trade window receives the PlayerActors slot number found above, not
                        // the server object index.
                        uiComponent.UpdateTradeState(TargetIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
    }
}
