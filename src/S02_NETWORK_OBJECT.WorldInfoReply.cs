/*
 * Decodes a world-info reply from mRecvBuffer_1 and applies it to the shared world state held by
 * S01_GLOBAL_OBJECT.Instance. R_WORLD_INFO reads three header integers, hands the middle of the
 * packet to PACKET_TO_G_WORLD_INFO, then reads three more integers that pick out one raid cell,
 * and branches on the first header value. The faction-war, KTH_MF and DR_DEFAULT types replace the
 * whole global world info from mG_WORLD_INFO_FOR_PACKET. The DR_RAID types instead copy only the
 * single cell addressed by faction, channel and raid type across five parallel arrays. Each branch
 * then checks the packet against the player's level-combat index, zone, channel or tribe to decide
 * whether to broadcast events, show messages, refresh portals or reset the raid boss UI.
 */
using UnityEngine;
using System;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{

	/// <summary>
	/// Reads the buffer in this order: three int32 values at offsets 8, 12 and 16, then a
	/// variable-length block decoded by PACKET_TO_G_WORLD_INFO, then three more int32 values. A
	/// buffer too short for any of these reads makes Array.Copy throw ArgumentException.
	/// </summary>
	private void R_WORLD_INFO()
	{
		int index;
		// One 4-byte scratch array is reused for every field. Each Array.Copy overwrites all four
		// bytes before BitConverter reads them, so no earlier value carries into the next field.
		byte[] tempBytes_4 = new byte[4];
		
		// The first 8 bytes are not read by this handler; decoding starts at offset 8.
		index = 8;
		Array.Copy (mRecvBuffer_1, index, tempBytes_4, 0, 4);
		// BitConverter.ToInt32 decodes in the machine's byte order (see
		// BitConverter.IsLittleEndian), so the bytes must arrive in that order. world_info_type
		// picks the branch below by comparison with E_WORLD_INFO_TYPE members cast to int.
		int world_info_type = BitConverter.ToInt32 (tempBytes_4, 0);
		index += 4;
		Array.Copy (mRecvBuffer_1, index, tempBytes_4, 0, 4);
		// channel is only compared with the level-combat index in the faction-war branches. The
		// DR_RAID branches use in_channel instead and ignore this value.
		int channel  = BitConverter.ToInt32 (tempBytes_4, 0);
		index += 4;
		Array.Copy (mRecvBuffer_1, index, tempBytes_4, 0, 4);
		// world_info_time is used differently per branch: inserted as {0} in the pre-combat and
		// pre-active messages, sent as the payload of 9002, 2002 and 2004, sent second with 9004,
		// and logged in the siege and success branches.
		int world_info_time  = BitConverter.ToInt32 (tempBytes_4, 0);
		// After the three header fields index is 20 (8 + 4 + 4 + 4), which is where
		// PACKET_TO_G_WORLD_INFO starts reading.
		index += 4;

		// The returned value becomes the read position for the three raid-selector fields, so it
		// must point just past whatever the call consumed. Every later branch copies from
		// mG_WORLD_INFO_FOR_PACKET, so that object has to hold this packet's data before the
		// branches run.
		index = PACKET_TO_G_WORLD_INFO(index);

		// 레이드 체크용 - 세력, 채널, 던전타입
		Array.Copy (mRecvBuffer_1, index, tempBytes_4, 0, 4);
		// default_player_official is zero-based: the code compares default_player_official + 1
		// with the player's tribe, so 0 matches tribe 1. It is also the first index into every
		// mDungeonRaid* array.
		int default_player_official  = BitConverter.ToInt32 (tempBytes_4, 0);
		index += 4;
		Array.Copy (mRecvBuffer_1, index, tempBytes_4, 0, 4);
		// in_channel is zero-based against mCHANNEL_NUMBER, so in_channel 1 matches channel 2. It
		// is the second index into the raid arrays.
		int in_channel  = BitConverter.ToInt32 (tempBytes_4, 0);
		index += 4;
		Array.Copy (mRecvBuffer_1, index, tempBytes_4, 0, 4);
		// in_raid_type is the third array index and is passed to the zone lookups. All three
		// selector fields are read for every packet type, even types whose branch never uses them.
		int in_raid_type  = BitConverter.ToInt32 (tempBytes_4, 0);
		index += 4;

		// Branches are tested in order and the first equal one runs. A type with no branch reaches
		// the empty else after PACKET_TO_G_WORLD_INFO has already run, but the global world info
		// is left unchanged.
		if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_INFO_CASTLE) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_INFO_PRE_COMBAT) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// Requires levelCombatIndex >= 0 as well as equality. For example, index 2 with
			// channel 2 shows the message; index 2 with channel 3 does not; index -1 with channel
			// -1 does not either, because of the sign check.
			int levelCombatIndex = UtilitySetting.Get_LevelCombatIndex ();
			// 진행중인 레벨인가?
			if (levelCombatIndex >= 0 && levelCombatIndex == channel) {
				Debug.LogFormat ("<color=red>세력쟁 시작까지 남은 시간 : {0} [레벨확인 : {1}]</color>", world_info_time, channel);
				// Exactly 5 selects the variant with an extra second line. Any other value,
				// including 0 or a negative one, gets the single-line message. Both insert
				// world_info_time as {0}.
				if (world_info_time != 5) {
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3 (string.Format("[000000]{0}분 후 세력전이 시작됩니다.[-]", world_info_time));
				} else {
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3 (string.Format("[000000]{0}분 후 세력전이 시작됩니다.\n지금부터 입장이 가능합니다.[-]", world_info_time));
				}
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_INFO_START_LEVELCOMBAT) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_INFO_START_DEFFENSE_LEVELCOMBAT) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// 긍정적 - > 인덱스가 맞아 떨어질때만
			int levelCombatIndex = UtilitySetting.Get_LevelCombatIndex ();
			// Same level-combat match as the pre-combat branch, followed by a zone gate. The
			// broadcast happens only while mZONE_NUMBER is between 80 and 85 inclusive, so players
			// in other zones get the Assign above but no event.
			if (levelCombatIndex >= 0 && levelCombatIndex == channel) {
				if (80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER &&
					S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85) {
					// Event 9001 carries channel as its int payload, not world_info_time. The log
					// line below runs only when the broadcast does.
					BroadCastMessenger<int>.Broadcast(9001, channel);
					Debug.LogFormat ("<color=red>세력쟁 시작 [레벨확인 : {0}]</color>", channel);
				}
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_INFO_QUIT_LEVELCOMBAT) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// 긍정적 - > 인덱스가 맞아 떨어질때만
			int levelCombatIndex = UtilitySetting.Get_LevelCombatIndex ();
			if (levelCombatIndex >= 0 && levelCombatIndex == channel) {
				if (80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER &&
					S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85) {
					// Unlike 9001 and 9003, event 9002 carries world_info_time rather than
					// channel. This branch writes no log line.
					BroadCastMessenger<int>.Broadcast(9002, world_info_time);
				}
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_INFO_UPDATE_PERSONNEL_LEVELCOMBAT) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// 긍정적 - > 인덱스가 맞아 떨어질때만
			int levelCombatIndex = UtilitySetting.Get_LevelCombatIndex ();
			if (levelCombatIndex >= 0 && levelCombatIndex == channel) {
				if (80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER &&
					S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85) {
					Debug.LogFormat ("<color=red>세력쟁 진행 점수 갱신 [레벨확인 : {0}]</color>", channel);
					// Event 9003 carries channel. The log line before it sits inside the same zone
					// gate, so both happen or neither does.
					BroadCastMessenger<int>.Broadcast(9003, channel);
				}
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_INFO_COMPLETE_LEVELCOMBAT) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// 긍정적 - > 인덱스가 맞아 떨어질때만
			int levelCombatIndex = UtilitySetting.Get_LevelCombatIndex ();
			// Uses the same level-combat and 80–85 zone gates as the start, quit and score
			// branches.
			if (levelCombatIndex >= 0 && levelCombatIndex == channel) {
				if (80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER &&
					S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85) {
					Debug.LogFormat ("<color=red>세력쟁 종료  승리팀 : {0} [레벨확인 : {1}]</color>", world_info_time, channel);
					// The two-argument form sends channel first and world_info_time second;
					// world_info_time is the value the log line labels as the winner.
					BroadCastMessenger<int, int>.Broadcast(9004, channel, world_info_time);
				}
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_START_KTH_MF) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_KTH_MF_PRE_ACTIVE) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// Runs after Assign, so any global world info this portal check reads is already this
			// packet's. There is no zone or level gate, so every client receiving this type
			// refreshes the portal and sees the message.
			InGameManager.CheckDragonCombatPortal();
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3 (string.Format("[000000]{0}분 후 용폭진이 활성화 됩니다.[-]", world_info_time));
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_INFO_KTH_MF_ACTIVE) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// As in the pre-active branch, the portal check follows Assign and runs in every zone.
			// The message below has no {0} placeholder, so world_info_time is not shown.
			InGameManager.CheckDragonCombatPortal();
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3 (string.Format("[000000]용폭진이 활성화 되었습니다.\n각 세력별 100명까지 입장이 가능합니다.[-]"));
			Debug.LogFormat ("<color=yellow>용폭진이 활성화 되었습니다.</color>");
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_KTH_MF_NOACTIVE) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_KTH_MF_COMPLETE_ZONE_MOVE) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// 현 : 신전지역 + 크리스탈 맵 일때
			if (22 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER) {
				// Only zone 22 receives 2002, with world_info_time as its payload. In other zones
				// only the Assign above takes effect.
				BroadCastMessenger<int>.Broadcast (2002, world_info_time );
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_KTH_MF_COMPLETE_TIMEOVER) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// 현 : 신전지역 + 크리스탈 맵 일때
			if (22 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER) {
				// Event 2007 has no payload and is gated by zone 22. The message and log after the
				// if run in every zone.
				BroadCastMessenger.Broadcast (2007);
			}
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3 (string.Format("[000000]점령한 세력이 없는 상태로 용폭진이 사라졌습니다.[-]" ) );
			Debug.LogFormat ("<color=yellow>시간 초과 종료</color>");
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_KTH_MF_PLAY_SIEGE) {
			// Same Assign as the other KTH_MF branches. The zone-22 gate below controls only the
			// 2003 broadcast and its log line.
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// 현 : 신전지역 + 크리스탈 맵 일때
			if (22 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER) {
				BroadCastMessenger.Broadcast (2003);
				Debug.LogFormat ("<color=yellow>점령 시작 : {0}</color>", world_info_time );
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_KTH_MF_QUIT_SIEGE) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// 현 : 신전지역 + 크리스탈 맵 일때
			if (22 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER) {
				BroadCastMessenger.Broadcast (2005);
				Debug.LogFormat ("<color=yellow>점령 실패 : {0}</color>", world_info_time );
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_KTH_MF_UPDATE_PERSONNEL) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// 현 : 신전지역 + 크리스탈 맵 일때
			if (22 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER) {
				// Like 2002, event 2004 carries world_info_time as its int payload and is sent
				// only in zone 22.
				BroadCastMessenger<int>.Broadcast (2004, world_info_time );
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.WORLD_KTH_MF_RESULT_SUCCESS_COUNT) {
			// 새로 할당
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// 별에 대한 상태 갱신은 언제나 한다
			BroadCastMessenger.Broadcast (2006);
			// Unlike the zone-22 gated KTH_MF branches above, 2006 and this log run in every zone.
			Debug.LogFormat ("<color=yellow>점령 성공 : {0}</color>", world_info_time );
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_DEFAULT) {
			// 가장 최초 수령
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.Assign (mG_WORLD_INFO_FOR_PACKET);

			// DR_DEFAULT replaces the whole global world info, including every raid cell, and then
			// refreshes the dragon combat portal. The DR_RAID branches below update one cell at a
			// time on top of that.
			InGameManager.CheckDragonCombatPortal();
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_STATE_COUNT) {
			// From here on the raid branches never call Assign. Only the cell
			// [default_player_official, in_channel, in_raid_type] of the five arrays State, Time,
			// MaxPerson, NowPerson and RemainTime is copied from the packet object. Every other
			// faction, channel and raid-type cell keeps its value. An index outside an array's
			// bounds throws IndexOutOfRangeException before any cell is written.
			G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
			// 전체 채널 정보 - 입장가능 상태 - 시작 카운트
			temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			// The player's tribe is the first element of mTribe for the avatar at
			// CURR_AVATAR_INDEX. It is compared with the 1-based faction from the packet.
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];

			// Faction and channel must both match. For example, default_player_official 1 with
			// in_channel 0 notifies only a tribe-2 player on channel 1.
			if (myTribe == (default_player_official + 1)
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {
				// GetZoneIndexRaid takes the 1-based faction. Its result only feeds FindMapName
				// for the message text; no movement or zone check depends on it here.
				int zoneIndex = UtilitySetting.GetZoneIndexRaid ( (default_player_official + 1), in_raid_type );
				
				target.SHOW_MESSAGE_3 (string.Format ("[000000][{0}]에 알 수 없는 기운이 뭉치고 있습니다.", 
					UtilitySetting.FindMapName(zoneIndex)));
						Debug.LogFormat ("<color=blue> [던전_레이드]-[시작_카운트] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
						default_player_official + 1, in_channel + 1, 
						temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
						temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
						temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
						temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
						temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] );
			}

		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_STATE_START) {
			// Same single-cell copy as the count branch. It runs before the zone and channel
			// checks, so anything those checks read from the global world info already reflects
			// this packet.
			G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
			// 전체 채널 정보 - [없음] - 진행[던전 시작 !] - [던전 시작 시]
			temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];

			// The door logic uses GetZoneIndexDungeonEnterRaid, not GetZoneIndexRaid. The player
			// must be standing in that enter zone for anything in this block to run.
			int zoneIndex = UtilitySetting.GetZoneIndexDungeonEnterRaid ( (default_player_official+1), in_raid_type );
			//던전레이드 -> 현 지역 -> 채널 == 문 활성화
			if (zoneIndex == target.mZONE_NUMBER ) {
				// 1,2 채널로 가정 (3채널을 열려 있는 곳이 거의 없는 문제 해결)
				if (target.mCHANNEL_NUMBER < 3) {
					// Event 3000 needs three things: channel below 3, an exact 1-based channel
					// match, and IsPossibleRaidEnter_RaidState returning true. A player on channel
					// 3 never gets 3000, even when in_channel is 2.
					if (target.mCHANNEL_NUMBER == (in_channel + 1) &&
						UtilitySetting.IsPossibleRaidEnter_RaidState ()) {
						BroadCastMessenger.Broadcast (3000);
					}
				}
				// The portal refresh runs for any channel inside the enter zone, even when the
				// 3000 conditions fail.
				global::InGameManager.Instance.CheckDungeonRaidPortal ();
			}

			// 내가 있는 곳인지 체크하여 긍정적이면 메시지 [레이드 입장 가능] 표시
			// 내세력 , 내채널
			if (myTribe == (default_player_official + 1)
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {
				// This notification does not depend on the zone check above. A matching faction
				// and channel are enough, wherever the player stands.
				target.SHOW_MESSAGE_3 ("[000000]레이드 입장 가능합니다.");
				Debug.LogFormat ("<color=blue> [던전_레이드]-[입장] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]);

			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_INFO_START) {
		
			// 전체 채널 정보 - [입장칸:업데이트]
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidTime [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] 
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];
			// 내가 있는 곳인지 체크하여 긍정적이면 : 레이드 입장 현재인원 / 레이드 입장 최대 인원
			if (myTribe == (default_player_official + 1)
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {
				// INFO_START only logs for the matching faction and channel. It sends no broadcast
				// and touches no UI, so its only lasting effect is the updated cell.
				Debug.LogFormat ("<color=blue> {0} 채널 ::::: 입장중 인원 : {1} / {2}</color>",
					in_channel + 1,
					S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type]);

				G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
				Debug.LogFormat ("<color=blue> [던전_레이드]-[입장] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]);

			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_INFO_END) {
			// 전체 채널 정보 - [입장칸:업데이트]
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidTime [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];
	
			// Mirrors the STATE_START door logic with the entry test inverted: 3003 is sent only
			// when IsPossibleRaidEnter_RaidState returns false.
			int zoneIndex = UtilitySetting.GetZoneIndexDungeonEnterRaid ( (default_player_official+1), in_raid_type );
			if ( zoneIndex == target.mZONE_NUMBER) {
				// 1,2 채널로 가정 (3채널을 열려 있는 곳이 거의 없는 문제 해결)
				if (target.mCHANNEL_NUMBER < 3) {
					if (target.mCHANNEL_NUMBER == (in_channel + 1) &&
						!UtilitySetting.IsPossibleRaidEnter_RaidState ()) {
						BroadCastMessenger.Broadcast (3003);
					}
				}
				// As in STATE_START, the portal refresh runs for any channel inside the enter
				// zone, whether or not 3003 was sent.
				global::InGameManager.Instance.CheckDungeonRaidPortal ();
			}

			// 내가 있는 곳인지 체크하여 긍정적이면 
			if (myTribe == (default_player_official + 1)) {
				
				// The log here needs only a faction match. The channel is checked separately
				// below, before the message.
				G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
				Debug.LogFormat ("<color=blue> [던전_레이드]-[입장_종료] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] );

				// 레이드 입장칸 제거
				if (target.mCHANNEL_NUMBER == (in_channel+1)) {
					// Inside this block myTribe equals default_player_official + 1, so this is the
					// same raid-zone lookup the other branches make with the 1-based faction.
					int zoneIndexRaid = UtilitySetting.GetZoneIndexRaid ( myTribe, in_raid_type );
					// Players already inside the raid zone skip this message. Only players on the
					// matching channel who are in another zone see it.
					if (zoneIndexRaid != target.mZONE_NUMBER ) {
						target.SHOW_MESSAGE_3 ("[000000]레이드 입장이 더 이상 불가합니다.");
					}
				}
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_INFO_ACTIVE) {
			// 전체 채널 정보 - [전투중]:여러칸 업데이트
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidTime [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];
		
			// 내가 있는 곳인지 체크하여 긍정적이면 
			if (myTribe == (default_player_official + 1)
				&& UtilitySetting.GetZoneIndexRaid (myTribe, in_raid_type) == target.mZONE_NUMBER
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {
				// The remaining raid branches, except RESET, gate on three conditions: a matching
				// faction, standing in the zone returned by GetZoneIndexRaid, and a matching
				// channel. Event 3001 is sent only when all three hold.
				BroadCastMessenger.Broadcast (3001);

				G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
				Debug.LogFormat ("<color=blue>[던전_레이드]-[진행]-[1] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] );
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_INFO_ACTIVE_COUNT) {
			// 전체 채널 정보 - [전투중]:여러칸 업데이트
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidTime [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];

			// 내가 있는 곳인지 체크하여 긍정적이면 
			if (myTribe == (default_player_official + 1)
				&& UtilitySetting.GetZoneIndexRaid (myTribe, in_raid_type) == target.mZONE_NUMBER
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {
				G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
				Debug.LogFormat ("<color=blue>[던전_레이드]-[진행_카운트] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] );
			

				// Both UIInGame.Instance and its UIRaidBossStatus are checked, so the timer update
				// is skipped when either is absent.
				if (null != UIInGame.Instance && null != UIInGame.Instance.UIRaidBossStatus) {
					// The remaining time comes from the global cell written at the top of this
					// branch, so it equals the packet's value.
					UIInGame.Instance.UIRaidBossStatus.SetActiveRaidRemainTimer (true, temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]);
				}
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_INFO_FAIL) {
			// 전체 채널 정보 - [전투중]:여러칸 업데이트
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidTime [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];
			// Uses the same three-part gate. FAIL resets the boss status UI without any broadcast,
			// whereas FAIL_AUCTION also sends 3002.
			if (myTribe == (default_player_official + 1)
				&& UtilitySetting.GetZoneIndexRaid (myTribe, in_raid_type) == target.mZONE_NUMBER
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {
				
				G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
				Debug.LogFormat ("<color=red>[던전_레이드]-[실패] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] );
				
				if (null != UIInGame.Instance && null != UIInGame.Instance.UIRaidBossStatus) {
					UIInGame.Instance.UIRaidBossStatus.Reset ();
				}
			}
		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_INFO_FAIL_AUCTION) {
			// 전체 채널 정보 - [전투중]:여러칸 업데이트
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidTime [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];
			if (myTribe == (default_player_official + 1)
				&& UtilitySetting.GetZoneIndexRaid (myTribe, in_raid_type) == target.mZONE_NUMBER
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {
				// 3002 is sent before the log and the UI reset, under the same three-part gate.
				BroadCastMessenger.Broadcast (3002);

				G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
				Debug.LogFormat ("<color=red>[던전_레이드]-[실패] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] );
			

				if (null != UIInGame.Instance && null != UIInGame.Instance.UIRaidBossStatus) {
					UIInGame.Instance.UIRaidBossStatus.Reset ();
				}
			}

		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_INFO_COMPLETE) {
			// 전체 채널 정보 - [전투중]:여러칸 업데이트
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidTime [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];
			// Same gate as FAIL. COMPLETE also ends with UIRaidBossStatus.Reset when that UI is
			// present.
			if (myTribe == (default_player_official + 1)
				&& UtilitySetting.GetZoneIndexRaid (myTribe, in_raid_type) == target.mZONE_NUMBER
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {

				G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
				Debug.LogFormat ("<color=green>[던전_레이드]-[성공] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] );

				if (null != UIInGame.Instance && null != UIInGame.Instance.UIRaidBossStatus) {
					UIInGame.Instance.UIRaidBossStatus.Reset ();
				}
			}

		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_INFO_REWARD_AUCTION_START) {

			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidTime [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];
			if (myTribe == (default_player_official + 1)
				&& UtilitySetting.GetZoneIndexRaid (myTribe, in_raid_type) == target.mZONE_NUMBER
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {

				G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
				Debug.LogFormat ("<color=blue>[던전_레이드]-[경매_시작] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] );
			

				// Auction start resets the boss status panel as FAIL and COMPLETE do, but sends no
				// broadcast.
				if (null != UIInGame.Instance && null != UIInGame.Instance.UIRaidBossStatus) {
					UIInGame.Instance.UIRaidBossStatus.Reset ();
				}
			}


		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_INFO_REWARD_AUCTION_END) {

			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidTime [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];
			if (myTribe == (default_player_official + 1)
				&& UtilitySetting.GetZoneIndexRaid (myTribe, in_raid_type) == target.mZONE_NUMBER
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {
				// Auction end uses the named BroadcastEventType.CLOSE_AUCTION_ITMES instead of a
				// numeric id. Unlike auction start, it does not reset the boss status UI.
				BroadCastMessenger.Broadcast (BroadcastEventType.CLOSE_AUCTION_ITMES);

				G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
				Debug.LogFormat ("<color=blue>[던전_레이드]-[경매_종료] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] );
			}


		} else if (world_info_type == (int)E_WORLD_INFO_TYPE.DR_RAID_INFO_RESET) {

			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidState [default_player_official, in_channel, in_raid_type] 	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidTime [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type]		
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type];
			S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type]	
			= mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type];

			S01_GLOBAL_OBJECT target = S01_GLOBAL_OBJECT.Instance;
			int myTribe = target.mG_AVATAR_INFO [UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];
			// RESET gates only on faction and channel, like INFO_START, so a player outside the
			// raid zone still gets the log. Apart from the cell copy, nothing else changes.
			if (myTribe == (default_player_official + 1)
				&& target.mCHANNEL_NUMBER == (in_channel + 1)) {

				G_WORLD_INFO temp_world_info = S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO;
				Debug.LogFormat ("<color=blue>[던전_레이드]-[초기화] 세력 :{0}/채널 : {1} ::::: 상태 : {2}/ 입장중 인원 : {3} / {4} // raidtime : {5} / remaintime {6}</color>",
					default_player_official + 1, in_channel + 1, 
					temp_world_info.mDungeonRaidState [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidNowPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidMaxPerson [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidTime [default_player_official, in_channel, in_raid_type],
					temp_world_info.mDungeonRaidRemainTime [default_player_official, in_channel, in_raid_type] );
			}
		} else {
			// 없슴
		} 

	}
}
