/*
 * Turns the server's reply to a social action (duel, trade, friend, party or public join) into
 * client state and UI changes. R_COMMUNITY_OK reads four ints from mRecvBuffer_1, so the packet
 * must already be copied there before it runs. It branches first on the community kind and then on
 * the result code. The branches share state: mWaitForPacketResult, which they release; the global
 * IsPlayerOccupiedByNetwork flag; and the request, response, trade and death popups reached
 * through UIController and UI_InGame. An incoming request is either refused on the spot with
 * T_COMMUNITY or shown in a response popup whose callbacks answer later, and slot 0 of
 * PlayerActors stands for the local player in the life, effect and win checks.
 */
using System;
using System.Net.Sockets;

using UnityEngine;
using UnityEngine.SceneManagement;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Handles the server's reply to a social request already sitting in mRecvBuffer_1. The payload
    /// is four 32-bit ints starting at byte 8: result code, community kind, requester object index
    /// and requester unique number. The community kind picks a branch and the result code picks the
    /// outcome inside it. Each branch chooses its own popup handling, its own
    /// IsPlayerOccupiedByNetwork value and whether to release mWaitForPacketResult, so the same
    /// result number means different things under different kinds.
    /// </summary>
    private void R_COMMUNITY_OK()
    {
        // iOffset is the one read cursor. Each field is copied at the cursor and the cursor then
        // moves on by 4, so the copy and advance pairs below must stay in the payload's field
        // order. Inserting a field would shift every later read by 4 bytes.
        int iOffset = 0;
        // One 4-byte scratch array is reused for all four fields. Each Array.Copy overwrites all
        // four bytes, so no byte from the previous field survives into the next ToInt32.
        byte[] mByteBuffer = new byte[4];

        // The four fields begin after the first 8 bytes of the buffer. With iOffset starting at 8,
        // the fields sit at bytes 8, 12, 16 and 20, so the buffer must hold at least 24 bytes or
        // Array.Copy throws.
        iOffset = 8;

        // Field 0, at bytes 8 to 11, is the result code. Each community branch below tests it for
        // -1 first and then for its own set of non-negative codes.
        System.Array.Copy(mRecvBuffer_1, iOffset, mByteBuffer, 0, 4);
        // BitConverter reads in the machine's own byte order, so this only decodes correctly when
        // the sender writes ints in that same order.
        int i_mResult = System.BitConverter.ToInt32(mByteBuffer, 0);
        // Each advance moves the cursor by exactly the width just read, so after this line iOffset
        // is 12, ready for the community kind.
        iOffset += 4;
        System.Array.Copy(mRecvBuffer_1, iOffset, mByteBuffer, 0, 4);
        // Field 1, at bytes 12 to 15, is the community kind. A value that matches neither the
        // literal 1 nor any eCommunity member tested below reaches the empty final else, and the
        // method returns without touching the wait flag, the popups or the occupied flag.
        int i_mCommunityIndex = System.BitConverter.ToInt32(mByteBuffer, 0);
        // After this advance iOffset is 16, so the next copy takes bytes 16 to 19 for the
        // requester's object index.
        iOffset += 4;
        System.Array.Copy(mRecvBuffer_1, iOffset, mByteBuffer, 0, 4);
        // The requester pair (object index plus unique number) is how the code names the other
        // player. It is matched against PlayerActors to find a name, passed on to the trade UI,
        // and compared with the local actor to decide who won a duel.
        int i_mRequestObjIndex = System.BitConverter.ToInt32(mByteBuffer, 0);
        iOffset += 4;
        System.Array.Copy(mRecvBuffer_1, iOffset, mByteBuffer, 0, 4);
        // Every match in this method pairs this value with the object index, so two actors that
        // share an ObjectIndex but carry different unique numbers are told apart.
        int i_mRequestIndex = System.BitConverter.ToInt32(mByteBuffer, 0);
        // This last advance leaves iOffset at 24, the end of the bytes the method reads.
        iOffset += 4;

        // The literal 1 is compared here, while every other branch compares against an eCommunity
        // member.
        if (i_mCommunityIndex == 1) // pvp
        {
            // Every branch from here through the friend ones clears the server loading overlay
            // first, so the spinner is gone before any message or popup appears. The party and
            // public-join branches do not do this.
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                // The overlay is switched off only when IsActiveSetActiveServerLoadingSequence
                // reports it active, so the call is skipped when no overlay is showing.
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            // -1 is treated as a failure code. It only releases the packet wait and leaves the
            // popups and the occupied flag as they were.
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                // A successful duel request releases the wait flag. Unlike the refusals, it keeps
                // the request popup open in a changed state instead of clearing it.
                mWaitForPacketResult = false;

                // The request went through. The player is marked busy, and the open request popup
                // is switched to its waiting state rather than closed. Index 0 here matches the
                // duel kind used for the response popup further down.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(458));

                // The occupied flag goes true on success. Results 1 to 3 of this same kind set it
                // back to false.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                // The popup state is changed only while a request popup is actually active, so a
                // reply that arrives after that popup is gone changes nothing there.
                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.SetChangeRequestPopupState(0);
                    }
                }
            }
            else if (i_mResult == 1)
            {
                // Results 1, 2 and 3 differ only in the message id: 459, 460 and 461. The same
                // three ids, with the same release, free and clear steps, come back for results 1
                // to 3 of the trade, friend and party request kinds.
                mWaitForPacketResult = false;

                // Result codes 1 to 3 are refusals from the server. Each shows its own message in
                // red, frees the player and closes the request popup.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(459), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        // ClearPopup runs only while IsActiveCommunityRequestPopup is true. If the
                        // request popup is already gone, this branch clears nothing.
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 3)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(461), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 4)
            {
                // Result 4 means another player is asking this client for a duel. If the player's
                // duel option at slot 1 is set to anything other than ACCEPT, a reject is sent
                // back automatically with PVP_OK and REJECT, and no popup is shown. The return
                // leaves mWaitForPacketResult unchanged.
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[1] != (int)S03_DATA_OBJECT.eCommunityReject.ACCEPT)
                {
                    // The automatic refusal goes out with the PVP_OK kind and the REJECT state,
                    // not with PVP_REJECT, and with 0 as the last argument rather than the
                    // requester pair. No message is shown and the occupied flag is not changed, so
                    // the refused request leaves nothing on this client's screen.
                    T_COMMUNITY((int)S03_DATA_OBJECT.eCommunity.PVP_OK, (int)SP2P.eCommunityState.REJECT, 0);

                    // Returning here also skips the name lookup and the response popup below.
                    return;
                }

                // The name stays empty if no live actor matches the requester pair, so the popup
                // can open with a blank name.
                string _opponentName = string.Empty;

                // The name lookup runs only when InGameManager is set, even though it reads only
                // PlayerActors. When either is null, the popup still opens with an empty name.
                if (null != InGameManager)
                {
                    // PlayerActors is null-checked before its Length is read, so a missing actor
                    // array gives an empty name instead of failing at this point.
                    if (null != PlayerActors)
                    {
                        // Actors whose mValidState is false are skipped, so a stale slot that
                        // still holds the same indices cannot supply a name.
                        for (int count = 0; count < PlayerActors.Length; ++count)
                        {
                            if (false == PlayerActors[count].mValidState)
                            {
                                continue;
                            }

                            // Both halves of the requester pair must agree. Example: an actor with
                            // ObjectIndex 5 and UniqueNumber 9 matches a request carrying 5 and 9,
                            // but not one carrying 5 and 10.
                            if (i_mRequestObjIndex == PlayerActors[count].ObjectIndex && i_mRequestIndex == PlayerActors[count].UniqueNumber)
                            {
                                _opponentName = PlayerActors[count].AvatarInfo.mAvatarName;

                                // The loop stops at the first match, so if two valid slots held
                                // the same pair, the lower slot would supply the name.
                                break;
                            }
                        }
                    }
                }

                // Unlike the trade and friend cases, an incoming duel leaves the player free while
                // the response popup is open.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                //--- 요청창 띄우기 ---//
                if (null != UIController.Instance)
                {
                    // The first argument, 0, picks the duel layout of the response popup. The two
                    // callbacks decide whether the reply sent back is accept or cancel.
                    UIController.Instance.SetActiveCommunityResponsePopup(0, _opponentName, onCallbackPvpResponseOk, onCallbackPvpResponseCancel);
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.PVP_REJECT) // pvp_reject
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            // This is the answer to a duel rejection. Result 0 confirms this client's own reject,
            // 1 refuses it and keeps the player busy, and 2 closes the response popup rather than
            // the request popup.
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                // Results 0, 1 and 2 here use message ids 462, 463 and 464. The trade, friend and
                // party reject kinds below use the same three ids for the same three codes.
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(462));

                // Result 0 confirms the reject and frees the player. ClearPopup again runs only
                // when a request popup is active.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 1)
            {
                // Within PVP_REJECT, result 1 is the only refusal that leaves the player occupied;
                // results 0 and 2 set the flag false.
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(463), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 2)
            {
                // This branch does not release mWaitForPacketResult.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(464));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityResponsePopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.PVP_OK) // pvp_ok
        {
            // Within PVP_OK, results come in pairs. Even codes release mWaitForPacketResult and
            // close the response popup, which covers the side that answered. Odd codes close the
            // request popup and leave the wait flag alone, which covers the side that asked. Codes
            // 7 to 13 then drive the match itself.
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            // The overlay check above runs before this test, so even a -1 reply hides an active
            // loading overlay before it releases the wait flag.
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                // Result 0 sits outside the even/odd pairing: it releases the wait flag, shows
                // message 466 in red, marks the player occupied and clears the request popup.
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(466), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 1)
            {
                // Result 1 leaves the wait flag as it was, shows message 467, frees the player and
                // closes an active request popup.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(467));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                // Results 2, 3 and 4 all show message 468. They differ in which popup they close,
                // in whether the wait flag is released, and, for result 3 only, in sending a
                // reject.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(468));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityResponsePopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 3)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(468));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }

                // Result 3 also sends a reject for PVP_OK after clearing the UI, so the server
                // records the request as closed from this side too.
                T_COMMUNITY((int)S03_DATA_OBJECT.eCommunity.PVP_OK, (int)SP2P.eCommunityState.REJECT, 0);
            }
            else if (i_mResult == 4)
            {
                mWaitForPacketResult = false;

                // Result 4 pairs with result 3 on the other side: it releases the wait flag and
                // closes the response popup, but sends no reject.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(468));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityResponsePopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 5)
            {
                // Results 5 and 6 mean the duel has started. Item use is enabled again and a buff
                // effect (type BUFF, id 6) is spawned on the local actor.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(469));

                // Results 5 and 6 both free the player. Result 5 clears the request popup and
                // keeps the wait flag; result 6 clears the response popup and releases it.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }

                if (null != UI_InGame)
                {
                    // The item bar is enabled only when UI_InGame exists. The effect spawn below
                    // runs either way and depends on InGameManager and PlayerActors[0] instead.
                    UI_InGame.UIUseItem.SetEnable(true);
                }

                //--- start effect ---///
                this.InGameManager.CREATE_EFFECT_OBJECT((int)S03_DATA_OBJECT.eMapEffectType.BUFF, 6, PlayerActors[0].ClientIndex, 1, PlayerActors[0].ObjectIndex, PlayerActors[0].UniqueNumber, PlayerActors[0].AvatarInfo.mG_ACTION_INFO);
            }
            else if (i_mResult == 6)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(469));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityResponsePopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }

                if (null != UI_InGame)
                {
                    UI_InGame.UIUseItem.SetEnable(true);
                }

                //--- start effect ---///
                this.InGameManager.CREATE_EFFECT_OBJECT((int)S03_DATA_OBJECT.eMapEffectType.BUFF, 6, PlayerActors[0].ClientIndex, 1, PlayerActors[0].ObjectIndex, PlayerActors[0].UniqueNumber, PlayerActors[0].AvatarInfo.mG_ACTION_INFO);
            }
            else if (i_mResult == 7)
            {
                //--- show counting ---//
                if (null != UI_InGame)
                {
                    // Results 7 to 11 are countdown ticks showing 5, 4, 3, 2, 1, one packet per
                    // number. Result 7 also raises the START banner, and result 12 hides it. The
                    // client keeps no timer of its own, so a lost tick leaves the previous number
                    // on screen.
                    UI_InGame.UIpvpInfo.SetActiveCount(true, 5);
                    UI_InGame.UIpvpInfo.SetActivateSTART(true);
                }
            }
            else if (i_mResult == 8)
            {
                //--- show counting 1 ---//
                if (null != UI_InGame)
                {
                    // The number shown equals 12 minus the result code: result 8 shows 12 - 8 = 4,
                    // and result 11 shows 12 - 11 = 1.
                    UI_InGame.UIpvpInfo.SetActiveCount(true, 4);
                }
            }
            else if (i_mResult == 9)
            {
                //--- show counting 2 ---//
                if (null != UI_InGame)
                {
                    UI_InGame.UIpvpInfo.SetActiveCount(true, 3);
                }
            }
            else if (i_mResult == 10)
            {
                //--- show counting 3 ---//
                if (null != UI_InGame)
                {
                    UI_InGame.UIpvpInfo.SetActiveCount(true, 2);
                }
            }
            else if (i_mResult == 11)
            {
                //--- show counting 4 ---//
                if (null != UI_InGame)
                {
                    UI_InGame.UIpvpInfo.SetActiveCount(true, 1);
                }
            }
            else if (i_mResult == 12)
            {
                if (null != UI_InGame)
                {
                    // Result 12 only lowers the START banner; it makes no SetActiveCount call, so
                    // the last count value is not hidden here.
                    UI_InGame.UIpvpInfo.SetActivateSTART(false);
                }
            }
            else if (i_mResult == 13)
            {
                // Result 13 is the end of the duel. Combat mode is switched off and the requester
                // pair is read as the winner. If it equals the local actor's pair, VICTORY is
                // shown; otherwise LOSE is shown.
                if (null != UI_InGame)
                {
                    // Result 13 enables item use again, just as the duel-start results 5 and 6 do.
                    UI_InGame.UIUseItem.SetEnable(true);
                }

                // The occupied flag is cleared here and again in both winner branches, so it ends
                // false whichever side won and whether or not InGameManager exists.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                // CombatMode and the VICTORY or LOSE banner are set only when InGameManager is
                // present. Without it, the duel end updates only the item bar and the occupied
                // flag.
                if (null != InGameManager)
                {
                    //--- end pvp mode ---//
                    PlayerActors[0].CombatMode = false;

                    // The winner is decided by object index and unique number together, the same
                    // pairing used when looking up names.
                    if (PlayerActors[0].ObjectIndex == i_mRequestObjIndex && PlayerActors[0].UniqueNumber == i_mRequestIndex)
                    {
                        //--- when I am win ---//
                        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                        if (null != UI_InGame)
                        {
                            // Example: if PlayerActors[0] has ObjectIndex 12 and UniqueNumber 40,
                            // a result-13 packet carrying 12 and 40 shows VICTORY, while one
                            // carrying 12 and 41 shows LOSE.
                            UI_InGame.UIpvpInfo.SetActivateVICTORY(true);
                        }
                    }
                    else
                    {
                        //--- when I am not win ---//
                        S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                        if (null != UI_InGame)
                        {
                            UI_InGame.UIpvpInfo.SetActivateLOSE(true);
                        }
                    }
                }
            }
            else
            {
            }
        }
        
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.TRADE) // trade
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            // A -1 trade reply is handled as in the duel kind: only the wait flag is released, and
            // popups and the occupied flag are left as they were.
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                // The trade request went through. The player stays busy and the request popup
                // switches to its trade state, index 1.
                mWaitForPacketResult = false;

                // A successful trade request shows message 470 and switches the request popup to
                // state 1. This mirrors the duel success branch, which uses message 458 and state
                // 0.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(470));

                // The flag stays true after the server accepts the request. Trade results 1 to 3
                // set it back to false.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.SetChangeRequestPopupState(1);
                    }
                }
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(459), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 3)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(461), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 4)
            {
                // Slot 2 of mCommunityOptionInfo holds the trade option. Anything other than
                // ACCEPT sends an automatic TRADE_OK reject and returns before any popup opens.
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[2] != (int)S03_DATA_OBJECT.eCommunityReject.ACCEPT)
                {
                    // As with duels, the automatic refusal goes out under the _OK kind, here
                    // TRADE_OK, with REJECT and 0. It returns before the occupied flag is set
                    // below.
                    T_COMMUNITY((int)S03_DATA_OBJECT.eCommunity.TRADE_OK, (int)SP2P.eCommunityState.REJECT, 0);

                    return;
                }

                // The trade response popup gets its name from the same pair lookup used for duels.
                // With no valid match, the name stays empty.
                string _opponentName = string.Empty;

                if (null != InGameManager)
                {
                    if (null != PlayerActors)
                    {
                        for (int count = 0; count < PlayerActors.Length; ++count)
                        {
                            if (false == PlayerActors[count].mValidState)
                            {
                                continue;
                            }

                            if (i_mRequestObjIndex == PlayerActors[count].ObjectIndex && i_mRequestIndex == PlayerActors[count].UniqueNumber)
                            {
                                _opponentName = PlayerActors[count].AvatarInfo.mAvatarName;

                                break;
                            }
                        }
                    }
                }

                // The player is marked busy while the trade response popup is up, unlike the duel
                // case.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                //--- 요청창 띄우기 ---//
                if (PlayerActors[0].AvatarInfo.mLifeInfo[1] <= 0)
                {
                    // When the life value at index 1 of PlayerActors[0] is 0 or less, ClearPopup
                    // runs first without checking which popup it removes, and the trade response
                    // popup then opens anyway. With life above 0 the clear is skipped.
                    if (null != UIController.Instance)
                    {
                        UIController.Instance.ClearPopup();
                    }
                }

                if (null != UIController.Instance)
                {
                    // Layout 1 pairs with the trade callbacks. The player was marked occupied just
                    // above, so the flag is already true while this popup is shown.
                    UIController.Instance.SetActiveCommunityResponsePopup(1, _opponentName, onCallbackTradeResponseOk, onCallbackTradeResponseCancel);
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.TRADE_REJECT) // trade_reject
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(462));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;

                // Result 1 shows message 463 in red and leaves the player occupied, the same
                // handling as the duel reject kind.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(463), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 2)
            {
                // Result 2 does not release mWaitForPacketResult, matching the duel reject kind,
                // and it clears the response popup.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(464));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityResponsePopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }

                // After a trade rejection, a player whose life value at index 1 is 0 or less gets
                // the death popup back. The same check follows every path below that closes a
                // trade.
                if (PlayerActors[0].AvatarInfo.mLifeInfo[1] <= 0)
                {
                    if (null != UIController.Instance)
                    {
                        // The death popup is built from the current avatar's experience penalty,
                        // outlaw point and LoseItemFactors, with 0 as the last argument.
                        UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint, LoseItemFactors, 0);
                    }
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.TRADE_OK) // trade_ok
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                // TRADE_OK result 0 is handled like PVP_OK result 0: release the wait flag, show
                // red message 466, keep the player occupied and clear the request popup.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(466), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 1)
            {
                // Results 1, 3 and 4 show message 471 and result 2 shows 472. As in PVP_OK,
                // results 1 and 3 close the request popup and keep the wait flag, while results 2
                // and 4 close the response popup and release it.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(471));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(472));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityResponsePopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }

                // The death popup is reopened only on results 2 and 4 of this kind. Results 0, 1
                // and 3 do not check life.
                if (PlayerActors[0].AvatarInfo.mLifeInfo[1] <= 0)
                {
                    if (null != UIController.Instance)
                    {
                        // The last argument is 0 here, whereas R_REVIVE_TIME passes the waiting
                        // time read from its own packet.
                        UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint, LoseItemFactors, 0);
                    }
                }
            }
            else if (i_mResult == 3)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(471));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }

                // Result 3 closes the request popup and then tells the server TRADE_OK is rejected
                // from this side.
                T_COMMUNITY((int)S03_DATA_OBJECT.eCommunity.TRADE_OK, (int)SP2P.eCommunityState.REJECT, 0);
            }
            else if (i_mResult == 4)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(471));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityResponsePopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }

                if (PlayerActors[0].AvatarInfo.mLifeInfo[1] <= 0)
                {
                    if (null != UIController.Instance)
                    {
                        UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint, LoseItemFactors, 0);
                    }
                }
            }
            else if (i_mResult == 5)
            {
                // Results 5 and 6 open the trade window. Both sides show message 476 and stay
                // busy, and the five trade slots are reset to index 0 so nothing left over from an
                // earlier trade shows up. Result 5 closes the request popup and result 6 closes
                // the response popup plus releases the wait flag.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(476));

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }

                // The occupied flag is set before the trade slots are reset and the window opens,
                // so it is already true when SetActiveTradeInfo runs.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                // The fixed bound of 5 assumes mTradeInfo holds at least five entries.
                for (int count = 0; count < 5; ++count)
                {
                    // This loop writes only mIndex of each of the five entries; other fields of
                    // those entries are not reset here.
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[count].mIndex = 0;
                }

                //--- open trade ui ---//
                if (null != UI_InGame)
                {
                    // The trade window is keyed by the other player's object index and unique
                    // number.
                    UI_InGame.SetActiveTradeInfo(i_mRequestObjIndex, i_mRequestIndex);
                }
            }
            else if (i_mResult == 6)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(476));

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityResponsePopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                for (int count = 0; count < 5; ++count)
                {
                    // The same five entries are cleared as in result 5, and the window is opened
                    // with the same requester pair.
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[count].mIndex = 0;
                }

                if (null != UI_InGame)
                {
                    //--- open trade ui ---//
                    UI_InGame.SetActiveTradeInfo(i_mRequestObjIndex, i_mRequestIndex);
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.TRADE_EXCHANGE) // trade_exchange
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                // In TRADE_EXCHANGE, results 0 to 5 except 1 all end the trade. Each frees the
                // player, closes the trade window and reopens the death popup if life at index 1
                // is 0 or less. Result 1 is a red refusal that keeps the player busy with the
                // window open.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(472));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UI_InGame)
                {
                    // CloseTradeInfo runs before the life check, so when life at index 1 is 0 or
                    // less, the death popup opens after the trade window is gone.
                    UI_InGame.CloseTradeInfo();
                }

                if (PlayerActors[0].AvatarInfo.mLifeInfo[1] <= 0)
                {
                    if (null != UIController.Instance)
                    {
                        UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint, LoseItemFactors, 0);
                    }
                }
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;

                // Result 1 keeps the player occupied and only clears an active request popup; the
                // trade window is not closed.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(463), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 2)
            {
                // Result 2 shows the same message 472 as result 0 but leaves mWaitForPacketResult
                // as it was.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(472));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UI_InGame)
                {
                    UI_InGame.CloseTradeInfo();
                }

                if (PlayerActors[0].AvatarInfo.mLifeInfo[1] <= 0)
                {
                    if (null != UIController.Instance)
                    {
                        UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint, LoseItemFactors, 0);
                    }
                }
            }
            else if (i_mResult == 3)
            {
                // Result 3 shows message 486. Like results 2, 4 and 5, it does not release the
                // wait flag.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(486));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UI_InGame)
                {
                    UI_InGame.CloseTradeInfo();
                }

                if (PlayerActors[0].AvatarInfo.mLifeInfo[1] <= 0)
                {
                    if (null != UIController.Instance)
                    {
                        UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint, LoseItemFactors, 0);
                    }
                }
            }
            else if (i_mResult == 4)
            {
                // A fixed prefix is joined to message 474 so that result 4 reads as being about
                // the other player, while result 5 shows 474 alone.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("상대방의 " + S03_DATA_OBJECT.Instance.GET_MESSAGE(474));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UI_InGame)
                {
                    UI_InGame.CloseTradeInfo();
                }

                if (PlayerActors[0].AvatarInfo.mLifeInfo[1] <= 0)
                {
                    if (null != UIController.Instance)
                    {
                        UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint, LoseItemFactors, 0);
                    }
                }
            }
            else if (i_mResult == 5)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(474));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UI_InGame)
                {
                    UI_InGame.CloseTradeInfo();
                }

                if (PlayerActors[0].AvatarInfo.mLifeInfo[1] <= 0)
                {
                    if (null != UIController.Instance)
                    {
                        UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint, LoseItemFactors, 0);
                    }
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.TRADE_REGISTER) // trade_register
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            // The trade UI is found by its scene object name "UITrade". Any exception thrown
            // during the lookup is swallowed and leaves _tmp_ui_trade null, so the result handling
            // below still runs without a window.
            UITrade _tmp_ui_trade = null;

            try
            {
                // The lookup asks for the active PLAY-scene object named "UITrade". If it returns
                // null, _tmp_ui_trade stays null and the branches below skip every window call.
                UIObj _tmp_uiobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade");

                if (null != _tmp_uiobj)
                {
                    _tmp_ui_trade = _tmp_uiobj.CurrSceneUIObj.GetComponent<UITrade>();
                }
            }
            catch (System.Exception e)
            {
                // The string from ToString is not used, so a failed lookup gives no log and no
                // rethrow here.
                e.ToString();
            }

            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                // Results 0 to 2 of TRADE_REGISTER release the wait flag and keep the player
                // occupied. Only result 0 touches the trade window, and it shows message 491
                // through the red SHOW_MESSAGE_2 call.
                mWaitForPacketResult = false;

                // Registering items succeeded. This player is kept busy and the window marks the
                // requester pair's registration complete.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(491), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != _tmp_ui_trade)
                {
                    // SetRegisterItemsComplete is skipped when no trade window was found, so a
                    // success reply with no open window only changes the flags and shows the
                    // message.
                    _tmp_ui_trade.SetRegisterItemsComplete(i_mRequestObjIndex, i_mRequestIndex);
                }
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;

                // Results 1 and 2 show red messages 478 and 492 and leave the trade window
                // untouched.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(478), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(492), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.TRADE_REGISTER_CANCEL) // trade_register_cancel
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            UITrade _tmp_ui_trade = null;

            try
            {
                // This is the same guarded lookup as in TRADE_REGISTER; a missing window leaves
                // _tmp_ui_trade null.
                UIObj _tmp_uiobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade");

                if (null != _tmp_uiobj)
                {
                    _tmp_ui_trade = _tmp_uiobj.CurrSceneUIObj.GetComponent<UITrade>();
                }
            }
            catch (System.Exception e)
            {
                e.ToString();
            }

            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(484));

                // Cancelling a registration succeeded. The window is put back into accepting state
                // for the requester pair, and the player stays busy.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != _tmp_ui_trade)
                {
                    // SetAcceptingTrade is skipped when no trade window was found.
                    _tmp_ui_trade.SetAcceptingTrade(i_mRequestObjIndex, i_mRequestIndex);
                }
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;

                // Results 1 and 2 show red messages 489 and 490, release the wait flag and keep
                // the player occupied, leaving the window as it is.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(489), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(490), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
            }
            else if (i_mResult == 3)
            {
                // Result 3 ends the trade entirely. Messages 485 and 493 are shown together,
                // separated by a line break, and then the same closing and death-popup checks as
                // the exchange results run.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(485) + " \n " + S03_DATA_OBJECT.Instance.GET_MESSAGE(493));

                // Result 3 does not release mWaitForPacketResult, while results 0 to 2 of this
                // kind do.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UI_InGame)
                {
                    UI_InGame.CloseTradeInfo();
                }

                // This life check repeats the one in the exchange results, so a registration
                // cancel that ends the trade reopens the death popup in the same way for a player
                // with life at or below 0.
                if (PlayerActors[0].AvatarInfo.mLifeInfo[1] <= 0)
                {
                    if (null != UIController.Instance)
                    {
                        UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint, LoseItemFactors, 0);
                    }
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.FRIEND_REQUEST) // friend_request
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                // A successful friend request shows message 495 and keeps the player occupied, the
                // same pattern as the duel and trade success results.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(495));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        // Index 2 is the friend layout of the request popup, matching the friend
                        // response popup below.
                        UIController.Instance.SetChangeRequestPopupState(2);
                    }
                }
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(459), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                // From here some friend and party branches call UIController.Instance without the
                // null check used elsewhere.
                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 3)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(461), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 4)
            {
                // Slot 3 of mCommunityOptionInfo holds the friend option. Anything other than
                // ACCEPT sends an automatic FRIEND_REQUEST_OK reject.
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[3] != (int)S03_DATA_OBJECT.eCommunityReject.ACCEPT)
                {
                    // The automatic refusal uses FRIEND_REQUEST_OK with REJECT and 0. It returns
                    // before the name lookup, the occupied flag and the popup.
                    T_COMMUNITY((int)S03_DATA_OBJECT.eCommunity.FRIEND_REQUEST_OK, (int)SP2P.eCommunityState.REJECT, 0);

                    return;
                }

                string _opponentName = string.Empty;

                if (null != InGameManager)
                {
                    if (null != PlayerActors)
                    {
                        for (int count = 0; count < PlayerActors.Length; ++count)
                        {
                            if (false == PlayerActors[count].mValidState)
                            {
                                continue;
                            }

                            if (i_mRequestObjIndex == PlayerActors[count].ObjectIndex && i_mRequestIndex == PlayerActors[count].UniqueNumber)
                            {
                                _opponentName = PlayerActors[count].AvatarInfo.mAvatarName;

                                break;
                            }
                        }
                    }
                }

                // The player is marked occupied while the friend response popup is open. The trade
                // case does the same; the duel case does not.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                //--- 요청창 띄우기 ---//
                if (null != UIController.Instance)
                {
                    // Layout 2 pairs with the friend callbacks, as layouts 0 and 1 pair with the
                    // duel and trade callbacks.
                    UIController.Instance.SetActiveCommunityResponsePopup(2, _opponentName, onCallbackFriendRequestResponseOK, onCallbackFriendRequestResponseCancel);
                }
            }
            else if (i_mResult == 5)
            {
                mWaitForPacketResult = false;

                // Results 5 to 8 are further friend-request refusals. Results 5 and 7 share
                // message 496.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(496), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 6)
            {
                mWaitForPacketResult = false;

                // Result 6 has its own message 497 and result 8 its own 498. All four of results 5
                // to 8 release the wait flag, free the player and clear an active request popup.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(497), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 7)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(496), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 8)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(498), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.FRIEND_REQUEST_REJECT) // friend_request_reject
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(462));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;

                // Here message 463 goes through SHOW_MESSAGE_1, not the red SHOW_MESSAGE_2 call
                // that the duel and trade reject kinds use for the same result. The player is
                // still left occupied.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(463));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 2)
            {
                // Result 2 leaves the wait flag unreleased and clears the response popup, matching
                // the other reject kinds.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(464));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityResponsePopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.FRIEND_REQUEST_OK) // friend_request_ok
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            // This -1 branch releases mWaitForPacketResult, like every other error branch.
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                // Friend result 0 keeps the player occupied and clears the request popup, like
                // PVP_OK and TRADE_OK result 0, but message 466 goes through SHOW_MESSAGE_1
                // instead of the red call.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(466));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 1)
            {
                // FRIEND_REQUEST_OK closes whatever popup is at the top without checking which
                // kind it is. As with duels and trades, even codes release the wait flag and odd
                // codes do not.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(499));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                // Results 2, 3 and 4 share message 500, results 5 and 6 share 501, and result 1
                // alone uses 499.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(500));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 3)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(500));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    UIController.Instance.ClearPopup();
                }

                // Result 3 also sends a FRIEND_REQUEST_OK reject back to the server.
                T_COMMUNITY((int)S03_DATA_OBJECT.eCommunity.FRIEND_REQUEST_OK, (int)SP2P.eCommunityState.REJECT, 0);
            }
            else if (i_mResult == 4)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(500));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 5)
            {
                // Result 5 keeps the wait flag and result 6 releases it. Both free the player and
                // call ClearPopup whenever UIController.Instance exists.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(501));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 6)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(501));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.FRIEND_RELEASE) // friend_release
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                // The friend-release results show a message and free the player but touch no
                // popup. Result 0 uses message 502, and the red refusals use 460 and 503.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(502));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(503), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.FRIEND_JOIN_LIST_DISPLAY) // friend_display_list
        {
            if (UIController.Instance.IsActiveSetActiveServerLoadingSequence())
            {
                UIController.Instance.SetActiveServerLoadingSequence(false);
            }

            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                // Besides -1, only result 0 is handled here: it shows message 504 and frees the
                // player. Any other code leaves the wait flag as it was.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(504));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.PARTY_REQUEST) // party_request
        {
            // The party branches do not clear the loading overlay.
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                // Party result 0 frees the player and clears the request popup. The duel, trade
                // and friend success results instead keep the player occupied and switch the popup
                // to a waiting state.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(517));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(459), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 3)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(461), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 4)
            {
                mWaitForPacketResult = false;

                // Result 4, with message 518, is a fourth refusal found only among the request
                // kinds for parties. Results 1 to 3 use the shared ids 459, 460 and 461.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(518), Color.red);

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 5)
            {
                // An incoming party invite has no option check, unlike duel, trade and friend
                // requests, so the response popup always opens, with party layout 3. The player is
                // left free while it is open.
                string _opponentName = string.Empty;

                if (null != InGameManager)
                {
                    if (null != PlayerActors)
                    {
                        for (int count = 0; count < PlayerActors.Length; ++count)
                        {
                            if (false == PlayerActors[count].mValidState)
                            {
                                continue;
                            }

                            if (i_mRequestObjIndex == PlayerActors[count].ObjectIndex && i_mRequestIndex == PlayerActors[count].UniqueNumber)
                            {
                                _opponentName = PlayerActors[count].AvatarInfo.mAvatarName;

                                break;
                            }
                        }
                    }
                }

                // Leaving the player free here matches the incoming duel case, whereas incoming
                // trade and friend requests mark the player occupied.
                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                //--- 요청창 띄우기 ---//
                if (null != UIController.Instance)
                {
                    // Layout 3 pairs with the party callbacks, following layouts 0, 1 and 2 used
                    // for duel, trade and friend.
                    UIController.Instance.SetActiveCommunityResponsePopup(3, _opponentName, onCallbackPartyResponseOk, onCallbackPartyResponseCancel);
                }
            }
            else
            {
            }
        }

        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.PARTY_REQUEST_REJECT) // party_request_reject
        {
            // PARTY_REQUEST_REJECT handles the same -1, 0, 1 and 2 codes as the duel, trade and
            // friend reject kinds, without the overlay check.
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(462));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;

                // Result 1 shows message 463 without the red call, as the friend reject kind does,
                // and keeps the player occupied.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(463));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 2)
            {
                // Result 2 leaves mWaitForPacketResult as it was and clears the response popup,
                // the same shape as the other reject kinds.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(464));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityResponsePopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.PARTY_REQUEST_OK) // party_request_ok
        {
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                mWaitForPacketResult = false;

                // Results 0 and 5 are handled the same way here: release the wait flag, show
                // message 466, keep the player occupied and clear an active request popup.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(466));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 1)
            {
                // Results 1 and 3 show message 519, results 2 and 4 show 520, and results 6 and 7
                // show 521. Results 1, 3 and 6 close the request popup and leave the wait flag
                // alone; results 2, 4 and 7 release it and close the response popup.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(519));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(520));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityResponsePopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 3)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(519));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }

                // Result 3 sends a PARTY_REQUEST_OK reject after clearing the request popup.
                T_COMMUNITY((int)S03_DATA_OBJECT.eCommunity.PARTY_REQUEST_OK, (int)SP2P.eCommunityState.REJECT, 0);
            }
            else if (i_mResult == 4)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(520));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityResponsePopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 5)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(466));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;

                if (null != UIController.Instance)
                {
                    if (UIController.Instance.IsActiveCommunityRequestPopup())
                    {
                        UIController.Instance.ClearPopup();
                    }
                }
            }
            else if (i_mResult == 6)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(521));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityRequestPopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else if (i_mResult == 7)
            {
                mWaitForPacketResult = false;

                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(521));

                S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = false;

                if (UIController.Instance.IsActiveCommunityResponsePopup())
                {
                    UIController.Instance.ClearPopup();
                }
            }
            else
            {
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.PARTY_RELEASE) // party_release
        {
            // Party release and both public-join replies only release the packet wait. They show
            // no message and leave the UI untouched. Result codes that are not listed leave the
            // wait flag set.
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                // Example: a PARTY_RELEASE reply with result 8 matches none of these branches, so
                // mWaitForPacketResult is left as it was.
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 3)
            {
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 4)
            {
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 5)
            {
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 6)
            {
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 7)
            {
                mWaitForPacketResult = false;
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.PUBLIC_JOIN_REQUEST) // public_join_request
        {
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                // Only -1, 0 and 1 are handled for a public join request; a result of 2 or more
                // leaves the wait flag as it was.
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 1)
            {
                mWaitForPacketResult = false;
            }
        }
        else if (i_mCommunityIndex == (int)S03_DATA_OBJECT.eCommunity.PUBLIC_JOIN_REJECT) // public_join_reject
        {
            if (i_mResult == -1)
            {
                //--- error state ---//
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 0)
            {
                // The handled codes are -1, 0, 2, 4, 5 and 7. A reply with 1, 3 or 6 falls to the
                // empty else and leaves mWaitForPacketResult as it was.
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 2)
            {
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 4)
            {
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 5)
            {
                mWaitForPacketResult = false;
            }
            else if (i_mResult == 7)
            {
                mWaitForPacketResult = false;
            }
            else
            {
            }
        }
        else
        {
        }
    }
}
