/*
 * Turns zone-entry and world-object server replies into client state. Each handler reads little
 * fixed-size fields from mRecvBuffer_1, starting at byte 8, and moves a local offset forward as it
 * goes; nested structures are parsed by the PACKET_TO_G_* helpers, which return the next offset.
 * R_ZONE_2_OK copies the parsed data into S01_GLOBAL_OBJECT and caches InGameManager, the player
 * and enemy actor arrays and the in-game UI. Most later handlers read those cached fields, so they
 * rely on R_ZONE_2_OK having run in scene 7 first. Forwarding to InGameManager happens only while
 * mPRESENT_SCENE_NUMBER is 7.
 */
using UnityEngine;

using System.Net.Sockets;
using System;
using System.Security.Cryptography;
using System.Text;



using System.IO.Compression;            //gzip



public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Handles the reply to a zone-move request. Four fields follow the 8 skipped bytes: a result
    /// code, a channel number, a 16-byte zone name and a zone number, which together end at byte
    /// 36. On result 0 the data goes to the character-select panel in scene 5, or to InGameManager
    /// in scene 7; other scenes ignore it. Results 1 to 4 each show a different red message, and
    /// any other nonzero result shows nothing.
    /// </summary>
    void R_ZONE_1_OK()
    {
        int aPosition_1 = 0;

        // One 4-byte scratch buffer is reused for every int field. The 16-byte buffer holds the
        // fixed-width name field.
        byte[] mTEMP_4 = new byte[4];
        byte[] mTEMP_16 = new byte[16];

        // Offset 8 skips the first 8 bytes of the received buffer, which every handler in this
        // class skips.
        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aResult = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aChannelNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        string aZoneName = string.Empty;
        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_16, 0, 16);
        // The name is decoded with code page 949, the Korean Windows code page, and then passed
        // through GET_VALID_STRING. The full 16 bytes are decoded, so any padding in the field
        // reaches that call.
        aZoneName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(mTEMP_16, 0, mTEMP_16.Length));
        aPosition_1 += 16;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aZone = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        // The pending-request flag is cleared before the result is checked, so a failed reply also
        // ends the wait.
        mWaitForPacketResult = false;

        if (0 == aResult)
        {
            if (5 == S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER)
            {
                if (null != UIController.Instance)
                {
                    // The panel is found by the TITLE scene type and the "CHARSELECT" name. Each
                    // lookup step is null-checked, so a missing UI object, object or component
                    // skips the notification without an error.
                    UIObj aUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARSELECT");

                    if (null != aUIObj)
                    {
                        CHARSELECTPanelUI aCHARSELECTPanelUI = aUIObj.CurrSceneUIObj.GetComponent<CHARSELECTPanelUI>();

                        if (null != aCHARSELECTPanelUI)
                        {
                            aCHARSELECTPanelUI.T_ZONE_LOAD_OK(aResult, aChannelNumber, aZoneName, aZone);
                        }
                    }
                }
            }
            else if (7 == S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER)
            {
                InGameManager.Instance.R_ZONE_1_OK(aResult, aChannelNumber, aZoneName, aZone);
                // This flag is set only on the in-game path and only after InGameManager has
                // received the zone data.
                S01_GLOBAL_OBJECT.Instance.IsChangeZoneNumber = true;
            }
        }
        else
        {
            // The result codes pick which red message SHOW_MESSAGE_2 displays.
            if (1 == aResult)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("!!!!! 갈 수있는 존이 없습니다. !!!!! ", Color.red);
            }
            else if (2 == aResult)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("!!!!! 인원 제한으로 이동할 수 없습니다. !!!!! ", Color.red);
            }
            else if (3 == aResult)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("!!!!! 처리할 수 있는 상황이 아닙니다. !!!!! ", Color.red);
            }
            else if (4 == aResult)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("!!!!! 가드 타워때문에 이동할 수 없습니다. !!!!! ", Color.red);
            }
            else
            {

            }
        }
    }

    /// <summary>
    /// Handles the full zone-entry snapshot. It parses player counts, world info, channel, avatar,
    /// party, guild, the local object identity and the avatar's world object, then commits all of
    /// it to S01_GLOBAL_OBJECT. In scene 7 it also picks the background music, notifies
    /// InGameManager and caches the actor arrays and UI used by the other handlers.
    /// </summary>
    void R_ZONE_2_OK()
    {
		// The InGameManager field is cached here, and the insert, delete and action handlers below
		// call it without fetching Instance again.
		InGameManager = InGameManager.Instance;

        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aPlayerLimitNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aPlayerPresentNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        // Each PACKET_TO_G_* helper fills its matching *_FOR_PACKET field and returns the offset
        // after the data it read. The calls must stay in this order to match the layout of the
        // reply.
        aPosition_1 = PACKET_TO_G_WORLD_INFO(aPosition_1);

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aChannelNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        // The second argument 0 puts the avatar into slot 0 of mG_AVATAR_INFO_FOR_PACKET, and that
        // slot is read back when the global state is assigned below.
        aPosition_1 = PACKET_TO_G_AVATAR_INFO(aPosition_1, 0);
        aPosition_1 = PACKET_TO_G_PARTY_INFO(aPosition_1);
        aPosition_1 = PACKET_TO_G_GUILD_INFO(aPosition_1);

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aMyObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aMyUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        aPosition_1 = PACKET_TO_G_OBJECT_FOR_AVATAR(aPosition_1);

        // The Y coordinate from the server is replaced with the value GET_Y_COORD computes from x,
        // y and z. This happens before the object is copied into global state, so the stored
        // position already carries the recomputed height.
        mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0], mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1], mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2]);


        mWaitForPacketResult = false;

        /********************/

        S01_GLOBAL_OBJECT.Instance.mPLAYER_LIMIT_NUM = aPlayerLimitNumber;
        S01_GLOBAL_OBJECT.Instance.mPLAYER_PRESENT_NUM = aPlayerPresentNumber;
        S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign(mG_WORLD_INFO_FOR_PACKET);
        S01_GLOBAL_OBJECT.Instance.mCHANNEL_NUMBER = aChannelNumber;
        // The parsed avatar goes into the slot chosen by UtilitySetting.CURR_AVATAR_INDEX, and not
        // into a fixed slot.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].Assign(mG_AVATAR_INFO_FOR_PACKET[0]);
        S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.Assign(mG_PARTY_INFO_FOR_PACKET);
        S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign(mG_GUILD_INFO_FOR_PACKET);
        S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX = aMyObjectIndex;
        S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR = aMyUniqueNumber;
        S01_GLOBAL_OBJECT.Instance.mG_OBJECT_FOR_AVATAR.Assign(mG_OBJECT_FOR_AVATAR_FOR_PACKET);


        /********************/

        if ( S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            // The music track comes from mZONE_NUMBER, which this method reads but never sets.
            // Zones 50–64, 80–85 and 86–94 all play track 50, and 70–78 play track 70. The triples
            // 23/29/35, 24/30/36, 26/32/38, 27/33/39 and 28/34/40 each play their first member.
            // For example, zone 29 plays 23, zone 52 plays 50, and zone 12 falls through and plays
            // 12.
            if (50 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 64)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(50, true);
            }
            else if (80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(50, true);
            }
            else if (86 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 94)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(50, true);
            }
            else if (70 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 78)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(70, true);
            }
            else if(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 23
                || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 29
                || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 35)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(23, true);
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 24
                || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 30
                || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 36)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(24, true);
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 26
                || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 32
                || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 38)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(26, true);
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 27
                || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 33
                || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 39)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(27, true);
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 28
                || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 34
                || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 40)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(28, true);
            }
            else
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER, true);
            }

		
        	// InGameManager is notified before its Players and Enemys arrays are cached, so the
        	// cache holds the arrays it has after handling the new zone.
        	InGameManager.R_ZONE_2_OK();

        	PlayerActors = InGameManager.Players;
        	EnemyActors = InGameManager.Enemys;

            UI_InGame = UIInGame.Instance;
		}
    }

    /// <summary>
    /// Handles an avatar entering view. It reads the object index and unique number, parses the
    /// avatar object into mG_OBJECT_FOR_AVATAR_FOR_PACKET and recomputes its Y. The parse runs in
    /// every scene, but the object is handed to InGameManager only in scene 7.
    /// </summary>
    void R_INSERT_AVATAR_OBJECT()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        aPosition_1 = PACKET_TO_G_OBJECT_FOR_AVATAR(aPosition_1);

        // The height is recomputed the same way as for the local avatar in R_ZONE_2_OK.
        mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0], mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1], mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2]);

        /***********************/

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            // The shared packet object is passed by reference, and the next avatar parse
            // overwrites it. Any copy InGameManager needs has to be made inside that call.
            InGameManager.R_INSERT_AVATAR_OBJECT(aObjectIndex, aUniqueNumber, mG_OBJECT_FOR_AVATAR_FOR_PACKET);
        }
    }

    /// <summary>
    /// Handles an NPC entering view. Unlike the avatar, monster and item handlers, it leaves the
    /// parsed Y coordinate unchanged.
    /// </summary>
    void R_INSERT_NPC_OBJECT()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        aPosition_1 = PACKET_TO_G_OBJECT_FOR_NPC(aPosition_1);

        /***********************/

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.R_INSERT_NPC_OBJECT(aObjectIndex, aUniqueNumber, mG_OBJECT_FOR_NPC_FOR_PACKET);
        }
    }

    /// <summary>
    /// Handles a monster entering view. It follows the same pattern as the avatar handler, except
    /// that the height correction is skipped for monsters that CHECK_GUARD_MONSTER reports as
    /// guards.
    /// </summary>
    void R_INSERT_MONSTER_OBJECT()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        aPosition_1 = PACKET_TO_G_OBJECT_FOR_MONSTER(aPosition_1);

        // Guard monsters keep the Y coordinate sent by the server. All other monsters get it from
        // GET_Y_COORD.
        if (false == S03_DATA_OBJECT.Instance.CHECK_GUARD_MONSTER(mG_OBJECT_FOR_MONSTER_FOR_PACKET.mIndex))
        {
            mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0], mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1], mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2]);
        }

        /***********************/

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.R_INSERT_MONSTER_OBJECT(aObjectIndex, aUniqueNumber, mG_OBJECT_FOR_MONSTER_FOR_PACKET);
        }
    }

    /// <summary>
    /// Handles an item entering view. It follows the same pattern as the avatar handler and always
    /// recomputes the item's Y coordinate.
    /// </summary>
    void R_INSERT_ITEM_OBJECT()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        aPosition_1 = PACKET_TO_G_OBJECT_FOR_ITEM(aPosition_1);

        mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0], mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1], mG_OBJECT_FOR_ITEM_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2]);

        /***********************/

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.R_INSERT_ITEM_OBJECT(aObjectIndex, aUniqueNumber, mG_OBJECT_FOR_ITEM_FOR_PACKET);
        }
    }

    /// <summary>
    /// The four delete handlers each read only the object index and unique number. In scene 7 they
    /// forward that pair to the matching InGameManager method, and in other scenes they do nothing.
    /// </summary>
    void R_DELETE_AVATAR_OBJECT()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        /***********************/

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.R_DELETE_AVATAR_OBJECT(aObjectIndex, aUniqueNumber);
        }
    }

    void R_DELETE_NPC_OBJECT()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        /***********************/

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.R_DELETE_NPC_OBJECT(aObjectIndex, aUniqueNumber);
        }
    }

    void R_DELETE_MONSTER_OBJECT()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        /***********************/

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.R_DELETE_MONSTER_OBJECT(aObjectIndex, aUniqueNumber);
        }
    }

    void R_DELETE_ITEM_OBJECT()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        /***********************/

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.R_DELETE_ITEM_OBJECT(aObjectIndex, aUniqueNumber);
        }
    }

    /// <summary>
    /// Clears the action-wait flag when the server reports that an action request was not valid, so
    /// the client stops waiting for an action reply.
    /// </summary>
    void R_INVALID_T_G_ACTION_INFO_1()
    {
        mWaitForActionPacket = false;
    }

    /// <summary>
    /// Handles an action broadcast. The payload holds three ints (action type, object index, unique
    /// number) and then a 13-field action record, ending at byte 72. It corrects Y for some
    /// actions, filters repeated or client-driven actions of the local avatar, and forwards the
    /// rest to InGameManager in scene 7.
    /// </summary>
    void R_G_ACTION_INFO_OK()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aActionType = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqeNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        // A fresh G_ACTION_INFO and fresh coordinate arrays are built for each packet, so the
        // object passed on below is not shared with the next call.
        G_ACTION_INFO aG_ACTION_INFO = new G_ACTION_INFO();

        // The record is read in this order: mIndex (int), mFront (float), mCoord_1 (3 floats),
        // mCoord_2 (3 floats), mSpeed (float), then mSkillIndex, mTargetObjectSort,
        // mTargetObjectServerIndex and mTargetObjectUniqueNumber (ints). Each field is 4 bytes and
        // is read with BitConverter in machine byte order.
        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mFront = BitConverter.ToSingle(mTEMP_4, 0);
        aPosition_1 += 4;

        aG_ACTION_INFO.mCoord_1 = new float[3];

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mCoord_1[0] = BitConverter.ToSingle(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mCoord_1[1] = BitConverter.ToSingle(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mCoord_1[2] = BitConverter.ToSingle(mTEMP_4, 0);
        aPosition_1 += 4;

        aG_ACTION_INFO.mCoord_2 = new float[3];

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mCoord_2[0] = BitConverter.ToSingle(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mCoord_2[1] = BitConverter.ToSingle(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mCoord_2[2] = BitConverter.ToSingle(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mSpeed = BitConverter.ToSingle(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mSkillIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mTargetObjectSort = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mTargetObjectServerIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        aG_ACTION_INFO.mTargetObjectUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;




        // For action type 1, mCoord_1's Y is recomputed only when mIndex is 1, 102, 33 or 107.
        // Type 4 always recomputes it, and types 2 and 3 keep the server value. mCoord_2 is never
        // adjusted.
        if (1 == aActionType)
        {
            if (1 == aG_ACTION_INFO.mIndex)
            {
                aG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(aG_ACTION_INFO.mCoord_1[0], aG_ACTION_INFO.mCoord_1[1], aG_ACTION_INFO.mCoord_1[2]);
            }
            else
            {

            }

            if (102 == aG_ACTION_INFO.mIndex)
            {
                aG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(aG_ACTION_INFO.mCoord_1[0], aG_ACTION_INFO.mCoord_1[1], aG_ACTION_INFO.mCoord_1[2]);
            }
            else
            {

            }


            if (33 == aG_ACTION_INFO.mIndex)       //몬스터가 죽었을때의 y좌표갱신 문제 처리
            {
                aG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(aG_ACTION_INFO.mCoord_1[0], aG_ACTION_INFO.mCoord_1[1], aG_ACTION_INFO.mCoord_1[2]);
            }
            else
            {

            }


            if (107 == aG_ACTION_INFO.mIndex)      //내 캐릭터가 몬스터 공격해서 내 캐릭터가 죽었을때
            {
                aG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(aG_ACTION_INFO.mCoord_1[0], aG_ACTION_INFO.mCoord_1[1], aG_ACTION_INFO.mCoord_1[2]);
            }
            else
            {

            }
        }
        else if (2 == aActionType)
        {

        }
        else if (3 == aActionType)
        {

        }
        else if (4 == aActionType)
        {
            aG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(aG_ACTION_INFO.mCoord_1[0], aG_ACTION_INFO.mCoord_1[1], aG_ACTION_INFO.mCoord_1[2]);
        }
        else
        {

        }


        // When the local avatar's own type-1 action comes back, the wait flag is cleared. This
        // happens before the filter below, so the wait also ends for packets that the filter then
        // drops.
        if (1 == aActionType
                && aObjectIndex == S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX
                && aUniqeNumber == S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR
            )
        {
            mWaitForActionPacket = false;
        }

        // Filter for the local avatar's own type-1 actions. It assumes PlayerActors[0] is the
        // local avatar. For mIndex 2–5, 100, 101, 103 and 109, the packet is dropped if the avatar
        // already has that action index. For example, an echo of 3 while the avatar is in 3 is
        // dropped, but it is forwarded if the avatar is in 1. Indexes 6–9, 50, 54, 104, 108 and
        // 110 are always dropped, so they never reach InGameManager for the local avatar.
        if (1 == aActionType
                && aObjectIndex == S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX
                && aUniqeNumber == S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR
            )
        {
            if (2 == aG_ACTION_INFO.mIndex)
            {
                if (aG_ACTION_INFO.mIndex == PlayerActors[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                {
                    return;
                }
            }
            else if (3 == aG_ACTION_INFO.mIndex)
            {
                if (aG_ACTION_INFO.mIndex == PlayerActors[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                {
                    return;
                }
            }
            else if (4 == aG_ACTION_INFO.mIndex)
            {
                if (aG_ACTION_INFO.mIndex == PlayerActors[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                {
                    return;
                }
            }
            else if (5 == aG_ACTION_INFO.mIndex)
            {
                if (aG_ACTION_INFO.mIndex == PlayerActors[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                {
                    return;
                }
            }
            else if (6 == aG_ACTION_INFO.mIndex)
            {
                return;
            }
            else if (7 == aG_ACTION_INFO.mIndex)
            {
                return;
            }
            else if (8 == aG_ACTION_INFO.mIndex)
            {
                return;
            }
            else if (9 == aG_ACTION_INFO.mIndex)
            {
                return;
            }
            else if (50 == aG_ACTION_INFO.mIndex)
            {
                return;
            }
            else if (54 == aG_ACTION_INFO.mIndex)
            {
                return;
            }
            else if (100 == aG_ACTION_INFO.mIndex)
            {
                if (aG_ACTION_INFO.mIndex == PlayerActors[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                {
                    return;
                }
            }
            else if (101 == aG_ACTION_INFO.mIndex)
            {
                if (aG_ACTION_INFO.mIndex == PlayerActors[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                {
                    return;
                }
            }
            else if (103 == aG_ACTION_INFO.mIndex)
            {
                if (aG_ACTION_INFO.mIndex == PlayerActors[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                {
                    return;
                }
            }
            else if (104 == aG_ACTION_INFO.mIndex)
            {
                return;
            }
            else if (108 == aG_ACTION_INFO.mIndex)
            {
                return;
            }
            else if (109 == aG_ACTION_INFO.mIndex)
            {
                if (aG_ACTION_INFO.mIndex == PlayerActors[0].AvatarInfo.mG_ACTION_INFO.mIndex)
                {
                    return;
                }
            }
            else if (110 == aG_ACTION_INFO.mIndex)
            {
                return;
            }

            else if (33 == aG_ACTION_INFO.mIndex || 107 == aG_ACTION_INFO.mIndex)
            {
				// For 33 and 107, LoseItemFactors is cleared and then the packet is still
				// forwarded.
				LoseItemFactors.Clear();
			}
            else
            {

            }
        }


        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER == 7)
        {
            InGameManager.R_G_ACTION_INFO_OK(aActionType, aObjectIndex, aUniqeNumber, aG_ACTION_INFO);
        }
    }

    /// <summary>
    /// Sets the two invincibility-state values on actors. Sort 1 targets PlayerActors and sort 3
    /// targets EnemyActors; any other sort is ignored. An actor matches only if it is valid and
    /// both its object index and unique number match. The loop does not stop at the first match, so
    /// every matching entry gets the two values.
    /// </summary>
    void R_OBJECT_INVINCIBILITY_INFO()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aSort = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aValue_1 = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aValue_2 = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;



        if (1 == aSort)
        {
            for (int i = 0; i < PlayerActors.Length; i++)
            {
                if (false == PlayerActors[i].mValidState)
                {
                    continue;
                }

                if (aObjectIndex != PlayerActors[i].ObjectIndex)
                {
                    continue;
                }

                if (aUniqueNumber != PlayerActors[i].UniqueNumber)
                {
                    continue;
                }

                PlayerActors[i].AvatarInfo.mInvincibilityState[0] = aValue_1;
                PlayerActors[i].AvatarInfo.mInvincibilityState[1] = aValue_2;
            }
        }
        else if (3 == aSort)
        {
            for (int i = 0; i < EnemyActors.Length; i++)
            {
                if (false == EnemyActors[i].mValidState)
                {
                    continue;
                }

                if (aObjectIndex != EnemyActors[i].ObjectIndex)
                {
                    continue;
                }

                if (aUniqueNumber != EnemyActors[i].UniqueNumber)
                {
                    continue;
                }

                EnemyActors[i].MonsterInfo.mInvincibilityState[0] = aValue_1;
                EnemyActors[i].MonsterInfo.mInvincibilityState[1] = aValue_2;
            }
        }
        else 
        {

        }
    }

    /// <summary>
    /// Sets the two life values on an actor. Sort 1 updates the first matching valid player and
    /// refreshes the HP display if that player is the local avatar. Sort 3 updates the first
    /// matching valid enemy, but only under the local-avatar condition described below. Other sorts
    /// are ignored.
    /// </summary>
    void R_OBJECT_LIFE_INFO()
    {
        int aPosition_1 = 0;

        byte[] mTEMP_4 = new byte[4];

        aPosition_1 = 8;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aSort = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aObjectIndex = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aUniqueNumber = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aValue_1 = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;

        Array.Copy(mRecvBuffer_1, aPosition_1, mTEMP_4, 0, 4);
        int aValue_2 = BitConverter.ToInt32(mTEMP_4, 0);
        aPosition_1 += 4;



        if (1 == aSort)
        {
            for (int i = 0; i < PlayerActors.Length; i++)
            {
                if (PlayerActors[i].mValidState
                        && aObjectIndex == PlayerActors[i].ObjectIndex
                        && aUniqueNumber == PlayerActors[i].UniqueNumber
                    )
                {
                    // Element 0 gets the first value and element 1 the second. Both values are
                    // written before the UI call so that SetHP reads the new numbers.
                    PlayerActors[i].AvatarInfo.mLifeInfo[0] = aValue_1;
                    PlayerActors[i].AvatarInfo.mLifeInfo[1] = aValue_2;

                    if ( null != UI_InGame 
                            && PlayerActors[i].ObjectIndex == S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX
                            && PlayerActors[i].UniqueNumber == S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR
                        )
                    {
                        // SetHP receives the new element 1, the new element 0, and aValue_2 again
                        // as its third argument.
                        UI_InGame.UICharacterInfo.SetHP(PlayerActors[i].AvatarInfo.mLifeInfo[1], PlayerActors[i].AvatarInfo.mLifeInfo[0], aValue_2);
                    }

                    // Returning here means only the first matching player is updated.
                    return;
                }
            }
        }
        else if (3 == aSort)
        {
            // Before any enemy is updated, this loop looks for the local avatar among valid
            // players whose life element 1 is above 0. The index stays -1 if no such player is
            // found.
            int aMyAvaterControllNumber = -1;

            for (int i = 0; i < PlayerActors.Length; i++)
            {
                if (false == PlayerActors[i].mValidState)
                {
                    continue;
                }

                if ( PlayerActors[i].AvatarInfo.mLifeInfo[1] <= 0 )
                {
                    continue;
                }

                if (PlayerActors[i].ObjectIndex == S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX
                        && PlayerActors[i].UniqueNumber == S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR
                    )
                {
                    aMyAvaterControllNumber = i;
                    break;
                }
            }



            // Enemy life is applied only when the local avatar was found at slot 0. For example,
            // if slot 0 is the local avatar with element 1 equal to 120, the enemy is updated. If
            // that element is 0, or the avatar sits in another slot, the index is not 0 and the
            // packet changes nothing.
            if ( 0 == aMyAvaterControllNumber )
            {
                for (int i = 0; i < EnemyActors.Length; i++)
                {
                    if (EnemyActors[i].mValidState
                            && aObjectIndex == EnemyActors[i].ObjectIndex
                            && aUniqueNumber == EnemyActors[i].UniqueNumber
                        )
                    {
                        EnemyActors[i].MonsterInfo.mLifeInfo[0] = aValue_1;
                        EnemyActors[i].MonsterInfo.mLifeInfo[1] = aValue_2;

                        if (null != UI_InGame)
                        {
                            // After the enemy's life values are stored, the actor info UI is
                            // refreshed for that object, if the UI was cached.
                            UI_InGame.UIActorInfo.SetUpdate_EnemeyHpInfo(aObjectIndex, aUniqueNumber, EnemyActors[i]);
                        }

                        return;
                    }
                }
            }

        }
        else
        {

        }
    }
}
