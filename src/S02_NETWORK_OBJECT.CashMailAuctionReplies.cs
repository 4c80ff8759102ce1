/*
 * Decodes server replies for cash shop purchases, coupons, the mailbox, premium dungeon time,
 * auctions, the full inventory, contribution points, daily gold and guild flag state. Each handler
 * reads consecutive 4-byte integers from mRecvBuffer_1, starting at offset 8 and advancing a
 * cursor i by 4 per field, through one 4-byte scratch array. Results go into the current avatar's
 * entry of S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO or into InGameManager's player list.
 * BroadCastMessenger event ids then notify listeners. Several handlers clear mWaitForPacketResult
 * or mWaitForItemPacket. Offsets are purely positional, so the read order must match the packet
 * layout field for field.
 */
using UnityEngine;
using System;

public partial class S02_NETWORK_OBJECT : MonoBehaviour {
    private void R_BUY_CASH_ITEM_INFO ()
    {
        int i;

        byte [] temp_recv_sbuffer = new byte [4];
        // Reading begins at offset 8, so bytes 0 to 7 are never read here; the same holds in every
        // handler below.
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp_recv_sbuffer, 0, 4); i += 4;
        int buy_position = BitConverter.ToInt32 (temp_recv_sbuffer, 0);
        Array.Copy(mRecvBuffer_1, i, temp_recv_sbuffer, 0, 4); i += 4;
        int got_item = BitConverter.ToInt32 (temp_recv_sbuffer, 0);
        Array.Copy(mRecvBuffer_1, i, temp_recv_sbuffer, 0, 4); i += 4;
        int item_count = BitConverter.ToInt32 (temp_recv_sbuffer, 0);
        Array.Copy(mRecvBuffer_1, i, temp_recv_sbuffer, 0, 4); i += 4;
        int today_buy_count = BitConverter.ToInt32 (temp_recv_sbuffer, 0);

        // buy_position picks the row of mBuyCashItemInfo and columns 0, 1 and 2 take the item,
        // count and today's buy count; a position outside the array's first dimension throws
        // before anything is broadcast.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mBuyCashItemInfo [buy_position, 0] = got_item;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mBuyCashItemInfo [buy_position, 1] = item_count;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mBuyCashItemInfo [buy_position, 2] = today_buy_count;

        // The broadcast comes only after all three cells are written, so listeners see the
        // finished row.
        BroadCastMessenger.Broadcast (2102);
    }

    private void R_COUPON_OK ()
    {
        int i;

        byte [] temp_recv_buffer = new byte [4];
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
        i += 4;
        int result = BitConverter.ToInt32 (temp_recv_buffer, 0);

        // The wait flag is cleared before the switch, so it is reset even for a result code that
        // shows no message.
        mWaitForPacketResult = false;

        // Codes 0 to 4 each show their own fixed message through SHOW_MESSAGE_2 in white; any
        // other code shows nothing.
        switch (result) {
            case 0:     S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2 ("쿠폰이 정상적으로 사용되었습니다.", Color.white);   break;
            case 1:     S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2 ("쿠폰 사용에 실패하였습니다.", Color.white);                       break;
            case 2:     S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2 ("사용할 수 없는 쿠폰 번호 입니다.", Color.white);               break;
            case 3:     S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2 ("이미 사용된 쿠폰 번호 입니다.", Color.white);                  break;
            case 4:     S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2 ("행낭 공간이 부족합니다.", Color.white);                                  break;
        }
    }

    private void R_GET_MAILBOX_INFO_OK ()
    {
        int i;

        byte [] temp_recv_buffer = new byte [4];
        i = 8;

        Array.Copy (mRecvBuffer_1, i, temp_recv_buffer, 0, 4); i += 4;
        // object_index is read only to move the cursor past it to offset 12.
        int object_index = BitConverter.ToInt32 (temp_recv_buffer, 0);

        // PACKET_TO_G_MEMBER_INFO receives the cursor at 12, and its return value is stored back
        // into i.
        i = PACKET_TO_G_MEMBER_INFO (i);

        mWaitForPacketResult = false;
    }

    private void R_MAILBOX_TO_INVENTORY_OK ()
    {
        int i;

        byte [] temp_recv_buffer = new byte [4];
        i = 8;

        // The three values are parsed but not stored; the only effect of this handler is clearing
        // mWaitForItemPacket.
        Array.Copy (mRecvBuffer_1, i, temp_recv_buffer, 0, 4); i += 4;
        int mail_index = BitConverter.ToInt32 (temp_recv_buffer, 0);
        Array.Copy (mRecvBuffer_1, i, temp_recv_buffer, 0, 4); i += 4;
        int got_item = BitConverter.ToInt32 (temp_recv_buffer, 0);
        Array.Copy (mRecvBuffer_1, i, temp_recv_buffer, 0, 4); i += 4;
        int left_amount = BitConverter.ToInt32 (temp_recv_buffer, 0);

        mWaitForItemPacket = false;
    }

    private void R_PREMIUM_DUNGEON_TIME ()
    {
        int i;

        byte [] temp_recv_buffer = new byte [4];
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4); i += 4;
        int premium_dungeon_time = BitConverter.ToInt32 (temp_recv_buffer, 0);

        // The single value at offset 8 overwrites the stored time, and broadcast 2600 follows.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mPremiumDungeonTime = premium_dungeon_time;

        BroadCastMessenger.Broadcast (2600);
    }

    private void R_AUCTION_OK ()
    {
        int i;

        byte [] temp_recv_buffer = new byte [4];
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
        i += 4;
        int result = BitConverter.ToInt32 (temp_recv_buffer, 0);

        mWaitForPacketResult = false;

        // Codes 1 and 2 share one message with the code embedded, e.g. result 2 shows the text
        // with "(2)". Code 3 has its own message, and 0 or any other code shows none.
        switch (result) {
            case 1:
            case 2:     S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1 (string.Format ("입찰에 실패하였습니다({0}).", result));    break;
            case 3:     S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1 ("현재 입찰 금액보다 입찰 금액이 낮습니다.");                  break;
        }
    }

    private void R_ALL_INVENTORY_INFO ()
    {
        int i, j;

        byte [] temp_recv_buffer = new byte [4];
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
        i += 4;
        int object_index = BitConverter.ToInt32 (temp_recv_buffer, 0);

        // Each of the 300 slots takes 11 integers (44 bytes): index, duplication, improve, melt,
        // socket number, five socket values and experience. The slots therefore fill offsets 12 to
        // 13211, and the trailing count sits at 13212, so the buffer must hold at least 13216
        // bytes.
        ITEM_FACTOR [] inventory_info = new ITEM_FACTOR [300];

        for (j = 0; j < 300; j++) {
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mIndex = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mDuplication = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mImprove = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mMelt = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mSocketNumber = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
            // A new five-element array is made for each slot so that no two slots share socket
            // storage.
            inventory_info[j].mSocketInfo = new int [5];
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mSocketInfo[0] = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mSocketInfo[1] = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mSocketInfo[2] = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mSocketInfo[3] = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mSocketInfo[4] = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
            Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
            inventory_info [j].mExperience = BitConverter.ToInt32 (temp_recv_buffer, 0);
            i += 4;
        }

        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
        int available_inventory_count = BitConverter.ToInt32 (temp_recv_buffer, 0);
        i += 4;

        // The whole array replaces the avatar's mInventoryInfo reference instead of merging into
        // it.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo = inventory_info;

        // Listeners get the object index and the available inventory count read after the 300
        // slots.
        BroadCastMessenger<int, int>.Broadcast (3500, object_index, available_inventory_count);
    }

    private void R_CONTRIBUTION_INFO ()
    {
        int i;

        byte [] temp_recv_buffer = new byte [4];
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
        i += 4;
        int contribution_point = BitConverter.ToInt32 (temp_recv_buffer, 0);

        // The received value overwrites the stored point total, and broadcast 8021 follows.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint = contribution_point;

        BroadCastMessenger.Broadcast (8021);
    }

    private void R_DAY_GOLD_OK ()
    {
        int i;

        byte [] temp_recv_buffer = new byte [4];
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
        i += 4;
        int ok = BitConverter.ToInt32 (temp_recv_buffer, 0);
        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
        i += 4;
        int day = BitConverter.ToInt32 (temp_recv_buffer, 0);
        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4);
        i += 4;
        int add_date = BitConverter.ToInt32 (temp_recv_buffer, 0);

        mWaitForPacketResult = false;

        // Only ok == 0 writes add_date into mDayGoldAddDate at position day. For example, ok 0 and
        // day 3 set element 3. Any other ok leaves the array untouched.
        if (ok == 0) {
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mDayGoldAddDate [day] = add_date;
        }

        // This broadcast fires whether or not the update happened, so listeners are notified on
        // failure too.
        BroadCastMessenger.Broadcast (2107);
    }

    private void R_OBJECT_GUILD_FLAG_STATE ()
    {
        int i;

        byte [] temp_recv_buffer = new byte [4];
        i = 8;

        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4); i += 4;
        int object_index = BitConverter.ToInt32 (temp_recv_buffer, 0);
        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4); i += 4;
        int unique_number = BitConverter.ToInt32 (temp_recv_buffer, 0);
        Array.Copy(mRecvBuffer_1, i, temp_recv_buffer, 0, 4); i += 4;
        int guild_flag_state = BitConverter.ToInt32 (temp_recv_buffer, 0);

        // i is reused as the loop index, discarding the read cursor. The loop stops at the first
        // valid player whose object index and unique number both match. With no match it runs out
        // at 300 and nothing changes.
        for (i = 0; i < 300; i++) {
            if (global::InGameManager.Instance.Players [i].mValidState == false)                            continue;
            if (global::InGameManager.Instance.Players [i].ObjectIndex != object_index)                 continue;
            if (global::InGameManager.Instance.Players [i].UniqueNumber != unique_number)             continue;
            break;
        }

        if (i < 300)  {
            // A match in slot 0 is also written to the current avatar's global info, keeping that
            // copy equal to the player entry. Other slots update only their player's AvatarInfo.
            if (i == 0) {
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildFlagState = guild_flag_state;
                global::InGameManager.Instance.Players [i].AvatarInfo.mGuildFlagState = guild_flag_state;
            } else {
                global::InGameManager.Instance.Players [i].AvatarInfo.mGuildFlagState = guild_flag_state;
            }
        }
    }
}
