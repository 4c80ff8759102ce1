/*
 * Builds fixed-layout request packets for guild actions and one daily gold request, and writes
 * them to mSocket. It also decodes several server replies from mRecvBuffer_1 into
 * S01_GLOBAL_OBJECT and title-scene UI panels. Each T_ method returns false without a socket or
 * while mWaitForPacketResult is set. Otherwise it lays out a 4-byte opcode and fixed-width int and
 * string fields in a freshly zeroed array, loops Send until every byte is written, and then sets
 * mWaitForPacketResult. A send exception instead sets mNetworkErrorState, calls Close and returns
 * false. The R_ handlers read fields in order from byte 8 of mRecvBuffer_1, and three of them
 * clear mWaitForPacketResult, which reopens the T_ methods for the next request.
 */
using UnityEngine;
using System;
using System.Text;
using System.Net.Sockets;

public partial class S02_NETWORK_OBJECT : MonoBehaviour {
    /// <summary>
    /// Sends an opcode-only request of 4 bytes, with the opcode given as the literal 83 rather than
    /// through TPACKET_CS. It returns true only after all 4 bytes have been handed to the socket.
    /// </summary>
    public bool T_DAY_GOLD() {
        // Without a socket the method returns false before touching any buffer or flag, so calling
        // it before a connection exists changes nothing.
        if (null == mSocket) {
            return false;
        }

        // Only one request may be outstanding. While an earlier send still awaits its reply, this
        // returns false without sending, and the caller has to try again after a reply handler
        // clears the flag.
        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[4];
        byte[] pBuffer = new byte[sizeof(int)];
        int pBufferOffset = 0;

        // BitConverter writes the int in the host's byte order, so the 4 opcode bytes on the wire
        // follow the client machine's endianness, as do all other ints in this file.
        pBuffer = BitConverter.GetBytes(83);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, sizeof(int));
        pBufferOffset += sizeof(int);

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        // Send may accept fewer bytes than asked, so the loop subtracts what was taken and moves
        // the start offset forward. For example, a 33-byte packet whose first Send returns 20
        // leaves 13 bytes to send from offset 20.
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                // The exception text is built and dropped here; of all the send methods only
                // T_GUILD_MEMBER logs it.
                e.ToString();
                // On failure the connection is marked broken and closed. mWaitForPacketResult
                // keeps the false value checked on entry, because no request went out completely.
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 33 bytes: opcode at 0, guild name in a 21-byte field at 4, mark sort at 25 and
    /// mark color at 29.
    /// </summary>
    public bool T_GUILD_CREATE(string tGuildName, int tMarkSort, int tMarkColor) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        // A new byte array starts out all zero, so a name shorter than 21 bytes is padded with
        // zero bytes up to the end of its field.
        byte[] packetBuffer = new byte[33];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_CREATE);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        // The limit counts UTF-8 bytes, not characters. An ASCII letter costs 1 byte and a Hangul
        // syllable costs 3, so at most seven Hangul syllables fit.
        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        // A name whose UTF-8 form is longer than its 21-byte field is refused before the copy,
        // and the method returns false.
        if (sBuffer.Length > 21) {
            return false;
        }
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        // The offset skips the whole 21-byte field whatever the name's length, which keeps the two
        // ints at fixed offsets 25 and 29.
        pBufferOffset += 21;

        pBuffer = BitConverter.GetBytes(tMarkSort);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        pBuffer = BitConverter.GetBytes(tMarkColor);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Uses the same 33-byte shape as the creation request, with the search sort at offset 25 and
    /// the rank at 29 in place of the mark fields.
    /// </summary>
    public bool T_GUILD_SEARCH(string tGuildName, int tSort, int tRank) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[33];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_SEARCH);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        // A name of exactly 21 bytes is accepted and fills its field with no zero byte after it. A
        // name of 22 bytes makes the method return false before anything is sent.
        if (sBuffer.Length > 21) {
            return false;
        }
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        // The sort and rank ints land at offsets 25 and 29 because the name field always takes its
        // full 21 bytes.
        pBuffer = BitConverter.GetBytes(tSort);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        pBuffer = BitConverter.GetBytes(tRank);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 25 bytes: the opcode, then one 21-byte guild name field.
    /// </summary>
    public bool T_GUILD_PERMIT(string tGuildName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[25];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;
        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_PERMIT);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        // A short name leaves zeros behind it. For example, a 5-byte name is followed by 16 zero
        // bytes, and the packet ends at byte 25.
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Opcode-only request of 4 bytes, using the same socket check, wait check, send loop and wait
    /// flag as the longer requests.
    /// </summary>
    public bool T_GUILD_PERMIT_CANCEL() {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[4];
        byte[] pBuffer = new byte[sizeof(int)];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_PERMIT_CANCEL);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, sizeof(int));
        pBufferOffset += sizeof(int);

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 29 bytes: the opcode, a 21-byte avatar name at offset 4, and tAnswer as an int at
    /// offset 25.
    /// </summary>
    public bool T_GUILD_PERMIT_ANSWER(string tAvatarName, int tAnswer) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[29];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_PERMIT_ANSWER);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        // The avatar name is encoded as UTF-8 and copied to offset 4. Whatever its length, the
        // answer field is then written at the fixed offset 25.
        sBuffer = Encoding.UTF8.GetBytes(tAvatarName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        pBuffer = BitConverter.GetBytes(tAnswer);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Opcode-only request of 4 bytes. No name or value is sent, so the server can only act on the
    /// connection that sent it.
    /// </summary>
    public bool T_GUILD_LEAVE() {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[4];
        byte[] pBuffer = new byte[sizeof(int)];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_LEAVE);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, sizeof(int));
        pBufferOffset += sizeof(int);

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 25 bytes: the opcode followed by the 21-byte avatar name of the member being
    /// acted on.
    /// </summary>
    public bool T_GUILD_BANISH(string tAvatarName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[25];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_BANISH);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tAvatarName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 8 bytes with no string field: the opcode at 0 and tWorkSort at 4.
    /// </summary>
    public bool T_GUILD_EXPAND(int tWorkSort) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[8];
        byte[] pBuffer = new byte[4];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_EXPAND);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        pBuffer = BitConverter.GetBytes(tWorkSort);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Opcode-only request of 4 bytes. Unlike every other send method here, it writes the exception
    /// text to the log before closing.
    /// </summary>
    public bool T_GUILD_MEMBER() {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[4];
        byte[] pBuffer = new byte[sizeof(int)];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_MEMBER);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, sizeof(int));
        pBufferOffset += sizeof(int);

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                // The exception text goes to the Unity console. The connection is still marked
                // broken and closed, and false is returned, as in the other methods.
                Debug.Log(e.ToString());
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 25 bytes: the opcode and a 21-byte guild name.
    /// </summary>
    public bool T_GUILD_WAR_ASK(string tGuildName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[25];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_WAR_ASK);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Uses the same 25-byte layout as the war request above, so only the opcode in the first 4
    /// bytes tells the two apart.
    /// </summary>
    public bool T_GUILD_WAR_CANCEL(string tGuildName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[25];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_WAR_CANCEL);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Also uses the 25-byte opcode-plus-guild-name layout. There is no separate answer int, unlike
    /// the alliance answer further down.
    /// </summary>
    public bool T_GUILD_WAR_ANSWER(string tGuildName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[25];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_WAR_ANSWER);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// The fourth request with the 25-byte opcode-plus-guild-name layout, told apart only by its
    /// opcode.
    /// </summary>
    public bool T_GUILD_WAR_YIELD(string tGuildName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[25];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_WAR_YIELD);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 12 bytes: opcode at 0, tWorkSort at 4, tWorkValue at 8. Both ints are sent
    /// exactly as given, with no range or sign check on this side.
    /// </summary>
    public bool T_GUILD_SAFE_MONEY(int tWorkSort, int tWorkValue) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[12];
        byte[] pBuffer = new byte[4];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_SAFE_MONEY);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        pBuffer = BitConverter.GetBytes(tWorkSort);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        pBuffer = BitConverter.GetBytes(tWorkValue);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 245 bytes: the opcode plus a 241-byte text field, the largest request in this
    /// file.
    /// </summary>
    public bool T_GUILD_NOTICE(string tNotice) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[245];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[241];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_NOTICE);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tNotice);
        // The notice must fit in 241 UTF-8 bytes. For example, 80 Hangul syllables take 240 bytes
        // and pass, while 81 take 243 and make the method return false before anything is sent.
        if (sBuffer.Length > 241) {
            return false;
        }
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        // The offset advances by the full field width, so sendSize is always 245 no matter how
        // short the notice is.
        pBufferOffset += 241;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 29 bytes: the opcode, a 21-byte avatar name at 4, and the role int at 25.
    /// </summary>
    public bool T_GUILD_MEMBER_ROLE(string tAvatarName, int tRole) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[29];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_MEMBER_ROLE);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tAvatarName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        pBuffer = BitConverter.GetBytes(tRole);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 33 bytes: the opcode, a 21-byte avatar name at 4, the power index at 25 and the
    /// power value at 29.
    /// </summary>
    public bool T_GUILD_MEMBER_POWER(string tAvatarName, int tPowerInfoIndex, int tPowerInfoValue) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[33];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_MEMBER_POWER);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tAvatarName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        pBuffer = BitConverter.GetBytes(tPowerInfoIndex);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        pBuffer = BitConverter.GetBytes(tPowerInfoValue);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 46 bytes: the opcode and two 21-byte UTF-8 fields, the avatar name at 4 and the
    /// call name at 25.
    /// </summary>
    public bool T_GUILD_MEMBER_CALLNAME(string tAvatarName, string tCallName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[46];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_MEMBER_CALLNAME);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tAvatarName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        // sBuffer is reused for the second string. The call name starts at offset 25 whatever the
        // first name's length, because the offset moved by the field width and not by the bytes
        // copied.
        sBuffer = Encoding.UTF8.GetBytes(tCallName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 25 bytes: the opcode and the 21-byte avatar name of the member named in the
    /// request.
    /// </summary>
    public bool T_GUILD_DELEGATION(string tAvatarName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[25];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_DELEGATION);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tAvatarName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 25 bytes: the opcode and a 21-byte guild name, the same shape as the war
    /// requests.
    /// </summary>
    public bool T_GUILD_ALLIANCE_ASK(string tGuildName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[25];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_ALLIANCE_ASK);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Same 25-byte layout as the alliance request above, told apart only by its opcode.
    /// </summary>
    public bool T_GUILD_ALLIANCE_CANCEL(string tGuildName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[25];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_ALLIANCE_CANCEL);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Request of 29 bytes: the opcode, a 21-byte guild name at 4, and tAnswer at 25.
    /// </summary>
    public bool T_GUILD_ALLIANCE_ANSWER(string tGuildName, int tAnswer) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[29];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_ALLIANCE_ANSWER);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        pBuffer = BitConverter.GetBytes(tAnswer);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    /// <summary>
    /// Same 25-byte opcode-plus-guild-name layout, told apart by its opcode.
    /// </summary>
    public bool T_GUILD_ALLIANCE_BREAK(string tGuildName) {
        if (null == mSocket) {
            return false;
        }

        if (this.mWaitForPacketResult) {
            return false;
        }

        byte[] packetBuffer = new byte[25];
        byte[] pBuffer = new byte[4];
        byte[] sBuffer = new byte[21];
        int pBufferOffset = 0;

        pBuffer = BitConverter.GetBytes(TPACKET_CS.T_GUILD_ALLIANCE_BREAK);
        Array.Copy(pBuffer, 0, packetBuffer, pBufferOffset, 4);
        pBufferOffset += 4;

        sBuffer = Encoding.UTF8.GetBytes(tGuildName);
        Array.Copy(sBuffer, 0, packetBuffer, pBufferOffset, sBuffer.Length);
        pBufferOffset += 21;

        int sendSize = pBufferOffset;
        int curPacketOffset = 0;
        while (sendSize > 0) {
            int tSendSize = 0;

            try {
                tSendSize = mSocket.Send(packetBuffer, curPacketOffset, sendSize, SocketFlags.None);
            }
            catch (Exception e) {
                e.ToString();
                this.mNetworkErrorState = true;
                this.Close();
                return false;
            }

            sendSize -= tSendSize;
            curPacketOffset += tSendSize;
        }

        //* 패킷 전송이 완료되었지만 결과에 대한 응답 패킷값을 Recv 함수에서 처리해주지 못함을 알려준다..
        this.mWaitForPacketResult = true;
        return true;
    }

    private void R_CHECK_SOCKET() {
    }

    /// <summary>
    /// Reads two ints, at offsets 8 and 12, into the global player limit and current count. It
    /// leaves mWaitForPacketResult unchanged, so this reply does not release a pending request.
    /// </summary>
    private void R_PLAYER_NUM_INFO() {
        int Offset;

        // One 4-byte scratch array is refilled for each field before BitConverter.ToInt32 reads it
        // in host byte order.
        byte[] IntBuf = new byte[sizeof(int)];

        // Every handler here starts reading at byte 8 of mRecvBuffer_1; the bytes before that are
        // not read by these handlers.
        Offset = 8;

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_GAME_PLAYER_LIMIT_NUM = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_CUR_GAME_PLAYER_CNT = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM = T_GAME_PLAYER_LIMIT_NUM;
        S01_GLOBAL_OBJECT.Instance.mPLAYER_PRESENT_NUM = T_CUR_GAME_PLAYER_CNT;
    }

    /// <summary>
    /// Decodes one long reply in fixed order. The result, player limit, player count and channel
    /// sit at offsets 8, 12, 16 and 20, and member info starts at 24. A 101-byte nickname, three
    /// avatar records and four daily counters follow, each starting where the previous one ended.
    /// </summary>
    private void R_LOAD_OK() {
        int Offset;

        byte[] IntBuf = new byte[sizeof(int)];
        // The 101-byte scratch array matches the nickname field width, and the whole array is
        // decoded.
        byte[] StrBuf = new byte[101];

        Offset = 8;

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_RESULT = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_GAME_PLAYER_LIMIT_NUM = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_CUR_GAME_PLAYER_CNT = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_GAME_CH_NUM = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        // The member-info parser returns the offset where the next field begins. The nickname read
        // depends on that value, so any change in the member-info size shifts every later field.
        Offset = PACKET_TO_G_MEMBER_INFO(Offset);

        string T_NICKNAME = string.Empty;
        Array.Copy(this.mRecvBuffer_1, Offset, StrBuf, 0, sizeof(byte) * 101);
        // Decoded with code page 949, not the UTF-8 used for outgoing strings. All 101 bytes are
        // decoded, trailing zeros included, and then passed through GET_VALID_STRING.
        T_NICKNAME = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(StrBuf, 0, StrBuf.Length));
        Offset += sizeof(byte) * 101;

        // Avatar slots 0, 1 and 2 are read back to back, each starting where the last ended. The
        // order of these calls must match the order of the records in the reply.
        Offset = PACKET_TO_G_AVATAR_INFO(Offset, 0);
        Offset = PACKET_TO_G_AVATAR_INFO(Offset, 1);
        Offset = PACKET_TO_G_AVATAR_INFO(Offset, 2);

        // The four daily counters follow directly after the third avatar record, each 4 bytes
        // wide.
        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_TODAY_FREE_ADV_GOLD = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_TODAY_FREE_RANDOMBOX_CNT = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_SPECIAL_COUPON_TODAY_FREE_RANDBOX_CNT = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_SPEC_UPGRADE_FREE_CNT = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        // Cleared before the panel callback, so a request sent from inside the title panel's
        // handler passes the wait check.
        mWaitForPacketResult = false;

        // The global counts and channel are updated even when T_RESULT is non-zero or no title
        // panel is found.
        S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM = T_GAME_PLAYER_LIMIT_NUM;
        S01_GLOBAL_OBJECT.Instance.mPLAYER_PRESENT_NUM = T_CUR_GAME_PLAYER_CNT;
        S01_GLOBAL_OBJECT.Instance.mCHANNEL_NUMBER = T_GAME_CH_NUM;

        // Any lookup step may come back null: no UIController, no active TITLE object, or no
        // TITLEPanelUI component. In that case the decoded values reach only the globals.
        if (null != UIController.Instance)
        {
            UIObj uiobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE");
            if(null != uiobj)
            {
                TITLEPanelUI TITLEPanelUI = uiobj.CurrSceneUIObj.GetComponent<TITLEPanelUI>();
                if(null != TITLEPanelUI)
                {
                    // The panel receives the block info from the member record, the cleaned
                    // nickname, the whole avatar array and the four counters, in this argument
                    // order.
                    TITLEPanelUI.R_LOAD_OK(T_RESULT,
                        this.mG_MEMBER_INFO_FOR_PACKET.mBlockInfo,
                        T_NICKNAME,
                        this.mG_AVATAR_INFO_FOR_PACKET,
                        T_TODAY_FREE_ADV_GOLD,
                        T_TODAY_FREE_RANDOMBOX_CNT,
                        T_SPECIAL_COUPON_TODAY_FREE_RANDBOX_CNT,
                        T_SPEC_UPGRADE_FREE_CNT
                        );
                }
            }
        }

        // A non-zero result closes the connection, after the panel has already been given that
        // result.
        if (T_RESULT != 0)
        {
            this.Close();
        }
    }

    /// <summary>
    /// Reads a trade number at 8 and an avatar count at 12, then parses one avatar record with
    /// index 0. Element 0 of mG_AVATAR_INFO_FOR_PACKET is then handed to the character-creation
    /// panel.
    /// </summary>
    private void R_CREATE_AVATAR_OK() {
        int Offset;

        byte[] IntBuf = new byte[sizeof(int)];

        Offset = 8;

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_GAME_TRADE_NUM = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_AVATAR_CNT = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        // Only index 0 is filled here, so it is the slot the panel receives just below.
        Offset = this.PACKET_TO_G_AVATAR_INFO(Offset, 0);

        // Cleared whether or not the CHARCREATE panel is found, so the send guard reopens either
        // way.
        this.mWaitForPacketResult = false;

        if (null != UIController.Instance)
        {
            // The lookup uses the same TITLE scene type as R_LOAD_OK but asks for the CHARCREATE
            // object. If any step of the lookup is null, nothing beyond the wait flag changes.
            UIObj uiobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARCREATE");
            if (null != uiobj)
            {
                CHARCREATEPanelUI CHARCREATEPanelUI = uiobj.CurrSceneUIObj.GetComponent<CHARCREATEPanelUI>();
                if (null != CHARCREATEPanelUI)
                {
                    CHARCREATEPanelUI.R_CREATE_AVATAR_OK(T_GAME_TRADE_NUM, T_AVATAR_CNT, this.mG_AVATAR_INFO_FOR_PACKET[0]);
                }
            }
        }
    }

    /// <summary>
    /// Reads the same two ints as the creation reply, at offsets 8 and 12, and clears the wait
    /// flag. Instead of looking up a panel, it publishes the values through BroadCastMessenger
    /// under message id 2300.
    /// </summary>
    private void R_DELETE_AVATAR_OK()
    {
        int Offset;

        byte[] IntBuf = new byte[sizeof(int)];

        Offset = 8;

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_GAME_TRADE_NUM = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        Array.Copy(this.mRecvBuffer_1, Offset, IntBuf, 0, sizeof(int));
        int T_AVATAR_CNT = BitConverter.ToInt32(IntBuf, 0);
        Offset += sizeof(int);

        // Cleared before the broadcast, so a listener that sends a new request while handling
        // message 2300 is not refused by the wait check.
        mWaitForPacketResult = false;

        // The arguments go out in the order trade number, then avatar count.
        BroadCastMessenger<int, int>.Broadcast(2300, T_GAME_TRADE_NUM, T_AVATAR_CNT);
    }
}
