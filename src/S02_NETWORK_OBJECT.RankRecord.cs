/*
 * Decodes one fixed-layout ranking message from the receive buffer into the shared
 * mG_RANK_INFO_FOR_PACKET object. It reads a world number, then five blocks of 100 guild records,
 * then five blocks of 300 character records. Every field is taken at a running byte offset. The
 * offset is advanced by exactly the width just read, so each read depends on all the reads before
 * it, and the reads must stay in this exact order. The method returns the offset just past the
 * message, so a caller can keep parsing whatever follows in the same buffer.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Reads from mRecvBuffer_1 starting at tRecvDataIndex and returns that index plus 130004. The
    /// total is the 4-byte world number, plus 5 × 100 guild records of 62 bytes (31000), plus 5 ×
    /// 300 character records of 66 bytes (99000). The buffer must hold all of those bytes past the
    /// start index. If it does not, Array.Copy throws ArgumentException partway through, and the
    /// records already written stay overwritten. The ranking arrays must have at least 100 guild
    /// entries and 300 character entries each.
    /// </summary>
    private int PACKET_TO_G_RANK_INFO(int tRecvDataIndex)
    {
        // A single loop counter, reused by all ten loops in turn.
        int i;

        // Scratch buffer reused for every 4-byte integer field. Each copy overwrites all four
        // bytes, so no leftover bytes reach the next field.
        byte[] tInt = new byte[4];
        // Scratch buffer reused for every 21-byte text field. Each copy overwrites all 21 bytes,
        // so a shorter name cannot keep the tail of the previous one.
        byte[] tString21 = new byte[21];

        // BitConverter.ToInt32 reads the four bytes in the platform's own byte order. On the usual
        // little-endian devices, the bytes 01 00 00 00 become 1.
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
        // The world number overwrites whatever the shared object held before this message.
        mG_RANK_INFO_FOR_PACKET.mWorldNumber = BitConverter.ToInt32(tInt, 0);
        tRecvDataIndex += 4;

        // Tribe 0 guilds start at offset +4 and end at +6204. The record layout has no padding:
        // name at 0, mark sort at 21, mark color at 25, tribe at 29, master at 33, grade at 54,
        // person count at 58, for 62 bytes in all. Swapping or dropping any read below shifts
        // every later field in the message.
        for (i = 0; i < 100; i++)
        {
            // The whole 21-byte field is decoded with code page 949 and passed through
            // GET_VALID_STRING. It is always consumed in full, whatever the length of the name
            // inside it.
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_GUILD_INFO[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            // The offset moves by the full field width, not by the decoded string's length,
            // because multi-byte characters make the two differ.
            tRecvDataIndex += 21;

            // This field starts 21 bytes into the record. The string fields make the integers
            // unaligned, which is why they are copied into tInt before conversion.
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_GUILD_INFO[i].mMarkSort = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_GUILD_INFO[i].mMarkColor = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_GUILD_INFO[i].mTribe = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            // The master name is a second 21-byte text field, handled the same way as the guild
            // name.
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_GUILD_INFO[i].mMaster = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_GUILD_INFO[i].mGrade = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            // Last field of a guild record. After it, the offset has advanced exactly 62 bytes
            // from the record's start.
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_GUILD_INFO[i].mPerson = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }

        // Tribe 1 guilds follow directly, from +6204 to +12404. The record layout is the same, but
        // the values go into a different array.
        for (i = 0; i < 100; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_GUILD_INFO[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_GUILD_INFO[i].mMarkSort = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_GUILD_INFO[i].mMarkColor = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_GUILD_INFO[i].mTribe = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_GUILD_INFO[i].mMaster = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_GUILD_INFO[i].mGrade = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_GUILD_INFO[i].mPerson = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }

        // Tribe 2 guilds occupy +12404 to +18604.
        for (i = 0; i < 100; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_GUILD_INFO[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_GUILD_INFO[i].mMarkSort = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_GUILD_INFO[i].mMarkColor = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_GUILD_INFO[i].mTribe = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_GUILD_INFO[i].mMaster = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_GUILD_INFO[i].mGrade = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_GUILD_INFO[i].mPerson = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }

        // Tribe 3 guilds occupy +18604 to +24804.
        for (i = 0; i < 100; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_GUILD_INFO[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_GUILD_INFO[i].mMarkSort = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_GUILD_INFO[i].mMarkColor = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_GUILD_INFO[i].mTribe = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_GUILD_INFO[i].mMaster = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_GUILD_INFO[i].mGrade = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_GUILD_INFO[i].mPerson = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }

        // Tribe 4 guilds occupy +24804 to +31004. That is the end of the guild section, and the
        // character records start right after it.
        for (i = 0; i < 100; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_GUILD_INFO[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_GUILD_INFO[i].mMarkSort = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_GUILD_INFO[i].mMarkColor = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_GUILD_INFO[i].mTribe = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_GUILD_INFO[i].mMaster = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_GUILD_INFO[i].mGrade = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_GUILD_INFO[i].mPerson = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }

        // Tribe 0 characters occupy +31004 to +50804, which is 300 × 66 bytes. The record layout
        // is: mTribe_1 at 0, mTribe_2 at 4, guild name at 8, mark sort at 29, mark color at 33,
        // character name at 37, level at 58, fighting power at 62. This differs from the guild
        // record, so the two loop bodies cannot be swapped.
        for (i = 0; i < 300; i++)
        {
            // Two integers lead the character record. The guild record has a single tribe field
            // after the mark instead.
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_AVATAR_INFO[i].mTribe_1 = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_AVATAR_INFO[i].mTribe_2 = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            // The character's guild name is the same 21-byte code page 949 field as in the guild
            // records.
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_AVATAR_INFO[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_AVATAR_INFO[i].mMarkSort = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_AVATAR_INFO[i].mMarkColor = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            // The character name is the second text field, so it starts 37 bytes into the record.
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_AVATAR_INFO[i].mAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            // Level and fighting power are plain 32-bit signed values, taken as sent without any
            // range check.
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_AVATAR_INFO[i].mLevel = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            // Last field of a character record. After it, the offset has advanced exactly 66 bytes
            // from the record's start.
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_0_AVATAR_INFO[i].mFightingPower = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }

        // Tribe 1 characters occupy +50804 to +70604.
        for (i = 0; i < 300; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_AVATAR_INFO[i].mTribe_1 = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_AVATAR_INFO[i].mTribe_2 = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_AVATAR_INFO[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_AVATAR_INFO[i].mMarkSort = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_AVATAR_INFO[i].mMarkColor = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_AVATAR_INFO[i].mAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_AVATAR_INFO[i].mLevel = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_1_AVATAR_INFO[i].mFightingPower = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }

        // Tribe 2 characters occupy +70604 to +90404.
        for (i = 0; i < 300; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_AVATAR_INFO[i].mTribe_1 = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_AVATAR_INFO[i].mTribe_2 = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_AVATAR_INFO[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_AVATAR_INFO[i].mMarkSort = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_AVATAR_INFO[i].mMarkColor = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_AVATAR_INFO[i].mAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_AVATAR_INFO[i].mLevel = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_2_AVATAR_INFO[i].mFightingPower = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }

        // Tribe 3 characters occupy +90404 to +110204.
        for (i = 0; i < 300; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_AVATAR_INFO[i].mTribe_1 = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_AVATAR_INFO[i].mTribe_2 = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_AVATAR_INFO[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_AVATAR_INFO[i].mMarkSort = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_AVATAR_INFO[i].mMarkColor = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_AVATAR_INFO[i].mAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_AVATAR_INFO[i].mLevel = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_3_AVATAR_INFO[i].mFightingPower = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }

        // Tribe 4 characters occupy +110204 to +130004, the last bytes this method reads.
        for (i = 0; i < 300; i++)
        {
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_AVATAR_INFO[i].mTribe_1 = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_AVATAR_INFO[i].mTribe_2 = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_AVATAR_INFO[i].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_AVATAR_INFO[i].mMarkSort = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_AVATAR_INFO[i].mMarkColor = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tString21, 0, 21);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_AVATAR_INFO[i].mAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(tString21, 0, tString21.Length));
            tRecvDataIndex += 21;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_AVATAR_INFO[i].mLevel = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;

            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tInt, 0, 4);
            mG_RANK_INFO_FOR_PACKET.mRANK_TRIBE_4_AVATAR_INFO[i].mFightingPower = BitConverter.ToInt32(tInt, 0);
            tRecvDataIndex += 4;
        }

        // The offset now points one byte past the message. For example, a start of 0 returns
        // 130004.
        return tRecvDataIndex;
    }
}
