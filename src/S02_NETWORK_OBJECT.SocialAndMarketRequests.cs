/*
 * Builds fixed-size binary request packets and writes them to the shared socket, one public method
 * per kind of request, each returning true only when its whole packet has been handed to the
 * socket. Each method first checks that a socket exists and that its pending flag is clear. It
 * then packs a 4-byte identifier, 4-byte integers and fixed-width UTF-8 text fields into one
 * zero-filled array, and pushes the array out through a loop that repeats Send until no bytes
 * remain. Three flags shared across the class gate the traffic: a general pending-reply flag, an
 * item flag and a gold flag. A method sets its flag only after a complete send, and none of these
 * methods clears a flag. A send exception sets the network error state and closes the connection.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Text;
using System;
using UnityEngine.UI;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
//==============================================================================
    // 아이템 패킷
//==============================================================================
    public bool T_ITEM_SOCKET(int tOperationSort, int tObjectEquipInfoIndex, int tObjectInventoryInfoIndex, int tStoneInventoryInfoIndex)
    {
        // Every sender first returns false when there is no socket, so callers can treat false as
        // "nothing was sent" and keep their own state unchanged.
        if (mSocket == null)
            return false;

        // While an earlier request still awaits its reply, nothing new goes out. The flag is only
        // set here after a full send; clearing it is left to the reply handling.
        if (mWaitForPacketResult == true)
            return false;

        // Item requests also wait on their own item flag, so a second item action cannot be sent
        // until the first one's reply has cleared it.
        if (mWaitForItemPacket == true)
            return false;

        // Layout: identifier plus four ints at 4 bytes each, so 5 × 4 = 20 bytes. The size must
        // match the sum of the index steps below, or the copies overrun or trailing bytes go out
        // as zeros.
        int tSendPacketSize = 20;
        // A new array is zero-filled. Any byte the writes below skip, such as the unused tail of a
        // text field, reaches the server as zero.
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(35);
        // BitConverter.GetBytes(int) yields four bytes in the machine's byte order, as reported by
        // BitConverter.IsLittleEndian. Each copy lands at the current index. Here that gives
        // identifier 35 at offset 0, then the four arguments at offsets 4, 8, 12 and 16.
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The argument is written unchanged and unchecked, negative values included: on a
        // little-endian machine -1 becomes FF FF FF FF.
        bsendMessage = System.BitConverter.GetBytes((int)tOperationSort);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tObjectEquipInfoIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tObjectInventoryInfoIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tStoneInventoryInfoIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        // After the fifth write index is 20, equal to tSendPacketSize. The send loop takes its
        // byte count from index, not from the array length, so the two must agree.
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        // Send may accept fewer bytes than asked. This loop resends from the new offset until the
        // whole packet has gone out, so the server never receives half a packet followed by the
        // next one.
        int nTotalSendNum = index;
        int nSendOffset = 0;
        // Worked trace for a 20-byte packet: if the first Send accepts 12 bytes, nTotalSendNum
        // drops to 8 and nSendOffset rises to 12, and the next pass sends bytes 12 to 19. When
        // Send takes everything at once, the loop runs a single pass.
        while (nTotalSendNum > 0)
        {
            try
            {
                // Offset and count always cover exactly the unsent tail: the two always add up to
                // the packet size.
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                // Any socket exception marks the connection as failed and closes it. The method
                // then returns false, so the caller sees the same result as an early refusal.
                exception.ToString();
                // The error state is recorded before Close runs, and the method returns false
                // without setting the item flag.
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // The item flag is set only after every byte has been sent. A failed send leaves it clear,
        // so a retry is not blocked.
        mWaitForItemPacket = true;
        // True means only that every byte went to the socket. The outcome of the item action comes
        // back later in a reply.
        return true;
    }

    // Chat
    public bool T_CHAT(int tChatType, string tChatInfo, string tAvatarName)
    {
        // Chat checks only the general pending flag. It neither sets a wait flag nor shows the
        // loading screen, so chat can be sent again right away.
        if (mSocket == null)
            return false;

        // Chat looks at neither the item flag nor the gold flag, so a chat line can go out while
        // an item or purchase request is still pending.
        if (mWaitForPacketResult == true)
            return false;

        // 4 + 4 + 101 + 21 = 130. The string fields have fixed widths, so later fields sit at
        // fixed offsets: the name always starts at byte 109.
        int tSendPacketSize = 130;
        // Fixed offsets: identifier 36 at 0, chat type at 4, text in bytes 8 to 108, avatar name
        // in bytes 109 to 129.
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        byte[] bsendMessageSub_1 = new byte[101];
        byte[] bsendMessageSub_2 = new byte[21];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(36);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The chat type is copied raw with no range check. Its meaning is left to the receiving
        // side.
        bsendMessage = System.BitConverter.GetBytes(tChatType);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // Only the encoded bytes are copied, cut to the 101-byte field on a character boundary. The
        // rest of the field stays zero from the array allocation, and that zero padding ends the
        // text on the wire.
        bsendMessageSub_1 = System.Text.Encoding.UTF8.GetBytes(tChatInfo);
        // Worked case: a 103-byte message whose last character is a 3-byte sequence at bytes 99 to
        // 101. tChatLength starts at 101. Byte 101 is a continuation byte, so it steps to 100.
        // Byte 100 is one too, so it steps to 99. Byte 99 is the lead byte, so 99 bytes are copied
        // and no half character is sent.
        int tChatLength = Math.Min(bsendMessageSub_1.Length, 101);
        // (b & 0xC0) == 0x80 matches UTF-8 continuation bytes. The first test stops the walk when
        // the whole text fits, so a message of 101 bytes or fewer is copied in full with no
        // trimming.
        while (tChatLength < bsendMessageSub_1.Length && (bsendMessageSub_1[tChatLength] & 0xC0) == 0x80)
            tChatLength--;
        Array.Copy(bsendMessageSub_1, 0, btempData, index, tChatLength);
        // The index moves by the full field width, not by the encoded length, so the next field's
        // offset does not depend on the message text.
        index += 101;

        // The name goes into a 21-byte field at offset 109. Unused bytes stay zero.
        bsendMessageSub_2 = System.Text.Encoding.UTF8.GetBytes(tAvatarName);
        // Unlike the text, the name is not trimmed. Its encoded length has to fit the 21 bytes
        // that remain before the end of the 130-byte array, because Array.Copy throws rather than
        // writing past the end, and that throw happens before any send.
        Array.Copy(bsendMessageSub_2, 0, btempData, index, bsendMessageSub_2.Length);
        index += 21;
//------------------------------------------------------------- Write Message

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        // index is 4 + 4 + 101 + 21 = 130 here, so the full packet goes out, including the zero
        // padding of both text fields.
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            // Same partial-send handling as the other senders: the remaining count and the offset
            // move together, and their sum stays 130.
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }
        // No wait flag is set, so no reply is waited for before the next chat.
        return true;
    }

//==============================================================================
    // 게임 업무 패킷
//==============================================================================
    // Quest
    public bool T_QUEST(int tSort)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // Quest and item requests both set and check the item flag, so after either one is sent
        // the other is refused until that flag is cleared.
        if (mWaitForItemPacket == true)
            return false;

        // 4 + 4 = 8 bytes: identifier 37 at offset 0, then tSort at offset 4.
        int tSendPacketSize = 8;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(37);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // tSort is sent as given. Nothing here limits its range.
        bsendMessage = System.BitConverter.GetBytes(tSort);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // The quest send sets the item flag, not the general one. Other requests that check only
        // the general flag can still go out while it is set.
        mWaitForItemPacket = true;
        // The returned true lets the caller know that the item flag is now held for this quest
        // request.
        return true;
    }

    // community
    public bool T_COMMUNITY(int tSort, int tObjectServerIndex, int tObjectUniqueNumber)
    {
        if (mSocket == null)
            return false;

        // Both refusals come before the loading screen call, so a refused community request
        // returns false with no change to the UI.
        if (mWaitForPacketResult == true)
            return false;

        // The loading screen is shown before the packet is built, so the player sees feedback even
        // if the send then fails.
        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // 4 × 4 = 16 bytes: identifier 38 at 0, sort at 4, server index at 8, unique number at 12.
        int tSendPacketSize = 16;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(38);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tSort);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The server index and the unique number are written in that order. Together with the sort
        // value they are sent exactly as passed in.
        bsendMessage = System.BitConverter.GetBytes((int)tObjectServerIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tObjectUniqueNumber);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // The general flag is set only after a complete send. Until the reply clears it, every
        // sender that checks it refuses.
        mWaitForPacketResult = true;

        // True here means the general flag is now set. Until a reply clears it, every sender in
        // this class except the gold purchase refuses.
        return true;
    }

    // party (create)
    public bool T_PARTY_CREATE(int tMemberNum, int tItemRule, int tSerachRule)
    {
        // This refusal happens before the loading call below, so an unconnected client never shows
        // the loading screen for a party request.
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // The loading call is skipped when no UIController instance exists. The packet is still
        // built and sent in that case.
        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // 16 bytes: identifier 39 at 0, then member count, item rule and search rule at offsets 4,
        // 8 and 12.
        int tSendPacketSize = 16;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(39);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The three settings go out as raw ints in this fixed order, and none of them is checked
        // here.
        bsendMessage = System.BitConverter.GetBytes((int)tMemberNum);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tItemRule);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tSerachRule);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // Party creation holds the general flag like the community request, so no other general
        // request can follow until the reply arrives.
        mWaitForPacketResult = true;
        return true;
    }

    // party (option)
    public bool T_PARTY_OPTION(int tMemberNum, int tItemRule, int tSerachRule)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // Same 16-byte layout as the create request, differing only in identifier 40. The field
        // order of the two packets has to stay matched.
        int tSendPacketSize = 16;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(40);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // Member count, item rule and search rule sit at offsets 4, 8 and 12, the same positions
        // as in the create packet.
        bsendMessage = System.BitConverter.GetBytes((int)tMemberNum);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tItemRule);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tSerachRule);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // After this succeeds, the loading screen stays up and the general flag stays set, since
        // neither is reset in this method.
        mWaitForPacketResult = true;
        return true;
    }

    // party (gather)
    public bool T_PARTY_GATHER()
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // An identifier-only packet of 4 bytes (identifier 41). The request carries no arguments.
        int tSendPacketSize = 4;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(41);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // Even with no payload, the gather request holds the general flag until a reply clears it.
        mWaitForPacketResult = true;
        return true;
    }

    // party (search)
    public bool T_PARTY_SEARCH()
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // Another 4-byte identifier-only packet, with identifier 42.
        int tSendPacketSize = 4;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(42);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // A successful search sets the general flag, so a second search is refused while the first
        // is still unanswered.
        mWaitForPacketResult = true;
        return true;
    }

    // party (enter)
    public bool T_PARTY_ENTER(string tPartyName)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // 4 + 21 = 25.
        int tSendPacketSize = 25;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        byte[] bsendMessageSub_2 = new byte[21];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(43);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The party name is encoded as UTF-8 and copied at offset 4. Its encoded length must fit
        // the 21 bytes left in the 25-byte array, or Array.Copy throws before the send.
        bsendMessageSub_2 = System.Text.Encoding.UTF8.GetBytes(tPartyName);
        Array.Copy(bsendMessageSub_2, 0, btempData, index, bsendMessageSub_2.Length);
        // Moving index by the full 21 bytes makes the send length 25 whatever the name's length. A
        // short name is followed by zeros.
        index += 21;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        mWaitForPacketResult = true;
        return true;
    }

    // party (insert)
    public bool T_PARTY_INSERT()
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // A 4-byte packet made of identifier 44 alone.
        int tSendPacketSize = 4;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(44);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // The insert request takes the general flag after a complete send, like the other party
        // requests that show the loading screen.
        mWaitForPacketResult = true;
        return true;
    }

    // party (member)
    public bool T_PARTY_MEMBER()
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // The member request shows no loading screen and sets no flag. It is only refused while
        // another general request is pending, so it can be sent repeatedly.
        int tSendPacketSize = 4;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(45);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }
        // Returns without setting a wait flag, so no reply is awaited.
        return true;
    }

    // party (leave)
    public bool T_PARTY_LEAVE()
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // A 4-byte packet made of identifier 46 alone.
        int tSendPacketSize = 4;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(46);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // The leave request holds the general flag and leaves the loading screen on. Both wait for
        // the reply handling.
        mWaitForPacketResult = true;
        return true;
    }

    // party (banish)
    public bool T_PARTY_BANISH(string tAvatarName)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // 4 + 21 = 25 bytes: identifier 47 at 0, avatar name in bytes 4 to 24.
        int tSendPacketSize = 25;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        byte[] bsendMessageSub_2 = new byte[21];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(47);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The target name is encoded as UTF-8 and copied untrimmed. It must be 21 bytes or less,
        // and any unused bytes stay zero.
        bsendMessageSub_2 = System.Text.Encoding.UTF8.GetBytes(tAvatarName);
        Array.Copy(bsendMessageSub_2, 0, btempData, index, bsendMessageSub_2.Length);
        index += 21;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        mWaitForPacketResult = true;
        return true;
    }

    // party (summon)
    public bool T_PARTY_SUMMON(string tAvatarName)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // Same 25-byte shape as the banish packet, with identifier 48. Only the identifier tells
        // the two requests apart.
        int tSendPacketSize = 25;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        byte[] bsendMessageSub_2 = new byte[21];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(48);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // As in the banish request, the untrimmed name needs to fit the 21-byte field that ends
        // the array.
        bsendMessageSub_2 = System.Text.Encoding.UTF8.GetBytes(tAvatarName);
        Array.Copy(bsendMessageSub_2, 0, btempData, index, bsendMessageSub_2.Length);
        index += 21;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        mWaitForPacketResult = true;
        return true;
    }

    // party (summon answer)
    public bool T_PARTY_SUMMON_ANSWER(int tZoneNumber)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // 8 bytes: identifier 49 at offset 0, zone number at offset 4.
        int tSendPacketSize = 8;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(49);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The zone number is passed through unchecked and goes out as a raw int.
        bsendMessage = System.BitConverter.GetBytes((int)tZoneNumber);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // The answer holds the general flag just as the summon request does.
        mWaitForPacketResult = true;
        return true;
    }

    // market (register)
    public bool T_MARKET_REGISTER(int tInventoryInfoIndex, int tDuplication, int tGoldMoney, int tSilverMoney)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // 5 × 4 = 20 bytes: identifier 50, then inventory index, duplication, gold and silver at
        // offsets 4, 8, 12 and 16. No loading screen is shown for market requests.
        int tSendPacketSize = 20;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(50);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tInventoryInfoIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // tDuplication and both money amounts are copied without any range or sign check, so zero
        // or negative values go out as given.
        bsendMessage = System.BitConverter.GetBytes((int)tDuplication);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tGoldMoney);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tSilverMoney);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        mWaitForPacketResult = true;

        // Message 31 is broadcast with true only after the send succeeded and the pending flag was
        // set. Listeners are not notified when the request was refused or failed.
        BroadCastMessenger<bool>.Broadcast(31, true);

        // The broadcast comes before the return, so listeners of message 31 run while the general
        // flag is already set.
        return true;
    }

    // market (search)
    public bool T_MARKET_SEARCH(int tSearchType, int tItemTribe, int tItemType, int tItemCategory_1, int tItemCategory_2, int tItemCategory_3, int tItemLowLevel, int tItemHighLevel)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // The filters go out in parameter order, and the server reads them by position. Reordering
        // the writes changes their meaning.
        int tSendPacketSize = 36;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(51);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // Offsets: search type 4, tribe 8, item type 12, categories 16, 20 and 24, level bounds 28
        // and 32. That makes 9 × 4 = 36 bytes.
        bsendMessage = System.BitConverter.GetBytes((int)tSearchType);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tItemTribe);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tItemType);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tItemCategory_1);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tItemCategory_2);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tItemCategory_3);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The low and high level bounds are written as given. Nothing here requires low to be at
        // most high.
        bsendMessage = System.BitConverter.GetBytes((int)tItemLowLevel);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tItemHighLevel);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                // The market senders also write the exception text to the Unity log before
                // closing.
                Debug.Log(exception.ToString());
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // Unlike register, buy and collect, a successful search sends no message 31 broadcast. It
        // only sets the general flag.
        mWaitForPacketResult = true;
        return true;
    }

    // market (buy)
    public bool T_MARKET_BUY(int tMarketInfoIndex, int tInventoryInfoIndex)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // 3 × 4 = 12 bytes: identifier 52, market index at 4, inventory index at 8.
        int tSendPacketSize = 12;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(52);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tMarketInfoIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tInventoryInfoIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                // The Debug.Log call here is the only logging in this catch block.
                Debug.Log(exception.ToString());
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        mWaitForPacketResult = true;
        // The same broadcast of message 31 with true as register and collect, sent only after a
        // complete send.
        BroadCastMessenger<bool>.Broadcast(31, true);

        return true;
    }

    // market (collect)
    public bool T_MARKET_COLLECT(int tMarketInfoIndex, int tInventoryInfoIndex)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // Same 12-byte layout as the buy packet, with identifier 53. The market index comes before
        // the inventory index in both.
        int tSendPacketSize = 12;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(53);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tMarketInfoIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tInventoryInfoIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                Debug.Log(exception.ToString());
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        mWaitForPacketResult = true;
        // The collect request notifies message 31 listeners the same way the register and buy
        // requests do.
        BroadCastMessenger<bool>.Broadcast(31, true);

        return true;
    }

    // buy gold money
    public bool T_BUY_GOLD_MONEY(int tGoldMoneySize, string tProductID, string tPurchaseToken)
    {
        if (mSocket == null)
            return false;

        // This request is gated only by its own gold flag. It does not check the general pending
        // flag, so it can go out while another request is still pending.
        if (mWaitForGoldPacket == true)
            return false;

        if (UIController.Instance != null)
            UIController.Instance.SetActiveServerLoadingSequence(true);

        // 4 + 4 + 101 + 1001 = 1110. The token starts at byte 109.
        int tSendPacketSize = 1110;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        byte[] bsendMessageSub_1 = new byte[101];
        byte[] bsendMessageSub_2 = new byte[1001];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(77);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tGoldMoneySize);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The product ID is encoded as UTF-8 into the 101-byte field at offset 8 without trimming.
        // Any unused bytes stay zero.
        bsendMessageSub_1 = System.Text.Encoding.UTF8.GetBytes(tProductID);
        Array.Copy(bsendMessageSub_1, 0, btempData, index, bsendMessageSub_1.Length);
        index += 101;

        // The purchase token goes into the 1001-byte field at offset 109, which ends exactly at
        // byte 1110. Its encoded length must stay within 1001 bytes for the copy to succeed.
        bsendMessageSub_2 = System.Text.Encoding.UTF8.GetBytes(tPurchaseToken);
        Array.Copy(bsendMessageSub_2, 0, btempData, index, bsendMessageSub_2.Length);
        index += 1001;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        // At 1110 bytes this is the largest packet here, and the one most likely to need several
        // passes of the send loop.
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // The gold flag is set only after the full 1110 bytes have been sent.
        mWaitForGoldPacket = true;
        return true;
    }

    // coupon
    public bool T_COUPON(string tCoupon)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // 4 + 21 = 25 bytes: identifier 78 at 0, coupon text at 4.
        int tSendPacketSize = 25;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        byte[] bsendMessageSub_2 = new byte[21];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(78);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessageSub_2 = System.Text.Encoding.UTF8.GetBytes(tCoupon);
        // Unlike the other text fields, the coupon's length is checked first. Text over 21 encoded
        // bytes returns false before any send, with no flag set. Exactly 21 bytes fills the field
        // with no zero byte after it.
        if (bsendMessageSub_2.Length > 21)
            return false;
        Array.Copy(bsendMessageSub_2, 0, btempData, index, bsendMessageSub_2.Length);
        index += 21;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // The flag is set only on the path that passed the length check and sent all 25 bytes.
        mWaitForPacketResult = true;
        return true;
    }

    // news
    public bool T_NEWS(int tSort, int tItemIndex, int tImprove, int tMelt, int tExperience)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // 6 × 4 = 24 bytes: identifier 79, then sort, item index, improve, melt and experience at
        // offsets 4 through 20.
        int tSendPacketSize = 24;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(79);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tSort);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tItemIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The improve, melt and experience values are sent exactly as passed in, with no checks
        // here.
        bsendMessage = System.BitConverter.GetBytes((int)tImprove);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tMelt);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tExperience);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }
        // No wait flag is set, so news can be sent repeatedly without waiting for a reply.
        return true;
    }

    // get mailbox info
    public bool T_GET_MAILBOX_INFO()
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // A 4-byte packet carrying only identifier 80.
        int tSendPacketSize = 4;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(80);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // While the mailbox info request is pending, the general flag blocks the
        // mailbox-to-inventory request as well, because that request checks this flag too.
        mWaitForPacketResult = true;
        return true;
    }

    // mailbox to inventory
    public bool T_MAILBOX_TO_INVENTORY(int tMailboxInfoIndex, int tInventoryInfoIndex)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // The mailbox move checks both flags, like the item and quest requests, so it waits for
        // any pending item reply.
        if (mWaitForItemPacket == true)
            return false;

        // 12 bytes: identifier 81, mailbox index at 4, inventory index at 8.
        int tSendPacketSize = 12;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(81);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tMailboxInfoIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        bsendMessage = System.BitConverter.GetBytes((int)tInventoryInfoIndex);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }
        // It sets the item flag, like other item moves, so further item actions wait for this
        // reply.
        mWaitForItemPacket = true;
        return true;
    }

    // auction
    public bool T_AUCTION(int tGoldMoneySize)
    {
        if (mSocket == null)
            return false;

        if (mWaitForPacketResult == true)
            return false;

        // 8 bytes: identifier 82 at offset 0, gold amount at offset 4.
        int tSendPacketSize = 8;
        byte[] btempData = new byte[tSendPacketSize];
        byte[] bsendMessage = new byte[4];
        int index = 0;

//------------------------------------------------------------- Write Identifier
        bsendMessage = System.BitConverter.GetBytes(82);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;

        // The gold amount is an int written unchecked. A zero or negative value is sent as given.
        bsendMessage = System.BitConverter.GetBytes((int)tGoldMoneySize);
        Array.Copy(bsendMessage, 0, btempData, index, 4);
        index += 4;
//------------------------------------------------------------- Write Identifier

//===================================================================== SEND ITEM PCKET
        int bytesSent;
        int nTotalSendNum = index;
        int nSendOffset = 0;
        while (nTotalSendNum > 0)
        {
            try
            {
                bytesSent = mSocket.Send(btempData, nSendOffset, nTotalSendNum, SocketFlags.None);
            }
            catch (Exception exception)
            {
                exception.ToString();
                mNetworkErrorState = true;
                Close();
                return false;
            }
            nTotalSendNum -= bytesSent;
            nSendOffset += bytesSent;
        }

        // The auction request takes the general flag, so it blocks every sender that checks that
        // flag until its reply clears it.
        mWaitForPacketResult = true;
        return true;
    }
}
