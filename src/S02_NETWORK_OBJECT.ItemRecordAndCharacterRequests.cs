/*
 * Decodes one item record from the receive buffer into a shared packet object, and builds and
 * sends fixed-layout request packets for login, avatars, zones, movement, hits, revive, stat and
 * skill points and outlaw state. Each sender first checks that mSocket exists and that the
 * relevant wait flag is clear. It then writes a 4-byte E_PACKET code and its fields, packed with
 * BitConverter in the machine's byte order, into a buffer sized exactly for that layout, and loops
 * on Send until every byte is out. Three flags, mWaitForPacketResult, mWaitForActionPacket and
 * mWaitForItemPacket, are shared across these calls: a successful send may set one of them, and
 * later requests that check it are refused until it is reset.
 */
using System;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Reads the fields one after another from mRecvBuffer_1 into mG_OBJECT_FOR_ITEM_FOR_PACKET and
    /// returns the offset just past the record, so the caller can keep parsing from there. The
    /// record is 121 bytes: twelve 4-byte item and owner fields (48), a 21-byte name, then 52 bytes
    /// of action info. A call starting at offset 10 therefore returns 131. If fewer bytes remain in
    /// the buffer, Array.Copy throws instead of returning a partial record.
    /// </summary>
    private int PACKET_TO_G_OBJECT_FOR_ITEM(int tRecvDataIndex)
    {
        // Scratch buffer reused for every 4-byte field; each field is copied here first and then
        // converted, so reads never overlap.
        byte[] sTempArr = new byte[4];
        // Holds the fixed 21-byte owner-name slot as it appears in the record.
        byte[] sTempArr_2 = new byte[21];

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        // Field order here is the wire order; moving or removing a read shifts every later field
        // and corrupts the rest of the record.
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mIndex = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mDuplication = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mImprove = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mMelt = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketNumber = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        // The five socket-info values occupy slots 0 to 4, so mSocketInfo must already hold at
        // least five elements or this assignment throws.
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketInfo[0] = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketInfo[1] = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketInfo[2] = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketInfo[3] = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mSocketInfo[4] = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mITEM_FACTOR.mExperience = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mOwnerType = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr_2, 0, 21);
        // The whole 21-byte slot is decoded with code page 949, including any padding after the
        // name, and the raw text goes through GET_VALID_STRING before it is stored.
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mOwnerName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(sTempArr_2, 0, sTempArr_2.Length));
        tRecvDataIndex += 21;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        // Action-info block begins here; its field order matches the order T_G_ACTION_INFO_1
        // writes when sending.
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mIndex = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        // From here on, facing, coordinates and speed are read as 4-byte floats with ToSingle
        // rather than as ints.
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mFront = BitConverter.ToSingle(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0] = BitConverter.ToSingle(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = BitConverter.ToSingle(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2] = BitConverter.ToSingle(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_2[0] = BitConverter.ToSingle(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_2[1] = BitConverter.ToSingle(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_2[2] = BitConverter.ToSingle(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mSpeed = BitConverter.ToSingle(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        // The trailing four action fields go back to being read as Int32.
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mSkillIndex = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mTargetObjectSort = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mTargetObjectServerIndex = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, sTempArr, 0, 4);
        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mTargetObjectUniqueNumber = BitConverter.ToInt32(sTempArr, 0);
        tRecvDataIndex += 4;

        // Returned value is the start offset plus 121.
        return tRecvDataIndex;
    }

    /// <summary>
    /// Sends a CG_LOGIN packet laid out as code, version, login type, then three 101-byte string
    /// slots for the id, the identifier and the password. It returns false without sending if there
    /// is no socket or a result is still awaited; on success it sets mWaitForPacketResult.
    /// </summary>
    public bool T_LOAD(int tVersionValue, int tLoginType, string tI_ID, string tGOOGLE_IDENTIFIER, string tPassword)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForPacketResult) {
            return false;
        }

        // 4 code bytes + 8 bytes for two ints + 3 × 101 string bytes = 315 bytes. A new array
        // starts zeroed, so unused slot bytes go out as zeros.
        byte[] sSendBuffer = new byte[1 * sizeof(int) + 2 * sizeof(int) + 3 * (100 + 1)];
        byte[] sTempArr = new byte[sizeof(int)];
        byte[] sTempArr_2 = new byte[100 + 1];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_LOGIN);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tVersionValue);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tLoginType);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        // Strings are UTF-8 encoded and copied at their encoded length; a shorter string leaves
        // the rest of its slot zero.
        sTempArr_2 = Encoding.UTF8.GetBytes(tI_ID);
        Array.Copy(sTempArr_2, 0, sSendBuffer, sSendBufferIndex, sTempArr_2.Length);
        // The index advances by the full 101-byte slot, not by the string length, so the next
        // field always starts at a fixed offset.
        sSendBufferIndex += (100 + 1);

        sTempArr_2 = Encoding.UTF8.GetBytes(tGOOGLE_IDENTIFIER);
        Array.Copy(sTempArr_2, 0, sSendBuffer, sSendBufferIndex, sTempArr_2.Length);
        sSendBufferIndex += (100 + 1);

        sTempArr_2 = Encoding.UTF8.GetBytes(tPassword);
        Array.Copy(sTempArr_2, 0, sSendBuffer, sSendBufferIndex, sTempArr_2.Length);
        sSendBufferIndex += (100 + 1);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        // Send may accept fewer bytes than asked; the loop resends the remainder from the updated
        // offset. For example, if 200 of 315 bytes go out, the next call sends 115 bytes starting
        // at offset 200.
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                // Any exception during sending marks the network error state and closes the
                // connection before reporting failure. The wait flag stays unset.
                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        // The flag is set only after every byte has been sent, so a failed send never leaves the
        // client waiting for a reply.
        mWaitForPacketResult = true;
        return true;
        
    }

    /// <summary>
    /// Sends CG_CREATE_AVATAR as code, slot number, a 21-byte name slot, then tribe, gender, head,
    /// face and weapon. It is gated by mWaitForPacketResult and sets that flag on success.
    /// </summary>
    public bool T_CREATE_AVATAR(int tSlotNumber, string tAvatarName, int tTribe, int tGender, int tHead, int tFace, int tWeapon)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForPacketResult) {
            return false;
        }

        // 4 + 24 + 21 = 49 bytes: the code, six ints and one name slot.
        byte[] sSendBuffer = new byte[1 * sizeof(int) + 6 * sizeof(int) + (20 + 1)];
        byte[] sTempArr = new byte[sizeof(int)];
        byte[] sTempArr_2 = new byte[20 + 1];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_CREATE_AVATAR);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tSlotNumber);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr_2 = Encoding.UTF8.GetBytes(tAvatarName);
        // A name longer than 20 bytes is refused, so the last byte of the slot stays zero.
        if (sTempArr_2.Length > 20) {
            // The partly filled buffer is discarded, so nothing is sent and the wait flag stays
            // clear.
            return false;
        }
        Array.Copy(sTempArr_2, 0, sSendBuffer, sSendBufferIndex, sTempArr_2.Length);
        // The index skips the full 21-byte slot, so tribe always starts at byte 29.
        sSendBufferIndex += (20 + 1);

        sTempArr = BitConverter.GetBytes(tTribe);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tGender);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tHead);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tFace);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tWeapon);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Sends CG_REMOVE_AVATAR with only the slot number, 8 bytes in all. It is gated by
    /// mWaitForPacketResult and sets that flag on success.
    /// </summary>
    public bool T_DELETE_AVATAR(int tSlotNumber)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForPacketResult) {
            return false;
        }

        byte[] sSendBuffer = new byte[1 * sizeof(int) + 1 * sizeof(int)];
        byte[] sTempArr = new byte[sizeof(int)];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_REMOVE_AVATAR);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tSlotNumber);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Sends CG_ZONE_LOAD_1 with the slot and zone numbers, 12 bytes in all, and sets
    /// mWaitForPacketResult on success.
    /// </summary>
    public bool T_ZONE_1(int tSlotNumber, int tZoneNumber)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForPacketResult) {
            return false;
        }

        byte[] sSendBuffer = new byte[1 * sizeof(int) + 2 * sizeof(int)];
        byte[] sTempArr = new byte[sizeof(int)];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_ZONE_LOAD_1);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tSlotNumber);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tZoneNumber);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        mWaitForPacketResult = true;

        // IsChangeZoneNumber on the global object is cleared only when the whole packet went out;
        // an early return or a send failure leaves it as it was.
        S01_GLOBAL_OBJECT.Instance.IsChangeZoneNumber = false;
        
        return true;
    }

    /// <summary>
    /// Sends CG_ZONE_LOAD_2 carrying one 101-byte UTF-8 string slot after the code, 105 bytes in
    /// all. It sets mWaitForPacketResult on success.
    /// </summary>
    public bool T_ZONE_2(string tG_ID)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForPacketResult) {
            return false;
        }

        byte[] sSendBuffer = new byte[1 * sizeof(int) + (100 + 1)];
        byte[] sTempArr = new byte[sizeof(int)];
        byte[] sTempArr_2 = new byte[100 + 1];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_ZONE_LOAD_2);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr_2 = Encoding.UTF8.GetBytes(tG_ID);
        Array.Copy(sTempArr_2, 0, sSendBuffer, sSendBufferIndex, sTempArr_2.Length);
        sSendBufferIndex += (100 + 1);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Sends CG_ZONE_G_ACTION_INFO_1 in the same field order the receive side reads for action
    /// info. It is gated by mWaitForActionPacket, not mWaitForPacketResult, so actions can be sent
    /// while another request is still pending.
    /// </summary>
    public bool T_G_ACTION_INFO_1(int tIndex, 
                                        float tFront, float tCoord_1_X, float tCoord_1_Y, float tCoord_1_Z, float tCoord_2_X, float tCoord_2_Y, float tCoord_2_Z, float tSpeed,
                                        int tSkillIndex = 0, int tTargetObjectSort = 0, int tTargetObjectServerIndex = 0, int tTargetObjectUniqueNumber = 0)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForActionPacket) {
            return false;
        }

        // 4 code bytes + 5 ints (20) + 8 floats (32) = 56 bytes.
        byte[] sSendBuffer = new byte[1 * sizeof(int) + 5 * sizeof(int) + 8 * sizeof(float)];
        byte[] sTempArr = new byte[sizeof(int)];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_ZONE_G_ACTION_INFO_1);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tIndex);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        // BitConverter.GetBytes(float) returns a new 4-byte array that replaces sTempArr, so the
        // same copy pattern works for floats and ints.
        sTempArr = BitConverter.GetBytes(tFront);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_1_X);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_1_Y);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_1_Z);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_2_X);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_2_Y);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_2_Z);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tSpeed);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tSkillIndex);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tTargetObjectSort);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tTargetObjectServerIndex);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tTargetObjectUniqueNumber);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        // Further action packets are refused until mWaitForActionPacket is cleared.
        mWaitForActionPacket = true;
        return true;
    }

    /// <summary>
    /// Sends CG_ZONE_G_ACTION_INFO_2 with the index, facing and one coordinate, 24 bytes in all. It
    /// is refused while an action is pending, but it sets no flag itself, so it can be sent
    /// repeatedly.
    /// </summary>
    public bool T_G_ACTION_INFO_2(int tIndex, 
                                        float tFront, float tCoord_1_X, float tCoord_1_Y, float tCoord_1_Z)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForActionPacket) {
            return false;
        }

        // 4 + 2 × 4 + 3 × 4 = 24, which equals the one int and four floats actually written after
        // the code.
        byte[] sSendBuffer = new byte[1 * sizeof(int) + 2 * sizeof(int) + 3 * sizeof(float)];
        byte[] sTempArr = new byte[sizeof(int)];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_ZONE_G_ACTION_INFO_2);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tIndex);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tFront);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_1_X);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_1_Y);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_1_Z);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        return true;
    }

    /// <summary>
    /// Sends CG_ZONE_COORD with a single position, 16 bytes in all. It checks mWaitForActionPacket
    /// but sets no flag, so repeated position updates are allowed.
    /// </summary>
    public bool T_COORD(float tCoord_1_X, float tCoord_1_Y, float tCoord_1_Z)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForActionPacket) {
            return false;
        }

        byte[] sSendBuffer = new byte[1 * sizeof(int) + 3 * sizeof(float)];
        byte[] sTempArr = new byte[sizeof(int)];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_ZONE_COORD);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tCoord_1_X);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_1_Y);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_1_Z);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        return true;
    }

    /// <summary>
    /// Sends CG_ZONE_HIT as hit state, position, then the other object's sort, index and unique
    /// number, and the hit action and skill indexes, 40 bytes in all. It is blocked while a result
    /// is awaited but sets no wait flag.
    /// </summary>
    public bool T_HIT(int tHitState, 
                                    float tCoord_1_X, float tCoord_1_Y, float tCoord_1_Z, 
                                    int tOtherObjectSort, int tOtherObjectIndex, int tOtherUniqueNumber, int tHitActionIndex, int tHitSkillIndex)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForPacketResult) {
            return false;
        }

        // 4 code bytes + 6 ints (24) + 3 floats (12) = 40 bytes.
        byte[] sSendBuffer = new byte[1 * sizeof(int) + (6 * 1) * sizeof(int) + 3 * sizeof(float)];
        byte[] sTempArr = new byte[sizeof(int)];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_ZONE_HIT);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tHitState);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tCoord_1_X);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_1_Y);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tCoord_1_Z);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(float));
        sSendBufferIndex += sizeof(float);

        sTempArr = BitConverter.GetBytes(tOtherObjectSort);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tOtherObjectIndex);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tOtherUniqueNumber);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tHitActionIndex);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tHitSkillIndex);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        return true;
    }

    /// <summary>
    /// Sends CG_ZONE_REVIVE with the item sort to use. Before building the packet it refreshes the
    /// character equipment panel, clears popups and empties LoseItemFactors. It is refused while
    /// either a result or an action is pending, and sets mWaitForActionPacket on success.
    /// </summary>
    public bool T_REVIVE(int tUseItemSort)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForPacketResult) {
            return false;
        }
        if (mWaitForActionPacket) {
            return false;
        }

        {
            // Exceptions from the UI lookup or refresh are swallowed, so a missing or broken panel
            // never stops the revive request.
            try {
                UIObj sEquipmentPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
                if (null != sEquipmentPanel) {
                    UICharacterPanel sUICharacterPanel = sEquipmentPanel.CurrSceneUIObj.GetComponent<UICharacterPanel>();
                    if (null != sUICharacterPanel) {
                        sUICharacterPanel.Equipment.UpdateEquipmentItem();
                    }
                }
            } catch (Exception) {

            }
        }

        // These UI and list changes happen before the send, so they take effect even if the send
        // then fails.
        if (null != UIController.Instance) {
            UIController.Instance.ClearPopup();
        }

        if (LoseItemFactors != null) {
            LoseItemFactors.Clear();
        }

        // Code plus one int, 8 bytes.
        byte[] sSendBuffer = new byte[1 * sizeof(int) + 1 * sizeof(int)];
        byte[] sTempArr = new byte[sizeof(int)];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_ZONE_REVIVE);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tUseItemSort);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        mWaitForActionPacket = true;
        return true;
    }

    /// <summary>
    /// Sends CG_USE_STAT_POINT with four stat-point values, 20 bytes in all. It is refused while a
    /// result or an item request is pending, and sets mWaitForItemPacket on success.
    /// </summary>
    public bool T_USE_STAT_POINT(int tStatPoint_1, int tStatPoint_2, int tStatPoint_3, int tStatPoint_4)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForPacketResult) {
            return false;
        }
        if (mWaitForItemPacket) {
            return false;
        }

        if (null != UIController.Instance) {
            // The loading indicator is switched on before the packet is built, so it is already
            // showing whether or not the send succeeds.
            UIController.Instance.SetActiveServerLoadingSequence(true);
        }

        // 4 code bytes + 4 ints (16) = 20 bytes.
        byte[] sSendBuffer = new byte[1 * sizeof(int) + (4 * 1) * sizeof(int)];
        byte[] sTempArr = new byte[sizeof(int)];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_USE_STAT_POINT);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tStatPoint_1);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tStatPoint_2);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tStatPoint_3);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tStatPoint_4);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        mWaitForItemPacket = true;
        return true;
    }

    /// <summary>
    /// Sends CG_USE_SKILL_POINT with the point count and the skill number, 12 bytes in all. It uses
    /// the same gating, loading indicator and mWaitForItemPacket handling as T_USE_STAT_POINT.
    /// </summary>
    public bool T_USE_SKILL_POINT(int tSkillPoint, int tSkillNumber)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForPacketResult) {
            return false;
        }
        if (mWaitForItemPacket) {
            return false;
        }

        if (null != UIController.Instance) {
            UIController.Instance.SetActiveServerLoadingSequence(true);
        }

        byte[] sSendBuffer = new byte[1 * sizeof(int) + 2 * sizeof(int)];
        byte[] sTempArr = new byte[sizeof(int)];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_USE_SKILL_POINT);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tSkillPoint);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tSkillNumber);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        mWaitForItemPacket = true;
        return true;
    }

    /// <summary>
    /// Sends CG_OUTLAW_STATE with one int, 8 bytes in all. It is refused while a result or an item
    /// request is pending and shows no loading indicator. It shares mWaitForItemPacket with the
    /// stat and skill requests, so it blocks them until that flag is cleared.
    /// </summary>
    public bool T_OUTLAW_STATE(int tOutlawState)
    {
        if (mSocket == null) {
            return false;
        }
        if (mWaitForPacketResult) {
            return false;
        }
        if (mWaitForItemPacket) {
            return false;
        }

        byte[] sSendBuffer = new byte[1 * sizeof(int) + 1 * sizeof(int)];
        byte[] sTempArr = new byte[sizeof(int)];

        int sSendBufferIndex = 0;

        sTempArr = BitConverter.GetBytes((int)E_PACKET.CG_OUTLAW_STATE);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        sTempArr = BitConverter.GetBytes(tOutlawState);
        Array.Copy(sTempArr, 0, sSendBuffer, sSendBufferIndex, sizeof(int));
        sSendBufferIndex += sizeof(int);

        //--------------------------------------------------

        int nNumOfData = sSendBufferIndex;
        int nSendDataOffset = 0;

        while (nNumOfData > 0) {
            int nSent;
            try {
                nSent = mSocket.Send(sSendBuffer, nSendDataOffset, nNumOfData, SocketFlags.None);
            } catch (Exception e) {
                e.ToString();
                Debug.Log(e.ToString());

                mNetworkErrorState = true;

                Close();
                return false;
            }
            nNumOfData -= nSent;
            nSendDataOffset += nSent;
        }
        mWaitForItemPacket = true;
        return true;
    }
}
