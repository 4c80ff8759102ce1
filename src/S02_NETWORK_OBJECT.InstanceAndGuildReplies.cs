/*
 * Decodes guild-related server replies held in a shared receive buffer, within a singleton
 * component created on first access. Each handler reads fixed-width fields in sequence from byte 8
 * of mRecvBuffer_1: 4-byte ints or floats through BitConverter, which uses the host byte order,
 * and fixed-width strings in code page 949. The _OK handlers clear mWaitForPacketResult, then
 * report through SHOW_MESSAGE_1 or BroadCastMessenger depending on the result code. The _INFO
 * handlers write into S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO, and most of them then broadcast an
 * event. The buffer must hold the current packet before its handler runs.
 */
using UnityEngine;
using System;
using System.Text;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Static, so one reference is shared by every caller; it is null until a component registers
    /// itself.
    /// </summary>
    private static S02_NETWORK_OBJECT mInstance = null;

    /// <summary>
    /// On first access with no instance, this creates a GameObject named NETWORK_OBJECT; later
    /// accesses return the same component.
    /// </summary>
    public static S02_NETWORK_OBJECT Instance
    {
        get
        {
            // Awake, run inside AddComponent, sets mInstance.
            if (mInstance == null)
                new GameObject("NETWORK_OBJECT").AddComponent(typeof(S02_NETWORK_OBJECT));
            return mInstance;
        }
    }

    /// <summary>
    /// Handlers skip its first 8 bytes and read the payload from there. If the buffer is shorter
    /// than the fields read, Array.Copy throws ArgumentException.
    /// </summary>
    public byte[] mRecvBuffer_1;
    /// <summary>
    /// Cleared by every _OK handler below whatever result code arrives; the _INFO handlers leave it
    /// as is.
    /// </summary>
    bool mWaitForPacketResult;

    #region 8XXX
    // [GUILD_LEAVE_OK]
    void R_GUILD_LEAVE_OK()
    {
        // The payload is one Int32 result at bytes 8 to 11.
        int mRecvIndex = 8;

        // A single 4-byte scratch buffer; each Array.Copy overwrites all four bytes, so reusing it
        // for later reads is harmless.
        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;

        // Zero is the success code; any other value takes the failure message branch.
        if (mResult == 0)
        {
            BroadCastMessenger.Broadcast((int)EBroadCastMessageType.BM_GUILD_LEAVE_SYSTEM_MESSAGE);
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("탈퇴 완료되었습니다.");
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("탈퇴 실패하였습니다.");
        }

        // Sent after either branch, so GUI input is released whether the leave succeeded or
        // failed.
        BroadCastMessenger<bool>.Broadcast((int)EBroadCastMessageType.BM_BLOCK_GUIINPUT_CONTROL, false);
    }

    // [GUILD_BANISH_OK]
    void R_GUILD_BANISH_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;

        // A nonzero result shows no message here; only the input release below follows.
        if (mResult == 0)
        {
            BroadCastMessenger.Broadcast((int)EBroadCastMessageType.BM_GUILD_BANISH_SUCCESS);
        }

        BroadCastMessenger<bool>.Broadcast((int)EBroadCastMessageType.BM_BLOCK_GUIINPUT_CONTROL, false);
    }

    // [GUILD_EXPAND_OK]
    void R_GUILD_EXPAND_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;

        // Zero broadcasts the expand result; any other value shows a retry message instead.
        if (mResult == 0)
        {
            BroadCastMessenger.Broadcast((int)EBroadCastMessageType.BM_GUILD_EXPAND_RESULT);
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("문파 확장을 실패하였습니다. 잠시 후 다시 시도해주세요.");
        }
    }

    // [GUILD_MEMBER_OK]
    void R_GUILD_MEMBER_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        // Clears the wait flag for any result value; no message or event follows.
        mWaitForPacketResult = false;
    }

    // [GUILD_MEMBER_INFO]
    void R_GUILD_MEMBER_INFO()
    {
        // Layout: name at bytes 8 to 28, call name at 29 to 49, then 4-byte fields at 50 (tribe),
        // 54 (level), 58 (role), 62 (power), 66 (login time), 70 and 74 (room X and Z), 78 (map)
        // and 82 (room). The packet therefore ends at byte 86.
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];
        byte[] temp21 = new byte[21];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp21, 0, 21);
        // The 21 raw bytes are decoded as code page 949 and then passed through GET_VALID_STRING
        // before use.
        string mCharacterName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temp21, 0, temp21.Length));
        mRecvIndex += 21;

        // temp21 is reused; the copy replaces all 21 bytes, so nothing from the name carries over.
        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp21, 0, 21);
        string mCallName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temp21, 0, temp21.Length));
        mRecvIndex += 21;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mTribe = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mLevel = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mRole = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mPower = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        // These three fields are read as floats with ToSingle, not as ints.
        float mLoginTime = BitConverter.ToSingle(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        float mZoneRoomX = BitConverter.ToSingle(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        float mZoneRoomZ = BitConverter.ToSingle(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mMapIndex = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mRoomIndex = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        // Only the guild's and the character's names are passed on, as the member list reads them;
        // the numeric fields are parsed just to walk the layout and are then discarded.
        BroadCastMessenger<string, string>.Broadcast((int)EBroadCastMessageType.BM_GUILD_MEMBER_INFO, S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName, mCharacterName);
    }

    // [GUILD_WAR_ASK_OK]
    void R_GUILD_WAR_ASK_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;

        // On success the war tab is told to redraw; only failure produces a message.
        if (mResult == 0)
        {
            // Passes a MESSAGE_TYPE value directly, whereas the other broadcasts here cast an
            // EBroadCastMessageType to int.
            BroadCastMessenger.Broadcast(MESSAGE_TYPE.GS2C_R_DECLARE_SUCCESS);
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("전쟁 선포 불가한 문파입니다.");
        }
    }

    // [GUILD_WAR_CANCEL_OK]
    void R_GUILD_WAR_CANCEL_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
    }

    // [GUILD_WAR_ANSWER_OK]
    void R_GUILD_WAR_ANSWER_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;

        // Three outcomes: 2 shows a refusal message, 0 broadcasts the accept, and any other value,
        // for example 1, does nothing beyond clearing the wait flag.
        if (mResult == 2)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("전쟁 수락이 불가한 문파입니다.");
        }
        else if (mResult == 0)
        {
            BroadCastMessenger.Broadcast(MESSAGE_TYPE.GS2C_R_WAR_ACCEPT);
        }
    }

    // [GUILD_WAR_YIELD_OK]
    void R_GUILD_WAR_YIELD_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
        // Only a zero result broadcasts the surrender event; other codes are silent.
        if (mResult == 0)
        {
            BroadCastMessenger.Broadcast(MESSAGE_TYPE.GS2C_R_SURRENDER);
        }
    }

    // [GUILD_SAFE_MONEY_OK]
    void R_GUILD_SAFE_MONEY_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
        // Broadcast whatever mResult holds, so listeners cannot tell success from failure through
        // this event.
        BroadCastMessenger.Broadcast((int)EBroadCastMessageType.BM_GUILD_SAFE_MONEY_OK);
    }

    // [GUILD_NOTICE_OK]
    void R_GUILD_NOTICE_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
    }

    // [GUILD_MEMBER_ROLE_OK]
    void R_GUILD_MEMBER_ROLE_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
    }

    // [GUILD_MEMBER_POWER_OK]
    void R_GUILD_MEMBER_POWER_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
    }

    // [GUILD_MEMBER_CALLNAME_OK]
    void R_GUILD_MEMBER_CALLNAME_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
    }

    // [GUILD_DELEGATION_OK]
    void R_GUILD_DELEGATION_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
    }

    // [GUILD_ALLIANCE_ASK_OK]
    void R_GUILD_ALLIANCE_ASK_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
    }

    // [GUILD_ALLIANCE_CANCEL_OK]
    void R_GUILD_ALLIANCE_CANCEL_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
    }

    // [GUILD_ALLIANCE_ANSWER_OK]
    void R_GUILD_ALLIANCE_ANSWER_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
    }

    // [GUILD_ALLIANCE_BREAK_OK]
    void R_GUILD_ALLIANCE_BREAK_OK()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mResult = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        mWaitForPacketResult = false;
    }

    // [GUILD_SCORE_INFO]
    void R_GUILD_SCORE_INFO()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mIndex = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mScore = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        // Writes fixed slots 0 and 1 without a bounds check, so mScore needs at least two
        // elements. Slot 1 is also written by R_GUILD_MONEY_SAFE_INFO, and the later packet wins.
        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mScore[0] = mIndex;
        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mScore[1] = mScore;

        BroadCastMessenger.Broadcast((int)EBroadCastMessageType.BM_GUILD_SCORE_INFO);
    }

    // [GUILD_MEMBER_LEVEL_INFO]
    void R_GUILD_MEMBER_LEVEL_INFO()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mIndex = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mLevel = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        // Out-of-range indices are dropped: with a 30-element array, -1 and 30 both return without
        // writing anything.
        if (mIndex < 0 || mIndex >= S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMemberLevel.Length)
        {
            return;
        }

        // Stored without any broadcast, so no listener is notified by this handler.
        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMemberLevel[mIndex] = mLevel;
    }

    // [GUILD_MEMBER_LOGIN_TIME_INFO]
    void R_GUILD_MEMBER_LOGIN_TIME_INFO()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mIndex = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mLoginTime = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        // Same guard as the level handler: an index outside 0 to Length-1 discards the packet.
        if (mIndex < 0 || mIndex >= S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMemberLoginTime.Length)
        {
            return;
        }

        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMemberLoginTime[mIndex] = mLoginTime;
    }

    // [GUILD_WAR_POINT_INFO]
    void R_GUILD_WAR_POINT_INFO()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mIndex = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mGuildIndex = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mPoint = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        // Both dimensions are checked separately. With a 2 by 3 array, for example, [1, 3] is
        // rejected because the second index must be below 3.
        if (mIndex < 0 || mIndex >= S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarPoint.GetLength(0) ||
            mGuildIndex < 0 || mGuildIndex >= S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarPoint.GetLength(1))
        {
            return;
        }

        // The broadcast happens only after a valid store; rejected packets raise no event.
        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarPoint[mIndex, mGuildIndex] = mPoint;
        BroadCastMessenger.Broadcast((int)EBroadCastMessageType.BM_GUILD_WAR_POINT_INFO);
    }

    // [GUILD_MONEY_SAFE_INFO]
    void R_GUILD_MONEY_SAFE_INFO()
    {
        int mRecvIndex = 8;

        byte[] temp32 = new byte[4];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mScore = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mEX = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mGZ = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp32, 0, 4);
        int mGold = BitConverter.ToInt32(temp32, 0);
        mRecvIndex += 4;

        // Updates the same mScore[1] slot as R_GUILD_SCORE_INFO, plus both money-safe slots and
        // the gold value.
        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mScore[1] = mScore;
        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMoneySafe[0] = mEX;
        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMoneySafe[1] = mGZ;
        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGoldSafe = mGold;

        // A general guild-info event is raised here, not a safe-specific one, so any listener of
        // BM_GUILD_INFO refreshes.
        BroadCastMessenger.Broadcast((int)EBroadCastMessageType.BM_GUILD_INFO);
    }

    // [GUILD_NOTICE_INFO]
    void R_GUILD_NOTICE_INFO()
    {
        int mRecvIndex = 8;

        // The notice occupies bytes 8 to 248 of the buffer.
        byte[] temp241 = new byte[241];

        System.Array.Copy(mRecvBuffer_1, mRecvIndex, temp241, 0, 241);
        string mNotice = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temp241, 0, temp241.Length));
        mRecvIndex += 241;

        // The notice is replaced before the broadcast, so listeners that read mNotice see the new
        // text.
        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mNotice = mNotice;
        BroadCastMessenger.Broadcast((int)EBroadCastMessageType.BM_GUILD_CHANGE_NOTICE);
    }
    #endregion
}
