/*
 * Decodes guild-related reply packets held in mRecvBuffer_1 and applies them to the client's
 * avatar, guild and player state. Every handler skips the first 8 bytes and reads 4-byte integers
 * with BitConverter. R_OBJECT_GUILD_INFO reads a fixed header and hands the variable guild block
 * to PACKET_TO_G_GUILD_INFO, which fills mG_GUILD_INFO_FOR_PACKET and returns the next offset. It
 * then reads timestamps and a name, and branches on an option code. Each branch copies into the
 * global avatar record, the global guild record or matching in-game player entries, or raises a
 * BroadCastMessenger event. The five result handlers clear mWaitForPacketResult and broadcast an
 * event id.
 */
using UnityEngine;
using System.Text;
using System;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	/// <summary>
	/// Handles the guild info packet. It parses every field before acting on any of them, so all
	/// option codes see the same decoded values. Codes without a matching branch are parsed and
	/// then ignored.
	/// </summary>
	private void R_OBJECT_GUILD_INFO()
	{
		int Offset;
		// One scratch buffer is reused for each integer field, and a separate one for the
		// fixed-width name.
		byte[] tTemp_4 = new byte[4];
		byte[] tTemp_21 = new byte[21];

		// The payload starts at byte 8, and the bytes before it are not read here.
		Offset = 8;

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		// BitConverter reads in the host's byte order, so the packet's integer layout must match
		// it.
		int ObjectIndex = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int UniqueNumber = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		// This option code chooses the branch below. Its values run from 1 to 23.
		int UpdateGuildOption = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		// This is a member slot inside mG_GUILD_INFO_FOR_PACKET's per-member arrays. It is used by
		// options 1 and 8. A value outside those arrays' bounds throws IndexOutOfRangeException
		// when it is indexed.
		int tMemberIndex = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		// This call must come before the reads below, because their position depends on the offset
		// it returns. For example, the header ends at 8 + 16 = 24, so 24 is passed in. If it
		// returns X, the timestamps sit at X and X+4, the name at X+8 to X+28, and the last two
		// times at X+29 and X+33. It also fills mG_GUILD_INFO_FOR_PACKET, which the branches read.
		Offset = PACKET_TO_G_GUILD_INFO (Offset);

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int tGuildCreateTime = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int tGuildPermitTime = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		string tGuildNameForPermit = string.Empty;
		Array.Copy (mRecvBuffer_1, Offset, tTemp_21, 0, 21);
		// The fixed 21-byte field is decoded with code page 949 and passed through
		// GET_VALID_STRING before it is stored.
		tGuildNameForPermit = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING (System.Text.Encoding.GetEncoding(949).GetString(tTemp_21));
		Offset += 21;

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int tGuildEnterTime = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int tGuildLeaveTime = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		// Options 1 and 8 run identical code.
		if (UpdateGuildOption == 1) {				// 길드 가입

			int PlayerIndexForValid;
			// Linear search over 300 player slots, skipping slots whose mValidState is false. A
			// match needs both ObjectIndex and UniqueNumber. If nothing matches, the index ends at
			// 300.
			for (PlayerIndexForValid = 0; PlayerIndexForValid < 300; PlayerIndexForValid++) {
				if (InGameManager.Instance.Players [PlayerIndexForValid].mValidState == false)		continue;

				if (InGameManager.Instance.Players [PlayerIndexForValid].ObjectIndex == ObjectIndex &&
				    InGameManager.Instance.Players [PlayerIndexForValid].UniqueNumber == UniqueNumber) {
					break;
				}
			}

			// An unmatched sender leaves all state unchanged.
			if (PlayerIndexForValid < 300) {

				// Only a match in slot 0 also writes the global avatar record at CURR_AVATAR_INDEX
				// and the global guild record. Other slots update just their own AvatarInfo.
				if (PlayerIndexForValid == 0) {

					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildCreateTime = tGuildCreateTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildPermitTime = tGuildPermitTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit = tGuildNameForPermit;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildEnterTime = tGuildEnterTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildLeaveTime = tGuildLeaveTime;

					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildName = mG_GUILD_INFO_FOR_PACKET.mGuildName;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkSort = mG_GUILD_INFO_FOR_PACKET.mMarkSort;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkColor = mG_GUILD_INFO_FOR_PACKET.mMarkColor;
					// Role and call name are taken from the member slot given in the packet
					// header, not found by name.
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberRole = mG_GUILD_INFO_FOR_PACKET.mMemberRole[tMemberIndex];
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberCallName = mG_GUILD_INFO_FOR_PACKET.mMemberCallName[tMemberIndex];
					// Assign copies the whole decoded guild block into the global record.
					S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildName = mG_GUILD_INFO_FOR_PACKET.mGuildName;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = mG_GUILD_INFO_FOR_PACKET.mMarkSort;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = mG_GUILD_INFO_FOR_PACKET.mMarkColor;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = mG_GUILD_INFO_FOR_PACKET.mMemberRole[tMemberIndex];
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = mG_GUILD_INFO_FOR_PACKET.mMemberCallName[tMemberIndex];

					// Set_GuildIcon is called only after the AvatarInfo guild fields have been
					// written.
					InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();

				} else {
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildName = mG_GUILD_INFO_FOR_PACKET.mGuildName;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = mG_GUILD_INFO_FOR_PACKET.mMarkSort;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = mG_GUILD_INFO_FOR_PACKET.mMarkColor;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = mG_GUILD_INFO_FOR_PACKET.mMemberRole[tMemberIndex];
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = mG_GUILD_INFO_FOR_PACKET.mMemberCallName[tMemberIndex];
					
					InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();
				}
			}

		}

		else if (UpdateGuildOption == 2) {				// 길드 탈퇴
			// No state is written for option 2. The decoded guild block is only sent to listeners
			// of event 8001.
			BroadCastMessenger<G_GUILD_INFO>.Broadcast (8001, mG_GUILD_INFO_FOR_PACKET);

		} else if (UpdateGuildOption == 3) {			// 길드 갱신
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);
		
		} else if (UpdateGuildOption == 4) {

			// This branch does no player lookup. It only overwrites the five time and permit
			// fields of the current avatar. Options 6 and 10 do the same.
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildCreateTime = tGuildCreateTime;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildPermitTime = tGuildPermitTime;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit = tGuildNameForPermit;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildEnterTime = tGuildEnterTime;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildLeaveTime = tGuildLeaveTime;

		} else if (UpdateGuildOption == 5) {			// 길드 콘텐츠 갱신
			// Options 3, 5, 7, 9, 13, 15, 17 and 21 only replace the global guild record and raise
			// no event.
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

		} else if (UpdateGuildOption == 6) {			// 길드 옵션 갱신

			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildCreateTime = tGuildCreateTime;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildPermitTime = tGuildPermitTime;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit = tGuildNameForPermit;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildEnterTime = tGuildEnterTime;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildLeaveTime = tGuildLeaveTime;

		} else if (UpdateGuildOption == 7) {			// 길드 출석 갱신
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);
			
		} else if (UpdateGuildOption == 8) {			// 길드원 접속 상태

			// Same lookup and updates as option 1.
			int PlayerIndexForValid;
			for (PlayerIndexForValid = 0; PlayerIndexForValid < 300; PlayerIndexForValid++) {
				if (InGameManager.Instance.Players [PlayerIndexForValid].mValidState == false)		continue;

				if (InGameManager.Instance.Players [PlayerIndexForValid].ObjectIndex == ObjectIndex &&
				    InGameManager.Instance.Players [PlayerIndexForValid].UniqueNumber == UniqueNumber) {
					break;
				}
			}

			if (PlayerIndexForValid < 300) {
				
				if (PlayerIndexForValid == 0) {
					
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildCreateTime = tGuildCreateTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildPermitTime = tGuildPermitTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit = tGuildNameForPermit;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildEnterTime = tGuildEnterTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildLeaveTime = tGuildLeaveTime;
					
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildName = mG_GUILD_INFO_FOR_PACKET.mGuildName;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkSort = mG_GUILD_INFO_FOR_PACKET.mMarkSort;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkColor = mG_GUILD_INFO_FOR_PACKET.mMarkColor;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberRole = mG_GUILD_INFO_FOR_PACKET.mMemberRole[tMemberIndex];
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberCallName = mG_GUILD_INFO_FOR_PACKET.mMemberCallName[tMemberIndex];
					S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);
					
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildName = mG_GUILD_INFO_FOR_PACKET.mGuildName;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = mG_GUILD_INFO_FOR_PACKET.mMarkSort;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = mG_GUILD_INFO_FOR_PACKET.mMarkColor;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = mG_GUILD_INFO_FOR_PACKET.mMemberRole[tMemberIndex];
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = mG_GUILD_INFO_FOR_PACKET.mMemberCallName[tMemberIndex];
					
					InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();
					
				} else {
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildName = mG_GUILD_INFO_FOR_PACKET.mGuildName;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = mG_GUILD_INFO_FOR_PACKET.mMarkSort;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = mG_GUILD_INFO_FOR_PACKET.mMarkColor;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = mG_GUILD_INFO_FOR_PACKET.mMemberRole[tMemberIndex];
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = mG_GUILD_INFO_FOR_PACKET.mMemberCallName[tMemberIndex];
					
					InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();
				}
			}
		} else if (UpdateGuildOption == 9) {			// 보상 갱신
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

		} else if (UpdateGuildOption == 10) {

			// Same five-field update as options 4 and 6.
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildCreateTime = tGuildCreateTime;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildPermitTime = tGuildPermitTime;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit = tGuildNameForPermit;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildEnterTime = tGuildEnterTime;
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildLeaveTime = tGuildLeaveTime;

		} else if (UpdateGuildOption == 11) {			// 상대방 점검 상태 갱신

			// In option 11 the member slot is found by name instead of from the header, and no
			// timestamps are written.
			int PlayerIndexForValid;
			for (PlayerIndexForValid = 0; PlayerIndexForValid < 300; PlayerIndexForValid++) {
				if (InGameManager.Instance.Players [PlayerIndexForValid].mValidState == false)		continue;

				if (InGameManager.Instance.Players [PlayerIndexForValid].ObjectIndex == ObjectIndex &&
				    InGameManager.Instance.Players [PlayerIndexForValid].UniqueNumber == UniqueNumber) {
					break;
				}
			}
			
			if (PlayerIndexForValid < 300) {
				
				if (PlayerIndexForValid == 0) {
					
					int MemberIndex;
					// Scans the 50 member names for the player's avatar name. Reaching 50 means
					// the avatar is not listed in the decoded guild, so its guild fields are
					// cleared.
					for (MemberIndex = 0; MemberIndex < 50; MemberIndex++) {
						if (mG_GUILD_INFO_FOR_PACKET.mMemberName [MemberIndex] == InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mAvatarName) {
							break;
						}
					}

					if (MemberIndex == 50) {
						// Name, mark, role and call name are reset to empty or 0 on both the
						// global avatar record and the player entry.
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildName = string.Empty;
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkSort = 0;
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkColor = 0;
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberRole = 0;
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberCallName = string.Empty;
						
						// Only the name of the global guild record is blanked. Its other fields
						// keep their previous values.
						S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName = string.Empty;
						
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildName = string.Empty;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = 0;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = 0;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = 0;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = string.Empty;
						
						InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();
						
					} else {
						// When the member is found, mark, role and call name are refreshed, but
						// mGuildName is left as it was.
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkSort = mG_GUILD_INFO_FOR_PACKET.mMarkSort;
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkColor = mG_GUILD_INFO_FOR_PACKET.mMarkColor;
						// MemberIndex comes from the name search above, so it is always below 50
						// here.
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberRole = mG_GUILD_INFO_FOR_PACKET.mMemberRole[MemberIndex];
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberCallName = mG_GUILD_INFO_FOR_PACKET.mMemberCallName[MemberIndex];
						
						S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);
						
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = mG_GUILD_INFO_FOR_PACKET.mMarkSort;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = mG_GUILD_INFO_FOR_PACKET.mMarkColor;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = mG_GUILD_INFO_FOR_PACKET.mMemberRole[MemberIndex];
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = mG_GUILD_INFO_FOR_PACKET.mMemberCallName[MemberIndex];
						
						InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();
					}					
				} else {
					
					int MemberIndex;
					for (MemberIndex = 0; MemberIndex < 50; MemberIndex++) {
						// Same name search for a non-slot-0 player. Only that player's AvatarInfo
						// changes.
						if (mG_GUILD_INFO_FOR_PACKET.mMemberName [MemberIndex] == InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mAvatarName) {
							break;
						}
					}
					
					if (MemberIndex == 50) {
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildName = string.Empty;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = 0;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = 0;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = 0;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = string.Empty;
						
						InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();
						
					} else {
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = mG_GUILD_INFO_FOR_PACKET.mMarkSort;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = mG_GUILD_INFO_FOR_PACKET.mMarkColor;
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = mG_GUILD_INFO_FOR_PACKET.mMemberRole[MemberIndex];
						InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = mG_GUILD_INFO_FOR_PACKET.mMemberCallName[MemberIndex];
						
						InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();
					}
				}
			}

		} else if (UpdateGuildOption == 12) {

			// Option 12 clears the matched player's guild fields without checking the member list.
			int PlayerIndexForValid;
			for (PlayerIndexForValid = 0; PlayerIndexForValid < 300; PlayerIndexForValid++) {
				if (InGameManager.Instance.Players [PlayerIndexForValid].mValidState == false)		continue;

				if (InGameManager.Instance.Players [PlayerIndexForValid].ObjectIndex == ObjectIndex &&
				    InGameManager.Instance.Players [PlayerIndexForValid].UniqueNumber == UniqueNumber) {
					break;
				}
			}
			
			if (PlayerIndexForValid < 300) {
				
				if (PlayerIndexForValid == 0) {
					
					// For slot 0, the time and permit fields are still taken from the packet
					// before the guild fields are cleared.
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildCreateTime = tGuildCreateTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildPermitTime = tGuildPermitTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit = tGuildNameForPermit;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildEnterTime = tGuildEnterTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildLeaveTime = tGuildLeaveTime;
					
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildName = string.Empty;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkSort = 0;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkColor = 0;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberRole = 0;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberCallName = string.Empty;
					
					S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName = string.Empty;
					
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildName = string.Empty;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = string.Empty;
					
					InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();
					
				} else {
					
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildName = string.Empty;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = string.Empty;
					
					InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();
				}
			}
		} else if (UpdateGuildOption == 13) {			// 길드 콘텐츠 점검 갱신
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

		} else if (UpdateGuildOption == 14) {			// 길드 제명당함?
			// Option 14 clears the same fields as option 12. For slot 0 it also raises event 8009
			// and shows a message.
			int PlayerIndexForValid;
			for (PlayerIndexForValid = 0; PlayerIndexForValid < 300; PlayerIndexForValid++) {
				if (InGameManager.Instance.Players [PlayerIndexForValid].mValidState == false)		continue;
				
				if (InGameManager.Instance.Players [PlayerIndexForValid].ObjectIndex == ObjectIndex &&
				    InGameManager.Instance.Players [PlayerIndexForValid].UniqueNumber == UniqueNumber) {
					break;
				}
			}
			
			if (PlayerIndexForValid < 300) {
				
				if (PlayerIndexForValid == 0) {

					// The old guild name is saved before it is cleared below. Reading it after the
					// clear would put an empty name into the message.
					string tGuildName = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildName;

					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildCreateTime = tGuildCreateTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildPermitTime = tGuildPermitTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit = tGuildNameForPermit;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildEnterTime = tGuildEnterTime;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildLeaveTime = tGuildLeaveTime;
					
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildName = string.Empty;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkSort = 0;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkColor = 0;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberRole = 0;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mGuildMemberCallName = string.Empty;
					
					S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName = string.Empty;
					
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildName = string.Empty;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = string.Empty;
					
					InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();

					// Raised after every field is cleared and the icon is refreshed, so listeners
					// see the post-removal state.
					BroadCastMessenger.Broadcast(8009);

					// The saved guild name is inserted in square brackets into the shown message.
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1 (string.Format("[{0}]문파에서 제명당했습니다", tGuildName));
					
				} else {
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildName = string.Empty;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkSort = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMarkColor = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberRole = 0;
					InGameManager.Instance.Players [PlayerIndexForValid].AvatarInfo.mGuildMemberCallName = string.Empty;
					
					InGameManager.Instance.Players [PlayerIndexForValid].Set_GuildIcon();
				}
			}
		
		} else if (UpdateGuildOption == 15) {			// 길드 공지사항 갱신
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

		} else if (UpdateGuildOption == 16) {
			// Assign runs before each broadcast in options 16 and 18 to 23. The global record is
			// already updated when the event fires.
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

			// Options 16 and 18 raise the same event id, 8012.
			BroadCastMessenger.Broadcast(8012);

		} else if (UpdateGuildOption == 17) {			// 길드 가입신청 목록
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

		} else if (UpdateGuildOption == 18) {			// 길드 가입신청 인원 추가/삭제
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

			BroadCastMessenger.Broadcast(8012);

		} else if (UpdateGuildOption == 19) {			// 길드 공동 보스 처치
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

            // Option 19 raises 8016, while option 20 raises 8014.
            BroadCastMessenger.Broadcast(8016);

		} else if (UpdateGuildOption == 20) {			// 길드 공동 보스 인원 추가/삭제
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

            BroadCastMessenger.Broadcast(8014);

		} else if (UpdateGuildOption == 21) {			// 길드 동맹 요청 목록
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

		} else if (UpdateGuildOption == 22) {
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);
		
			// Option 22 raises 8011, and option 23 raises 8013.
			BroadCastMessenger.Broadcast(8011);

		} else if (UpdateGuildOption == 23) {			// 길드 갱신
			S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.Assign (mG_GUILD_INFO_FOR_PACKET);

			BroadCastMessenger.Broadcast(8013);

		}
	}

	/// <summary>
	/// Reads one result code at offset 8. Any reply ends the wait on mWaitForPacketResult, but
	/// event 8002 is raised only when the result is 0.
	/// </summary>
	private void R_GUILD_CREATE_OK()
	{
		int Offset;
		byte[] tTemp_4 = new byte[4];
		
		Offset = 8;

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int Result = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		// The wait flag is cleared whatever the result, so a failed request does not leave it set.
		mWaitForPacketResult = false;

		if (Result == 0) {
			BroadCastMessenger.Broadcast (8002);				// 길드 설립 성공
		}
	}

	/// <summary>
	/// Reads the result and a count at offsets 8 and 12. Both go out on event 8000 even for a
	/// non-zero result, so listeners must check the result themselves.
	/// </summary>
	private void R_GUILD_SEARCH_OK()
	{
		int Offset;
		byte[] tTemp_4 = new byte[4];
		
		Offset = 8;
		
		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int Result = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int ValidGuildCount = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		mWaitForPacketResult = false;

		// The result is sent first and the count second, matching the order they were read.
		BroadCastMessenger<int, int>.Broadcast (8000, Result, ValidGuildCount);
	}

	/// <summary>
	/// Unlike the create and cancel handlers, this one always broadcasts. The raw result is passed
	/// on event 8003.
	/// </summary>
	private void R_GUILD_PERMIT_OK()
	{
		int Offset;
		byte[] tTemp_4 = new byte[4];
		
		Offset = 8;

		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int Result = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;

		mWaitForPacketResult = false;

		BroadCastMessenger<int>.Broadcast (8003, Result);
	}

	/// <summary>
	/// Raises event 8004 only on a zero result. Other results just clear the wait flag.
	/// </summary>
	private void R_GUILD_PERMIT_CANCEL_OK()
	{
		int Offset;
		byte[] tTemp_4 = new byte[4];
		
		Offset = 8;
		
		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int Result = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;
		
		mWaitForPacketResult = false;
		
		if (Result == 0) {
			BroadCastMessenger.Broadcast (8004);
		}
	}

	/// <summary>
	/// Same pattern as the cancel handler, using event 8005 for a zero result.
	/// </summary>
	private void R_GUILD_PERMIT_ANSWER_OK()
	{
		int Offset;
		byte[] tTemp_4 = new byte[4];
		
		Offset = 8;
		
		Array.Copy (mRecvBuffer_1, Offset, tTemp_4, 0, 4);
		int Result = BitConverter.ToInt32 (tTemp_4, 0);
		Offset += 4;
		
		mWaitForPacketResult = false;
		
		if (Result == 0) {
			BroadCastMessenger.Broadcast (8005);
		}
	}
}
