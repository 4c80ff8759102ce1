/*
 * Builds and sends client requests over the class's shared socket mSocket: item use and moves,
 * hotkeys, community and auto-hunt options, shop and rank queries, and item upgrades. Every method
 * first returns false without sending if mSocket is null or if mWaitForPacketResult or
 * mWaitForItemPacket is set. It then packs a 4-byte command number and 4-byte integer arguments
 * into a fixed-size buffer and calls Socket.Send in a loop until every byte is written. A send
 * exception sets mNetworkErrorState, calls Close and returns false. A full send sets
 * mWaitForItemPacket, so no further request from these methods goes out until that flag is
 * cleared.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    #region COMMAND_15
    /// <summary>
    /// Sends command 15 with the life and mana ratio values in a 12-byte request: the code at
    /// offset 0, the life ratio at 4 and the mana ratio at 8. The ratios are written as given with
    /// no range check, so any clamping must happen in the caller. It turns on the server loading
    /// indicator before sending and returns true only once all 12 bytes have been handed to the
    /// socket.
    /// </summary>
    public bool T_AUTO_RECOVERY_RATIO(int tAutoRecoveryLifeRatio, int tAutoRecoveryManaRatio)
    {
        // Each guard returns false with nothing sent and no flag changed, so a false result does
        // not tell the caller which condition blocked the request.
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        // mWaitForItemPacket is the flag these methods set themselves after a send, so at most one
        // of these requests is pending at a time.
        if (true == mWaitForItemPacket)
            return false;

        // The loading indicator is shown before the bytes go out; if the send then fails, nothing
        // in this method turns it off again.
        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // The buffer holds 4 bytes per field: one command code plus two arguments, 3 × 4 = 12.
        // tIndex ends at exactly the buffer length, and the send loop uses that value as its
        // total.
        byte[] tSendBuffer = new byte[12];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        // BitConverter.GetBytes gives each int in the host machine's byte order, so the receiver
        // must read the fields in that same order. Each statement copies four bytes and advances
        // tIndex by four.
        tByteArray = BitConverter.GetBytes(15); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tAutoRecoveryLifeRatio); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tAutoRecoveryManaRatio); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        // tStartIndex is the next unsent byte and tRemainSize the count still owed; both start
        // from the full packet.
        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        // Socket.Send may accept fewer bytes than requested, so the loop sends the remaining tail.
        // Example: if the first call returns 5 of 12, the next call sends 7 bytes starting at
        // offset 5, and the loop ends when tRemainSize reaches 0.
        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                Debug.Log(ex.ToString());
                // On failure the error flag is raised and the connection closed before returning
                // false. mWaitForItemPacket is left unchanged, so a failed send does not leave
                // later requests blocked on that flag.
                mNetworkErrorState = true;
                Close();
                return false;
            }

            // Advancing by the count Send returned keeps bytes already written from being sent
            // twice.
            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        // This is set only after the whole packet has gone out. Until it is reset, every method
        // here refuses new requests at its guard.
        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Sends command 16 with a single hotkey slot value in an 8-byte packet (code plus one field).
    /// Unlike the hotkey setters, it does not turn on the server loading indicator.
    /// </summary>
    public bool T_USE_ITEM_HOTKEY(int tItemHotkeySort)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        byte[] tSendBuffer = new byte[8];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        // There are only two fields here, so tIndex ends at 8, which matches the buffer size.
        tByteArray = BitConverter.GetBytes(16); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tItemHotkeySort); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                Debug.Log(ex.ToString());
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Sends command 17, binding an item index to a hotkey slot. The slot value goes at offset 4
    /// and the item index at offset 8. Fields are identified by position alone, so swapping the
    /// arguments sends them in swapped slots.
    /// </summary>
    public bool T_SET_ITEM_HOTKEY(int tItemHotkeySort, int tItemIndex)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[12];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(17); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tItemHotkeySort); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tItemIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                Debug.Log(ex.ToString());
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Uses the same 12-byte layout as T_SET_ITEM_HOTKEY but with command 18 and a skill index in
    /// the last field. Only the leading code tells the two requests apart.
    /// </summary>
    public bool T_SET_SKILL_HOTKEY(int tSkillHotkeySort, int tSkillIndex)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[12];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(18); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tSkillHotkeySort); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tSkillIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                Debug.Log(ex.ToString());
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }

    /// <summary>
    /// Sends command 19 with an option position and its new value. Because the parameter is named
    /// tIndex, the write cursor here is tIndex2; confusing the two would use the option position as
    /// the packet length.
    /// </summary>
    public bool T_SET_COMMUNITY_OPTION_INFO(int tIndex, int tValue)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[12];
        byte[] tByteArray = new byte[4];
        int tIndex2 = 0;

        tByteArray = BitConverter.GetBytes(19); Array.Copy(tByteArray, 0, tSendBuffer, tIndex2, 4); tIndex2 += 4;
        tByteArray = BitConverter.GetBytes(tIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex2, 4); tIndex2 += 4;
        tByteArray = BitConverter.GetBytes(tValue); Array.Copy(tByteArray, 0, tSendBuffer, tIndex2, 4); tIndex2 += 4;

        int tStartIndex = 0;
        // tIndex2, not the parameter tIndex, holds the packet length of 12.
        int tRemainSize = tIndex2;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                Debug.Log(ex.ToString());
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Sends command 20, with the same position/value layout and the same cursor naming as
    /// T_SET_COMMUNITY_OPTION_INFO.
    /// </summary>
    public bool T_SET_AUTO_HUNT_INFO(int tIndex, int tValue)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[12];
        byte[] tByteArray = new byte[4];
        int tIndex2 = 0;

        tByteArray = BitConverter.GetBytes(20); Array.Copy(tByteArray, 0, tSendBuffer, tIndex2, 4); tIndex2 += 4;
        tByteArray = BitConverter.GetBytes(tIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex2, 4); tIndex2 += 4;
        tByteArray = BitConverter.GetBytes(tValue); Array.Copy(tByteArray, 0, tSendBuffer, tIndex2, 4); tIndex2 += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex2;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                Debug.Log(ex.ToString());
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    
    /// <summary>
    /// Sends command 21 naming one inventory slot and an optional second slot. When the second slot
    /// is omitted, -1 is written at offset 8, so the packet is 12 bytes whether one or two slots
    /// are given.
    /// </summary>
    public bool T_USE_INVENTORY_ITEM(int tInventoryInfoIndex_1, int tInventoryInfoIndex_2 = -1)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        byte[] tSendBuffer = new byte[12];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(21); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tInventoryInfoIndex_1); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tInventoryInfoIndex_2); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        // Here the loading indicator is turned on after the buffer is built rather than before.
        // The order does not change what is sent, because packing touches only local arrays.
        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                // This handler does not pass the exception to Debug.Log. Only the error flag and
                // Close record the failure.
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Sends command 22 with an inventory slot and a tDuplication count, both written as given in a
    /// 12-byte packet.
    /// </summary>
    public bool T_INVENTORY_TO_WORLD(int tInventoryInfoIndex, int tDuplication)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[12];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(22); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tDuplication); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    
    /// <summary>
    /// Sends command 23, moving an inventory slot into an equip slot. It also checks
    /// mWaitForActionPacket and, on success, sets it along with mWaitForItemPacket. While this
    /// request is pending, both item requests and anything gated on the action flag are refused.
    /// </summary>
    public bool T_INVENTORY_TO_EQUIP(int tInventoryInfoIndex, int tEquipInfoIndex)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        // An outstanding action request blocks equipment changes too.
        if (true == mWaitForActionPacket)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[12];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(23); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tEquipInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        // Both flags are set together. Each equip method checks both, so both must be cleared
        // before either can send again.
        mWaitForActionPacket = true;
        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Sends command 24, the reverse move. The equip slot comes first at offset 4 and the inventory
    /// slot at offset 8, the opposite field order from command 23.
    /// </summary>
    public bool T_EQUIP_TO_INVENTORY(int tEquipInfoIndex, int tInventoryInfoIndex)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForActionPacket)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[12];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(24); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tEquipInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForActionPacket = true;
        mWaitForItemPacket = true;

        return true;
    }
    
    /// <summary>
    /// Sends command 25 with three fields, so the buffer is 4 + 3 × 4 = 16 bytes: inventory slot at
    /// offset 4, count at 8, then trade slot at 12.
    /// </summary>
    public bool T_INVENTORY_TO_TRADE(int tInventoryInfoIndex, int tDuplication, int tTradeInfoIndex)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[16];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(25); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tDuplication); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tTradeInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Sends command 26, the reverse of command 25. The source trade slot is at offset 4, the count
    /// at 8 and the destination inventory slot at 12.
    /// </summary>
    public bool T_TRADE_TO_INVENTORY(int tTradeInfoIndex, int tDuplication, int tInventoryInfoIndex)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[16];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(26); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tTradeInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tDuplication); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    
    /// <summary>
    /// Sends command 27 with an inventory slot and a count in a 12-byte packet.
    /// </summary>
    public bool T_INVENTORY_TO_SHOP(int tInventoryInfoIndex, int tDuplication)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[12];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(27); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tDuplication); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Sends command 28 with four fields: shop type, item index, count and destination slot. That
    /// makes 5 × 4 = 20 bytes, and tIndex reaches 20 after the last copy, matching the buffer.
    /// </summary>
    public bool T_SHOP_TO_INVENTORY(int tShopType, int tItemIndex, int tDuplication, int tInventoryInfoIndex)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[20];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(28); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tShopType); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tItemIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tDuplication); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    
    /// <summary>
    /// Sends command 29 with no arguments, so the packet is just the 4-byte code. It shows no
    /// loading indicator, unlike the silver request.
    /// </summary>
    public bool T_DEMAND_SHOP_GOLD_INFO()
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        byte[] tSendBuffer = new byte[4];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(29); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Sends command 30, a 4-byte code-only request like command 29 but with the loading indicator
    /// and exception logging.
    /// </summary>
    public bool T_DEMAND_SHOP_SILVER_INFO()
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        if (null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        byte[] tSendBuffer = new byte[4];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(30); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                Debug.Log(ex.ToString());
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    
    /// <summary>
    /// Sends command 31, also code-only and without a loading indicator or logging. It still sets
    /// mWaitForItemPacket, so a rank query blocks item requests until that flag is cleared.
    /// </summary>
    public bool T_DEMAND_RANK_INFO()
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        byte[] tSendBuffer = new byte[4];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(31); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    #endregion

    #region COMMAND_32
    /// <summary>
    /// Sends command 32 with two target indices and ten stone indices, 13 fields in all, so 13 × 4
    /// = 52 bytes. All twelve values are written unchanged and in order, so whatever the caller
    /// passes for unused stone slots is what goes on the wire.
    /// </summary>
    public bool T_ITEM_IMPROVE(int tObjectEquipInfoIndex, int tObjectInventoryInfoIndex, int tStoneInventoryInfoIndex_1, int tStoneInventoryInfoIndex_2, int tStoneInventoryInfoIndex_3, int tStoneInventoryInfoIndex_4, int tStoneInventoryInfoIndex_5, int tStoneInventoryInfoIndex_6, int tStoneInventoryInfoIndex_7, int tStoneInventoryInfoIndex_8, int tStoneInventoryInfoIndex_9, int tStoneInventoryInfoIndex_10)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        // 52 must stay equal to 4 × (1 + number of arguments). Adding a parameter without growing
        // the buffer makes Array.Copy throw ArgumentException before anything is sent.
        byte[] tSendBuffer = new byte[52];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(32); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tObjectEquipInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tObjectInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        // Stone 1 lands at offset 12, and each following stone is 4 bytes further on, up to stone
        // 10 at offset 48.
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_1); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_2); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_3); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_4); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_5); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_6); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_7); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_8); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_9); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_10); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Sends command 33 with the equip index, inventory index and four stone indices: 7 fields in
    /// 28 bytes, with the stones at offsets 12 through 24.
    /// </summary>
    public bool T_ITEM_LEVEL_UP(int tObjectEquipInfoIndex, int tObjectInventoryInfoIndex, int tStoneInventoryInfoIndex_1, int tStoneInventoryInfoIndex_2, int tStoneInventoryInfoIndex_3, int tStoneInventoryInfoIndex_4)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        byte[] tSendBuffer = new byte[28];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(33); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tObjectEquipInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tObjectInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_1); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_2); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_3); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex_4); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        mWaitForItemPacket = true;

        return true;
    }
    /// <summary>
    /// Sends command 34 with the same two target indices and a single stone index: 4 fields in 16
    /// bytes.
    /// </summary>
    public bool T_ITEM_MELT(int tObjectEquipInfoIndex, int tObjectInventoryInfoIndex, int tStoneInventoryInfoIndex)
    {
        if (null == mSocket)
            return false;

        if (true == mWaitForPacketResult)
            return false;

        if (true == mWaitForItemPacket)
            return false;

        byte[] tSendBuffer = new byte[16];
        byte[] tByteArray = new byte[4];
        int tIndex = 0;

        tByteArray = BitConverter.GetBytes(34); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tObjectEquipInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tObjectInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;
        tByteArray = BitConverter.GetBytes(tStoneInventoryInfoIndex); Array.Copy(tByteArray, 0, tSendBuffer, tIndex, 4); tIndex += 4;

        int tStartIndex = 0;
        int tRemainSize = tIndex;
        int tSendSize = 0;

        do
        {
            try
            {
                tSendSize = mSocket.Send(tSendBuffer, tStartIndex, tRemainSize, SocketFlags.None);
            }
            catch (System.Exception ex)
            {
                ex.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }

            tStartIndex += tSendSize;
            tRemainSize -= tSendSize;

        } while (0 < tRemainSize);

        // As with the other requests here, no reply is awaited. The method returns once the bytes
        // are written and leaves the pending flag set.
        mWaitForItemPacket = true;

        return true;
    }
    #endregion


}
