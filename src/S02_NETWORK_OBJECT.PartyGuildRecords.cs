/*
 * Decodes party and guild records from the raw receive buffer mRecvBuffer_1 into the shared
 * objects mG_PARTY_INFO_FOR_PACKET and mG_GUILD_INFO_FOR_PACKET. Each method takes the offset
 * where its record starts and reads a fixed byte layout field by field. It returns the offset just
 * past the record, so a caller can go on reading whatever follows. Text fields are fixed-width
 * byte runs decoded with code page 949 and passed through
 * S04_UTILITY_OBJECT.Instance.GET_VALID_STRING, and numbers are 4-byte integers read by
 * BitConverter in the host's byte order. Each call overwrites the previous contents of its target
 * object, so a decoded record must be used before the same method runs again.
 */
using System;
using System.Text;
using UnityEngine;
public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Reads a 159-byte party record: two 21-byte names (42), three ints (12) and five 21-byte
    /// member names (105). For example, a start index of 10 returns 169.
    /// </summary>
    private int PACKET_TO_G_PARTY_INFO(int tRecvDataIndex)
    {
        int i;
        // Scratch buffers are reused for every field. Each Array.Copy fills all 4 or 21 bytes, so
        // no bytes from an earlier field survive into a later one.
        byte[] tInt = new byte[4];
        byte[] tName = new byte[21];

        // mRecvBuffer_1 must hold at least 159 bytes from tRecvDataIndex on. Otherwise Array.Copy
        // throws partway through, and the fields read before that point are already overwritten.
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
        // All 21 bytes are decoded, including any bytes after the text, before GET_VALID_STRING
        // receives the string.
        mG_PARTY_INFO_FOR_PACKET.mPartyName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
        tRecvDataIndex += 21;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
        mG_PARTY_INFO_FOR_PACKET.mUniteName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
        tRecvDataIndex += 21;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        // BitConverter.ToInt32 uses the machine's byte order, so the sender's integers must use
        // the same order as the client.
        mG_PARTY_INFO_FOR_PACKET.mMemberNum = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_PARTY_INFO_FOR_PACKET.mItemRule = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_PARTY_INFO_FOR_PACKET.mSearchRule = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;

        // mMemberName must already be allocated with at least five slots, or this loop throws
        // IndexOutOfRangeException.
        for (i = 0; i < 5; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_PARTY_INFO_FOR_PACKET.mMemberName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }

        // The caller receives the offset after the record and must advance by it. Re-reading from
        // the old index would decode the same bytes again.
        return tRecvDataIndex;
    }
    /// <summary>
    /// Reads a 6885-byte guild record. Every field must be read in exactly this order, because
    /// skipping or reordering one shifts every later offset. Running total: the header through
    /// mShopStep is 94 bytes, the notice brings it to 335, donations to 1205, permits to 1495,
    /// members to 6195, delegation to 6220, alliances to 6612 and wars to 6885. All target arrays
    /// on mG_GUILD_INFO_FOR_PACKET must be allocated at least as large as the loop counts below.
    /// </summary>
    private int PACKET_TO_G_GUILD_INFO(int tRecvDataIndex)
    {
        int i, j;
        byte[] tInt = new byte[4];
        byte[] tName = new byte[21];
        // The notice is the one text field wider than 21 bytes, so it gets its own 241-byte
        // buffer.
        byte[] tNotice = new byte[241];
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
        mG_GUILD_INFO_FOR_PACKET.mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
        tRecvDataIndex += 21;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mMarkSort = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mMarkColor = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mTribe = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mFoundation = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
        mG_GUILD_INFO_FOR_PACKET.mMaster = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
        tRecvDataIndex += 21;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mGrade = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mPerson = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mScore[0] = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mScore[1] = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mMoneySafe[0] = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mMoneySafe[1] = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mGoldSafe = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mShopTime = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mShopStep = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tNotice, 0, 241);
        mG_GUILD_INFO_FOR_PACKET.mNotice = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tNotice, 0, tNotice.Length));
        tRecvDataIndex += 241;

        // Lists are stored column by column: all 30 donation times come first, then all 30 names,
        // then all 30 sizes. Entry i of each column belongs together.
        for (i = 0; i < 30; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mDonationTimeInfo[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 30; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mDonationNameInfo[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        for (i = 0; i < 30; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mDonationSizeInfo[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        // The permit lists follow the same column pattern with 10 entries each. Together they add
        // 40 + 210 + 40 = 290 bytes.
        for (i = 0; i < 10; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mPermitTimeInfo[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 10; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mPermitNameInfo[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        for (i = 0; i < 10; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mPermitLevelInfo[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        // The member block holds 50 entries per column. It covers names (1050 bytes), levels
        // (200), roles (200), powers (2000), call names (1050) and login times (200), for 4700
        // bytes in total.
        for (i = 0; i < 50; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mMemberName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        for (i = 0; i < 50; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mMemberLevel[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 50; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mMemberRole[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        // Powers are read member by member: the 10 values for member 0 come first, then the 10 for
        // member 1, and so on. So mMemberPower[i, j] sits at offset (i * 10 + j) * 4 within this
        // 2000-byte block.
        for (i = 0; i < 50; i++)
        {
            for (j = 0; j < 10; j++)
            {
                Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
                mG_GUILD_INFO_FOR_PACKET.mMemberPower[i, j] = BitConverter.ToInt32(tInt, 0);
                tRecvDataIndex += 4;
            }
        }
        for (i = 0; i < 50; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mMemberCallName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        for (i = 0; i < 50; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mMemberLoginTime[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        // The delegation time and name form a single 25-byte pair, not arrays.
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        mG_GUILD_INFO_FOR_PACKET.mDelegationTime = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
        mG_GUILD_INFO_FOR_PACKET.mDelegationName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
        tRecvDataIndex += 21;
        // The alliance section holds five 2-entry columns: sent times, sent names, received times,
        // received names and alliance names. That comes to 8 + 42 + 8 + 42 + 42 = 142 bytes.
        for (i = 0; i < 2; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mSendAllianceTime[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 2; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mSendAllianceName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        for (i = 0; i < 2; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mRecvAllianceTime[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 2; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mRecvAllianceName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        for (i = 0; i < 2; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mAllianceName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        // Broken-alliance entries use 10 slots, 40 bytes of times followed by 210 bytes of names.
        for (i = 0; i < 10; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mBrokenAllianceTime[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 10; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mBrokenAllianceName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        // The sent-war and received-war blocks each hold 3 times, 3 auto counts and 3 names, which
        // is 12 + 12 + 63 = 87 bytes apiece. They are followed by 3 war times and 3 war names,
        // another 75 bytes.
        for (i = 0; i < 3; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mSendWarTime[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 3; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mSendWarAutoCount[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 3; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mSendWarName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        for (i = 0; i < 3; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mRecvWarTime[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 3; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mRecvWarAutoCount[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 3; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mRecvWarName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        for (i = 0; i < 3; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mWarTime[i] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        for (i = 0; i < 3; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tName, 0, 21);
            mG_GUILD_INFO_FOR_PACKET.mWarName[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tName, 0, tName.Length));
            tRecvDataIndex += 21;
        }
        // Unlike the column-style lists above, war points are interleaved per entry: both values
        // for entry 0 come first, then both for entry 1. Reading them as two separate columns
        // would swap values between entries.
        for (i = 0; i < 3; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mWarPoint[i, 0] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_GUILD_INFO_FOR_PACKET.mWarPoint[i, 1] = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }
        // With the start offset at 0, this returns 6885, the full guild record length.
        return tRecvDataIndex;
    }
}
