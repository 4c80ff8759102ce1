/*
 * Advances the local character's run state by a given amount of time, then decides what the
 * character does next. Position lives in AvatarInfo.mG_ACTION_INFO: mCoord_1 is the current point
 * and mCoord_2 the destination. Movement is applied in fixed time slices through
 * S04_UTILITY_OBJECT, which reports whether each slice may move and at what height. Three modes
 * are checked in order: automatic travel, free running along the heading when there is no target,
 * and running at a target that ends in an attack, skill or item action. Whenever the character
 * stops or acts, the new action is first sent with S02_NETWORK_OBJECT.T_G_ACTION_INFO_1, and local
 * state and PLAY_MOTION change only if that send returns true.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour {
	/// <summary>
	/// Called with the time elapsed since the last step, and works in place on the shared
	/// AvatarInfo state. A return without a send leaves the current run motion and speed as they
	/// are, so the next call resumes from the updated mCoord_1.
	/// </summary>
	private void PROCESS_FOR_RUN(
		float tTime
	) {
		// Time is used up in slices of this size, so each SET_MOVEMENT_VARIABLES check covers a
		// short segment instead of one long jump. For tTime 0.08, two full slices bring aTime to
		// about 0.0133, and that remainder is spent in the final partial slice.
		const float aCONST_DELTA_TIME		= 0.033333335f;
		
		// Working copy of the time budget; the movement loops subtract from it and never from
		// tTime.
		float aTime							= tTime;
		
		// Only the instance whose ClientIndex is 0 runs this; any other value returns before any
		// state is read or changed.
		if(ClientIndex != 0)
			return;
		
		// Holds the slot found by a search loop; in the basic attack branches it is reused for a
		// random pick once the slot index is no longer needed.
		int aCandidate;
		// Skill taken from the auto hunt settings in the ENEMY case.
		int aAutoSkillIndex;
		// Per-slice direction, start point and end point of a movement segment.
		Vector3 aDirectionVector, aPreviousPosition, aCurrentPosition;
		// Motion index, heading and speed of a stop or idle action that is about to be sent.
		int aMotionIndex;
		float aFront, aSpeed;

		// Automatic travel. The skill and target fields are cleared first, so every stop sent from
		// this branch carries no skill and no target. The branch always returns, so the target
		// handling further down never runs while this flag is set.
		if(s01GlobalObj.mAUTO_MOVE_STATE == true) {
			AvatarInfo.mG_ACTION_INFO.mSkillIndex					= 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectSort				= 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex		= 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber		= 0;
		
			// Moves toward mCoord_2 in full slices while more than one slice of time remains, then
			// spends the remainder in one last pass and leaves the loop.
			while(true) {
				if(aTime > aCONST_DELTA_TIME) {			
					// Only the x and z differences count, so a destination above or below the
					// character neither shortens nor tilts the step.
					aDirectionVector				= new Vector3( 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[0] - AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						0.0f, 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[2] - AvatarInfo.mG_ACTION_INFO.mCoord_1[2] 
					);
					
					// Start point of this slice, including the height stored by the previous
					// slice.
					aPreviousPosition	= new Vector3( 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] 
					);
					
					// If the destination is farther than one slice of travel, the character steps
					// by speed times slice along the direction; otherwise it snaps exactly onto
					// mCoord_2. With mSpeed 6 a slice covers 0.2, so a remaining gap of 0.15 snaps
					// to the destination. The snap is what lets the exact-equality arrival checks
					// below succeed.
					if(aDirectionVector.magnitude > AvatarInfo.mG_ACTION_INFO.mSpeed * aCONST_DELTA_TIME) {
						aCurrentPosition				= aPreviousPosition + aDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * aCONST_DELTA_TIME;
					}
					else {
						// Snapping copies all three coordinates of mCoord_2, but only x and z are
						// kept below; the height comes from mY_COORD.
						aCurrentPosition				= new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2] );
					}
					
					// This call has to come before mIS_MOVABLE and mY_COORD are read, because the
					// code takes both results for this segment from those fields right afterwards.
					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( aPreviousPosition, aCurrentPosition );
					
					// When the segment is refused, mCoord_1 stays put and the loop still uses up
					// the time, so in this branch a blocked character simply stands while still in
					// the run motion.
					if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true) {	
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0]	= aCurrentPosition.x;
						// The stored height is mY_COORD, not the interpolated y of
						// aCurrentPosition.
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1]	= S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2]	= aCurrentPosition.z;
					}

					// One full slice spent; the loop repeats with a fresh direction from the
					// updated mCoord_1.
					aTime			-= aCONST_DELTA_TIME;
					continue;
				}
				else {					
					// Final partial slice: the same move as above, scaled by the leftover aTime
					// instead of the full slice.
					aDirectionVector				= new Vector3( 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[0] - AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						0.0f, 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[2] - AvatarInfo.mG_ACTION_INFO.mCoord_1[2] 
					);
						
					aPreviousPosition	= new Vector3( 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] 
					);
					
					// Because the comparison uses speed times the leftover time, a tiny remainder
					// produces a short step rather than a snap, unless the gap is already that
					// small.
					if(aDirectionVector.magnitude > AvatarInfo.mG_ACTION_INFO.mSpeed * aTime) {
						aCurrentPosition				= aPreviousPosition + aDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * aTime;
					}
					else {
						aCurrentPosition				= new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2] );
					}
					
					// The same segment check as in the full-slice pass, here for the last partial
					// step.
					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( aPreviousPosition, aCurrentPosition );
					
					if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true) {	
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0]	= aCurrentPosition.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1]	= S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2]	= aCurrentPosition.z;
					}

					// Leaving here means the whole time budget has been used for this call.
					break;
				}
			}

			// When mAUTO_MOVE_DEST_SORT is 1, travel ends at an NPC. The loop looks through the
			// first 100 NPC slots for a valid one whose NpcInfo.mIndex equals
			// mAUTO_MOVE_DEST_NPC_INDEX and stops at the first such slot.
			if(s01GlobalObj.mAUTO_MOVE_DEST_SORT == 1) {
				for(aCandidate=0; aCandidate<100; ++aCandidate) {
					if(inGameManager.Npcs[aCandidate].mValidState == false)
						continue;
						
					if(inGameManager.Npcs[aCandidate].NpcInfo.mIndex == s01GlobalObj.mAUTO_MOVE_DEST_NPC_INDEX)
						break;
				}
				
				// The loop running to 100 means no matching valid NPC is present, so travel stops
				// where the character now stands.
				if(aCandidate == 100) {
					// Stop motion choice. If the current motion is CONST_MT_104_RUN_TRIP_120, it
					// becomes CONST_MT_103_RUN_TRIP_90; otherwise it is chosen by level: up to 112
					// gives CONST_MT_02_RUN, 113 to 145 gives CONST_MT_100_RUN_90, and above that
					// CONST_MT_101_RUN_120. A level 130 character therefore gets
					// CONST_MT_100_RUN_90.
					if(AvatarInfo.mG_ACTION_INFO.mIndex != UtilityMotion.CONST_MT_104_RUN_TRIP_120)
					{
						if(AvatarInfo.mLevel <= 112)
							aMotionIndex		= UtilityMotion.CONST_MT_02_RUN;
						else if(AvatarInfo.mLevel <= 145) 
							aMotionIndex		= UtilityMotion.CONST_MT_100_RUN_90;
						else 
							aMotionIndex		= UtilityMotion.CONST_MT_101_RUN_120;
					}
					else
						aMotionIndex		= UtilityMotion.CONST_MT_103_RUN_TRIP_90;
						
					// The heading is kept, and speed 0 is what makes this a stop even though the
					// motion index is a run motion.
					aFront					= AvatarInfo.mG_ACTION_INFO.mFront;
					aSpeed					= 0.0f;

					// The action is sent before anything local changes. On a false return, nothing
					// local changes and no motion plays, so the next call tries the same stop
					// again from the position it has reached by then.
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( 
						aMotionIndex, 
						aFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
						aSpeed, 
						AvatarInfo.mG_ACTION_INFO.mSkillIndex,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber
					) == false) {
						return;
					}		
				
					// Local motion, heading and speed are written only after the send returned
					// true, which keeps them equal to what was sent.
					AvatarInfo.mG_ACTION_INFO.mIndex			= aMotionIndex;
					AvatarInfo.mG_ACTION_INFO.mFront			= aFront;
					AvatarInfo.mG_ACTION_INFO.mSpeed			= aSpeed;
					
					// Plays the motion for the new state and ends the call, so no further movement
					// happens in this step.
					PLAY_MOTION( true, false, false, false, false );
					return;
				}
			
				// The NPC is present: travel ends once the character is closer than 1.5 to it.
				// Vector3.Distance measures all three axes, so a large height difference can keep
				// it from ending.
				if(Vector3.Distance( inGameManager.Npcs[aCandidate].GetCoord1(), GetCoord1() ) < 1.5f) {
					if(AvatarInfo.mG_ACTION_INFO.mIndex != UtilityMotion.CONST_MT_104_RUN_TRIP_120)
					{
						if(AvatarInfo.mLevel <= 112)
							aMotionIndex		= UtilityMotion.CONST_MT_02_RUN;
						else if(AvatarInfo.mLevel <= 145) 
							aMotionIndex		= UtilityMotion.CONST_MT_100_RUN_90;
						else 
							aMotionIndex		= UtilityMotion.CONST_MT_101_RUN_120;
					}
					else
						aMotionIndex		= UtilityMotion.CONST_MT_103_RUN_TRIP_90;
						
					// Same stop values as for the case with no NPC: the current heading and speed
					// 0.
					aFront					= AvatarInfo.mG_ACTION_INFO.mFront;
					aSpeed					= 0.0f;

					// The same send-then-commit order as the stop above.
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( 
						aMotionIndex, 
						aFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
						aSpeed, 
						AvatarInfo.mG_ACTION_INFO.mSkillIndex,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber
					) == false) {
						return;
					}

					// Committed only after the send succeeded.
					AvatarInfo.mG_ACTION_INFO.mIndex			= aMotionIndex;
					AvatarInfo.mG_ACTION_INFO.mFront			= aFront;
					AvatarInfo.mG_ACTION_INFO.mSpeed			= aSpeed;
					
					PLAY_MOTION( true, false, false, false, false );
					return;
				}
				
				// Reaching mCoord_2 exactly on x and z also ends the travel, even when the NPC is
				// still farther than 1.5; the snap in the movement loop is what makes this exact
				// comparison hold.
				if(
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] == AvatarInfo.mG_ACTION_INFO.mCoord_2[0] &&
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] == AvatarInfo.mG_ACTION_INFO.mCoord_2[2]
				) {
					if(AvatarInfo.mG_ACTION_INFO.mIndex != UtilityMotion.CONST_MT_104_RUN_TRIP_120)
					{
						if(AvatarInfo.mLevel <= 112)
							aMotionIndex		= UtilityMotion.CONST_MT_02_RUN;
						else if(AvatarInfo.mLevel <= 145) 
							aMotionIndex		= UtilityMotion.CONST_MT_100_RUN_90;
						else 
							aMotionIndex		= UtilityMotion.CONST_MT_101_RUN_120;
					}
					else
						aMotionIndex		= UtilityMotion.CONST_MT_103_RUN_TRIP_90;
						
					aFront					= AvatarInfo.mG_ACTION_INFO.mFront;
					aSpeed					= 0.0f;

					// On a failed send this returns with the character still moving, and the
					// arrival check repeats on the next call.
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( 
						aMotionIndex, 
						aFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
						aSpeed, 
						AvatarInfo.mG_ACTION_INFO.mSkillIndex,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber
					) == false) {
						return;
					}

					// After a successful send the stop becomes the local state.
					AvatarInfo.mG_ACTION_INFO.mIndex			= aMotionIndex;
					AvatarInfo.mG_ACTION_INFO.mFront			= aFront;
					AvatarInfo.mG_ACTION_INFO.mSpeed			= aSpeed;
					
					PLAY_MOTION( true, false, false, false, false );
					return;
				}
			}
			else {
				// For any other destination sort, travel ends early only when all three hold:
				// IsCurrQuestPurpose is true, mQuestInfo[2] of the current avatar equals 5, and
				// the character is within 3.0 of mAUTO_MOVE_DEST_COORD_INFO. Otherwise only
				// arrival at mCoord_2 stops it.
				if(
					s01GlobalObj.IsCurrQuestPurpose == true && s01GlobalObj.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mQuestInfo[ 2 ] == 5 &&
					Vector3.Distance( 
						GetCoord1(), 
						new Vector3( 
							s01GlobalObj.mAUTO_MOVE_DEST_COORD_INFO[0],
							s01GlobalObj.mAUTO_MOVE_DEST_COORD_INFO[1], 
							s01GlobalObj.mAUTO_MOVE_DEST_COORD_INFO[2] 
						) 
					) < 3.0f
				) {
					// The same level-based stop motion as in the NPC branch.
					if(AvatarInfo.mG_ACTION_INFO.mIndex != UtilityMotion.CONST_MT_104_RUN_TRIP_120)
					{
						if(AvatarInfo.mLevel <= 112)
							aMotionIndex		= UtilityMotion.CONST_MT_02_RUN;
						else if(AvatarInfo.mLevel <= 145) 
							aMotionIndex		= UtilityMotion.CONST_MT_100_RUN_90;
						else 
							aMotionIndex		= UtilityMotion.CONST_MT_101_RUN_120;
					}
					else
						aMotionIndex		= UtilityMotion.CONST_MT_103_RUN_TRIP_90;
						
					aFront					= AvatarInfo.mG_ACTION_INFO.mFront;
					aSpeed					= 0.0f;

					// Sends the stop with the cleared skill and target fields.
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( 
						aMotionIndex, 
						aFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
						aSpeed, 
						AvatarInfo.mG_ACTION_INFO.mSkillIndex,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber
					) == false) {
						return;
					}		
				
					// The stop is committed locally after a successful send.
					AvatarInfo.mG_ACTION_INFO.mIndex			= aMotionIndex;
					AvatarInfo.mG_ACTION_INFO.mFront			= aFront;
					AvatarInfo.mG_ACTION_INFO.mSpeed			= aSpeed;
					
					PLAY_MOTION( true, false, false, false, false );
					return;
				}
				
				// Arrival at mCoord_2 on x and z stops automatic travel.
				if(
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] == AvatarInfo.mG_ACTION_INFO.mCoord_2[0] &&
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] == AvatarInfo.mG_ACTION_INFO.mCoord_2[2]
				) {
					if(AvatarInfo.mG_ACTION_INFO.mIndex != UtilityMotion.CONST_MT_104_RUN_TRIP_120)
					{
						if(AvatarInfo.mLevel <= 112)
							aMotionIndex		= UtilityMotion.CONST_MT_02_RUN;
						else if(AvatarInfo.mLevel <= 145) 
							aMotionIndex		= UtilityMotion.CONST_MT_100_RUN_90;
						else 
							aMotionIndex		= UtilityMotion.CONST_MT_101_RUN_120;
					}
					else
						aMotionIndex		= UtilityMotion.CONST_MT_103_RUN_TRIP_90;
						
					aFront					= AvatarInfo.mG_ACTION_INFO.mFront;
					aSpeed					= 0.0f;

					// A failed send keeps the run going; the arrival test passes again on the next
					// call, so the stop is retried.
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( 
						aMotionIndex, 
						aFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
						aSpeed, 
						AvatarInfo.mG_ACTION_INFO.mSkillIndex,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
						AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber
					) == false) {
						return;
					}

					// Committed after the send succeeded.
					AvatarInfo.mG_ACTION_INFO.mIndex			= aMotionIndex;
					AvatarInfo.mG_ACTION_INFO.mFront			= aFront;
					AvatarInfo.mG_ACTION_INFO.mSpeed			= aSpeed;
					
					PLAY_MOTION( true, false, false, false, false );
					return;
				}
			}
			
			// No stop condition held: the run motion and speed stay as they are, and the next call
			// continues the travel.
			return;
		}
			
		// No target: the character runs along its heading with no destination. This branch never
		// stops the character and never sends anything; it only moves mCoord_1.
		if(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == UtilityObjectSort.NONE) {	
			while(true) {
				if(aTime > aCONST_DELTA_TIME) {
					// Direction from mFront: x uses Sin and z uses Cos of mFront times
					// CONST_TO_RADIAN, so a zero angle heads along +z and a quarter turn heads
					// along +x. The vector already has unit length.
					aDirectionVector	= new Vector3( Mathf.Sin( AvatarInfo.mG_ACTION_INFO.mFront * UtilityValue.CONST_TO_RADIAN ), 0.0f, Mathf.Cos( AvatarInfo.mG_ACTION_INFO.mFront * UtilityValue.CONST_TO_RADIAN ) );
					
					aPreviousPosition	= new Vector3( 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] 
					);
					
					// There is no snapping here, because mCoord_2 is not used for the heading run.
					aCurrentPosition	= aPreviousPosition + aDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * aCONST_DELTA_TIME;
					
					// Segment check before the position is committed, as in the other loops.
					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( aPreviousPosition, aCurrentPosition );
					
					// A refused segment leaves the character in place but keeps the run motion, so
					// it keeps running against the obstacle.
					if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true) {
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0]	= aCurrentPosition.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1]	= S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2]	= aCurrentPosition.z;
					}
					
					// One full slice spent; the heading is recomputed from mFront on the next
					// pass.
					aTime				-= aCONST_DELTA_TIME;
					continue;
				}
				else {
					aDirectionVector	= new Vector3( Mathf.Sin( AvatarInfo.mG_ACTION_INFO.mFront * UtilityValue.CONST_TO_RADIAN ), 0.0f, Mathf.Cos( AvatarInfo.mG_ACTION_INFO.mFront * UtilityValue.CONST_TO_RADIAN ) );
					
					aPreviousPosition	= new Vector3( 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] 
					);
					
					// Final partial slice, scaled by the leftover aTime.
					aCurrentPosition	= aPreviousPosition + aDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * aTime;
					
					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( aPreviousPosition, aCurrentPosition );
	
					if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true) {
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0]	= aCurrentPosition.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1]	= S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2]	= aCurrentPosition.z;
					}
					
					break;
				}
			}
			
			// The run continues on the next call with the same heading and speed.
			return;
		}
		else if(AvatarInfo.mG_ACTION_INFO.mIndex == UtilityMotion.CONST_MT_104_RUN_TRIP_120) {		
			aMotionIndex					= UtilityMotion.CONST_MT_103_RUN_TRIP_90;		
			aFront							= AvatarInfo.mG_ACTION_INFO.mFront;
			aSpeed							= 0.0f;

			// On a failed send nothing changes locally, so the next call reaches this branch again
			// and retries.
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( 
				aMotionIndex, 
				aFront, 
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
				AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
				AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 
				AvatarInfo.mG_ACTION_INFO.mCoord_2[1], 
				AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
				aSpeed, 
				AvatarInfo.mG_ACTION_INFO.mSkillIndex,
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber
			) == false) {
				return;
			}		
		
			// Only motion, heading and speed change; the target stays set.
			AvatarInfo.mG_ACTION_INFO.mIndex			= aMotionIndex;
			AvatarInfo.mG_ACTION_INFO.mFront			= aFront;
			AvatarInfo.mG_ACTION_INFO.mSpeed			= aSpeed;
			
			PLAY_MOTION( true, false, false, false, false );
			return;
		}
		
		// Running at a target: the same slice loop as in automatic travel, but here a refused
		// segment ends the run instead of leaving the character standing in the run motion.
		while(true) {
			if(aTime > aCONST_DELTA_TIME) {			
				// Flat direction toward mCoord_2, recomputed each slice from the updated mCoord_1.
				aDirectionVector				= new Vector3( 
					AvatarInfo.mG_ACTION_INFO.mCoord_2[0] - AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
					0.0f, 
					AvatarInfo.mG_ACTION_INFO.mCoord_2[2] - AvatarInfo.mG_ACTION_INFO.mCoord_1[2] 
				);
					
				aPreviousPosition	= new Vector3( 
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] 
				);
				
				// Step or snap exactly as in the travel loop, so arrival can be detected by
				// equality.
				if(aDirectionVector.magnitude > AvatarInfo.mG_ACTION_INFO.mSpeed * aCONST_DELTA_TIME) {
					aCurrentPosition				= aPreviousPosition + aDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * aCONST_DELTA_TIME;
				}
				else {
					aCurrentPosition				= new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2] );
				}
				
				// The segment check decides between committing the step and stopping.
				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( aPreviousPosition, aCurrentPosition );
				
				// A movable segment commits x, z and the height from mY_COORD.
				if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true) {	
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0]	= aCurrentPosition.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1]	= S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2]	= aCurrentPosition.z;
				}
				else {					
					// Blocked: the character switches to the idle motion 3 + (mWeapon -
					// CONST_MIN_WEAPON); a weapon equal to CONST_MIN_WEAPON gives 3, and one above
					// it gives 4. Any time left in the budget is dropped.
					aMotionIndex					= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);					
					aFront							= AvatarInfo.mG_ACTION_INFO.mFront;
					aSpeed							= 0.0f;
			
					// The send carries skill 0 and UtilityObjectSort.NONE, so the target is not
					// sent with the stop.
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( 
						aMotionIndex, 
						aFront, 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
						aSpeed, 
						0,
						UtilityObjectSort.NONE,
						0,
						0
					) == false)
					{
						return;
					}
					
					// After a successful send, the local skill and target fields are set to 0 as
					// well, so the target is dropped on both sides.
					AvatarInfo.mG_ACTION_INFO.mIndex				= aMotionIndex;
					AvatarInfo.mG_ACTION_INFO.mFront				= aFront;
					AvatarInfo.mG_ACTION_INFO.mSpeed				= aSpeed;
					AvatarInfo.mG_ACTION_INFO.mSkillIndex			= 0;	
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort		= 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

					PLAY_MOTION( true, false, false, false, false );
					return;	
				}

				// One full slice spent toward the target.
				aTime			-= aCONST_DELTA_TIME;
				continue;
			}	
			else {				
				// Final partial slice toward mCoord_2, using the leftover time.
				aDirectionVector				= new Vector3( 
					AvatarInfo.mG_ACTION_INFO.mCoord_2[0] - AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
					0.0f, 
					AvatarInfo.mG_ACTION_INFO.mCoord_2[2] - AvatarInfo.mG_ACTION_INFO.mCoord_1[2] 
				);

				aPreviousPosition	= new Vector3( 
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] 
				);
				
				// Short step or snap, judged against speed times the leftover time.
				if(aDirectionVector.magnitude > AvatarInfo.mG_ACTION_INFO.mSpeed * aTime) {
					aCurrentPosition				= aPreviousPosition + aDirectionVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * aTime;
				}
				else {
					aCurrentPosition				= new Vector3( AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2] );
				}

				// Segment check for the last partial step.
				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES( aPreviousPosition, aCurrentPosition );
				
				if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE == true) {	
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0]	= aCurrentPosition.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1]	= S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2]	= aCurrentPosition.z;
				}
				else {					
					// The same blocked stop as in the full-slice pass: idle motion, no skill, no
					// target.
					aMotionIndex					= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);					
					aFront							= AvatarInfo.mG_ACTION_INFO.mFront;
					aSpeed							= 0.0f;
			
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( 
						aMotionIndex, 
						aFront, 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
						AvatarInfo.mG_ACTION_INFO.mCoord_2[1], 
						AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
						aSpeed, 
						0,
						UtilityObjectSort.NONE,
						0,
						0 
					) == false)
					{
						return;
					}
					
					// Committed after a successful send; the target is cleared locally too.
					AvatarInfo.mG_ACTION_INFO.mIndex				= aMotionIndex;
					AvatarInfo.mG_ACTION_INFO.mFront				= aFront;
					AvatarInfo.mG_ACTION_INFO.mSpeed				= aSpeed;
					AvatarInfo.mG_ACTION_INFO.mSkillIndex			= 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort		= 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

					PLAY_MOTION( true, false, false, false, false );
					return;	
				}

				// The whole budget has been used while still moving toward the target.
				break;
			}
		}
		
		// Arrival at mCoord_2 on x and z stops the character in the idle motion, but it keeps the
		// skill and target fields, both in the send and locally. Because this return comes before
		// the target switch, the switch runs only while mCoord_2 has not yet been reached.
		if(
			AvatarInfo.mG_ACTION_INFO.mCoord_1[0] == AvatarInfo.mG_ACTION_INFO.mCoord_2[0] &&
			AvatarInfo.mG_ACTION_INFO.mCoord_1[2] == AvatarInfo.mG_ACTION_INFO.mCoord_2[2]
		) {					
			aMotionIndex					= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);					
			aFront							= AvatarInfo.mG_ACTION_INFO.mFront;
			aSpeed							= 0.0f;
	
			// On a failed send the character has already arrived, so the next call comes back here
			// and retries the stop.
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( 
				aMotionIndex, 
				aFront, 
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
				AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
				AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
				AvatarInfo.mG_ACTION_INFO.mCoord_2[1], 
				AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
				aSpeed, 
				AvatarInfo.mG_ACTION_INFO.mSkillIndex,
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber 
			) == false)
			{
				return;
			}
			
			// The skill and target fields are not touched here, unlike in the blocked stop.
			AvatarInfo.mG_ACTION_INFO.mIndex				= aMotionIndex;
			AvatarInfo.mG_ACTION_INFO.mFront				= aFront;
			AvatarInfo.mG_ACTION_INFO.mSpeed				= aSpeed;

			PLAY_MOTION( true, false, false, false, false );
			return;
		}
		
		// The character is still heading toward mCoord_2 with a target. Each case finds the
		// target, checks its reach and CHECK_PATH_TEST, and then acts. A case that breaks falls
		// through to the idle stop at the end, which clears the target. A case that returns before
		// sending keeps the character running, so reach is checked again on the next call.
		switch(AvatarInfo.mG_ACTION_INFO.mTargetObjectSort) {
		case UtilityObjectSort.PLAYER :
			// Target lookup over 300 player slots. A slot matches only if it is valid, its
			// mLifeInfo[1] is above 0, and both ObjectIndex and UniqueNumber equal the stored
			// target; a matching index alone is not enough.
			for(aCandidate=0; aCandidate<300; ++aCandidate) {
				if(inGameManager.Players[aCandidate].mValidState == false)
					continue;

				if(inGameManager.Players[aCandidate].AvatarInfo.mLifeInfo[1] <= 0)
					continue;	

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == inGameManager.Players[aCandidate].ObjectIndex)
				{
					if(AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == inGameManager.Players[aCandidate].UniqueNumber)
						break;
				}
			}

			// No live match: the character stops and the target is cleared.
			if(aCandidate == 300)
				break;

			// The target must also pass CHECK_ATTACK_TARGET_POSSIBLE with the same sort, index and
			// unique number.
			if(inGameManager.CHECK_ATTACK_TARGET_POSSIBLE( AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, 0 ) == false)
				break;
				
			// While mAUTO_COMBAT_STATE is set, player targets are dropped through the idle stop
			// rather than attacked.
			if(inGameManager.mAUTO_COMBAT_STATE == true)
				break;

			// aPlayerCoord and aIsOutOfRange are declared in this section. C# switch sections
			// share one scope, so the NPC and ENEMY sections assign both without declaring them
			// again, and the ITEM section reuses aPlayerCoord.
			Vector3 aPlayerCoord			= inGameManager.Players[aCandidate].GetCoord1();
								
			bool aIsOutOfRange;
			
			// Reach is GetAttackRadius for the current skill plus the target's GetObjectRadius.
			// For the skill indices returned by GetAttack03SkillIndex and GetAttack08SkillIndex,
			// the radius is scaled by 0.7 first. With radius 2.0 and object radius 0.5, normal
			// reach is 2.5 and scaled reach is 1.9, so a distance of 2.2 is in reach for other
			// skills but out of reach for those two.
			if(
				AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack03SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) &&
				AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack08SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon )
			)
			{
				if(s03DataObj.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) + inGameManager.Players[aCandidate].GetObjectRadius() < Vector3.Distance( GetCoord1(), aPlayerCoord ))
					aIsOutOfRange					= true;
				else
					aIsOutOfRange					= false;
			}
			else
			{
				if(s03DataObj.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) * 0.7f + inGameManager.Players[aCandidate].GetObjectRadius() < Vector3.Distance( GetCoord1(), aPlayerCoord ))
					aIsOutOfRange					= true;
				else
					aIsOutOfRange					= false;
			}
			
			// Out of reach: the method returns without sending, so the run continues and the check
			// repeats on the next call.
			if(aIsOutOfRange == true)
				return;
				
			// A failed CHECK_PATH_TEST between the character and the target ends the run with the
			// idle stop and clears the target.
			if(S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), aPlayerCoord ) == false)
				break;

			// Skills accepted by CheckLockSkill or CheckAttackSkill are sent with the motion from
			// GetSkillMotionIndex and the stored skill index; every other skill index leads to a
			// basic attack.
			if(CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true || CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true) {								
				// A fresh G_ACTION_INFO with its own coordinate arrays, so building it leaves
				// AvatarInfo.mG_ACTION_INFO unchanged.
				G_ACTION_INFO aActionResult				= new G_ACTION_INFO();

				aActionResult.mIndex					= GetSkillMotionIndex(AvatarInfo.mG_ACTION_INFO.mSkillIndex);
				// GET_FRONT_ANGLE receives the current front and the target identity, and its
				// result becomes the facing sent with the action.
				aActionResult.mFront					= GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
				aActionResult.mCoord_1					= new float[3];
				aActionResult.mCoord_1[0]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_1[1]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_1[2]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				// mCoord_2 is filled from mCoord_1, so with speed 0 the action is sent as standing
				// at the current point.
				aActionResult.mCoord_2					= new float[3];
				aActionResult.mCoord_2[0]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_2[1]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_2[2]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mSpeed					= 0;
				aActionResult.mSkillIndex				= AvatarInfo.mG_ACTION_INFO.mSkillIndex;
				aActionResult.mTargetObjectSort			= AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
				aActionResult.mTargetObjectServerIndex	= AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
				aActionResult.mTargetObjectUniqueNumber	= AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
			
				// A failed send returns without playing anything; the character keeps running and
				// the attack is tried again on the next call.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
					aActionResult.mIndex, 
					aActionResult.mFront,
					aActionResult.mCoord_1[0], 
					aActionResult.mCoord_1[1], 
					aActionResult.mCoord_1[2],
					aActionResult.mCoord_2[0], 
					aActionResult.mCoord_2[1], 
					aActionResult.mCoord_2[2],
					aActionResult.mSpeed, 
					aActionResult.mSkillIndex,
					aActionResult.mTargetObjectSort,
					aActionResult.mTargetObjectServerIndex,
					aActionResult.mTargetObjectUniqueNumber 
				) == false)
				{
					return;
				}	
				
				// Locally only mIndex changes, to the idle motion; front, speed, mCoord_2, skill
				// and target keep their previous values when PLAY_MOTION runs.
				AvatarInfo.mG_ACTION_INFO.mIndex		= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);

				PLAY_MOTION( true, false, false, false, false );
			}
			else {
				// Basic attack, sent with skill index 0 and the target kept.
				G_ACTION_INFO aActionResult				= new G_ACTION_INFO();
				
				if(AvatarInfo.mWeapon == 1) {
					// Random.Range with int bounds excludes the upper bound, so aCandidate is 1, 2
					// or 3. That picks one of three motions: 16 to 18 for weapon 1, 20 to 22 for
					// weapon 2, and 24 to 26 for any other weapon.
					aCandidate							= Random.Range(1, 4);
					
					if(aCandidate == 1) 		aActionResult.mIndex	= 16;
					else if(aCandidate == 2) 	aActionResult.mIndex	= 17;
					else 						aActionResult.mIndex	= 18;
				}
				else if(AvatarInfo.mWeapon == 2) {
					aCandidate							= Random.Range(1, 4);
					
					if(aCandidate == 1) 		aActionResult.mIndex	= 20;
					else if(aCandidate == 2) 	aActionResult.mIndex	= 21;
					else 						aActionResult.mIndex	= 22;
				}
				else {
					aCandidate							= Random.Range(1, 4);
					
					if(aCandidate == 1) 		aActionResult.mIndex	= 24;
					else if(aCandidate == 2) 	aActionResult.mIndex	= 25;
					else 						aActionResult.mIndex	= 26;
				}

				// The facing is computed toward the same target as in the skill branch.
				aActionResult.mFront						= GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
				aActionResult.mCoord_1						= new float[3];
				aActionResult.mCoord_1[0]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_1[1]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_1[2]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mCoord_2						= new float[3];
				// The end point equals the start point, so the attack is sent in place.
				aActionResult.mCoord_2[0]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_2[1]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_2[2]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mSpeed						= 0;
				aActionResult.mSkillIndex					= 0;
				aActionResult.mTargetObjectSort				= AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
				aActionResult.mTargetObjectServerIndex		= AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
				aActionResult.mTargetObjectUniqueNumber		= AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
			
				// A failed send returns without playing; the run continues.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
					aActionResult.mIndex, 
					aActionResult.mFront,
					aActionResult.mCoord_1[0], 
					aActionResult.mCoord_1[1], 
					aActionResult.mCoord_1[2],
					aActionResult.mCoord_2[0], 
					aActionResult.mCoord_2[1], 
					aActionResult.mCoord_2[2],
					aActionResult.mSpeed, 
					aActionResult.mSkillIndex,
					aActionResult.mTargetObjectSort,
					aActionResult.mTargetObjectServerIndex,
					aActionResult.mTargetObjectUniqueNumber 
				) == false) {
					return;
				}	
				
				// As in the skill branch, only mIndex is set locally, to the idle motion.
				AvatarInfo.mG_ACTION_INFO.mIndex			= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);

				PLAY_MOTION( true, false, false, false, false );
			}

			// The call ends after acting or after a failed send.
			return;
			
		// NPC targets: 100 slots, matched on ObjectIndex and UniqueNumber with no life check,
		// unlike players and enemies.
		case UtilityObjectSort.NPC :
			for(aCandidate=0; aCandidate<100; ++aCandidate) {
				if(inGameManager.Npcs[aCandidate].mValidState == false)
					continue;	

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == inGameManager.Npcs[aCandidate].ObjectIndex)
				{
					if(AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == inGameManager.Npcs[aCandidate].UniqueNumber)
						break;
				}
			}

			// No match: the idle stop clears the target.
			if(aCandidate == 100)
				break;
				
			// Same CHECK_ATTACK_TARGET_POSSIBLE gate as for players.
			if(inGameManager.CHECK_ATTACK_TARGET_POSSIBLE( AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, 0 ) == false)
				break;
				
			// Auto combat drops NPC targets, as it does for players.
			if(inGameManager.mAUTO_COMBAT_STATE == true)
				break;

			// aPlayerCoord now holds the NPC's position.
			aPlayerCoord					= inGameManager.Npcs[aCandidate].GetCoord1();

			// Same reach rule: skill radius plus object radius, with the 0.7 factor for the
			// Attack03 and Attack08 skill indices.
			if(
				AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack03SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) &&
				AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack08SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon )
			)
			{
				if(s03DataObj.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) + inGameManager.Npcs[aCandidate].GetObjectRadius() < Vector3.Distance( GetCoord1(), aPlayerCoord ))
					aIsOutOfRange					= true;
				else
					aIsOutOfRange					= false;
			}
			else
			{
				if(s03DataObj.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) * 0.7f + inGameManager.Npcs[aCandidate].GetObjectRadius() < Vector3.Distance( GetCoord1(), aPlayerCoord ))
					aIsOutOfRange					= true;
				else
					aIsOutOfRange					= false;
			}
			
			// Out of reach: the character keeps running without sending.
			if(aIsOutOfRange == true)
				return;
			
			// A blocked path ends the run with the idle stop.
			if(S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), aPlayerCoord ) == false)
				break;

			// Lock or attack skills are sent with their own motion and skill index.
			if(CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true || CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true) {								
				G_ACTION_INFO aActionResult				= new G_ACTION_INFO();

				aActionResult.mIndex					= GetSkillMotionIndex(AvatarInfo.mG_ACTION_INFO.mSkillIndex);
				aActionResult.mFront					= GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
				aActionResult.mCoord_1					= new float[3];
				aActionResult.mCoord_1[0]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_1[1]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_1[2]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mCoord_2					= new float[3];
				aActionResult.mCoord_2[0]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_2[1]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_2[2]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mSpeed					= 0;
				aActionResult.mSkillIndex				= AvatarInfo.mG_ACTION_INFO.mSkillIndex;
				aActionResult.mTargetObjectSort			= AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
				aActionResult.mTargetObjectServerIndex	= AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
				aActionResult.mTargetObjectUniqueNumber	= AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

				// A failed send leaves the run going.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
					aActionResult.mIndex, 
					aActionResult.mFront,
					aActionResult.mCoord_1[0], 
					aActionResult.mCoord_1[1], 
					aActionResult.mCoord_1[2],
					aActionResult.mCoord_2[0], 
					aActionResult.mCoord_2[1], 
					aActionResult.mCoord_2[2],
					aActionResult.mSpeed, 
					aActionResult.mSkillIndex,
					aActionResult.mTargetObjectSort,
					aActionResult.mTargetObjectServerIndex,
					aActionResult.mTargetObjectUniqueNumber 
				) == false) {
					return;
				}	
				
				// Only the local motion index changes, to the idle motion.
				AvatarInfo.mG_ACTION_INFO.mIndex		= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);

				PLAY_MOTION( true, false, false, false, false );
			}
			else {
				// Basic attack with a random motion for the weapon and skill 0.
				G_ACTION_INFO aActionResult					= new G_ACTION_INFO();
				
				if(AvatarInfo.mWeapon == 1) {
					// 1, 2 or 3 selects one of 16 to 18.
					aCandidate							= Random.Range(1, 4);
					
					if(aCandidate == 1) 		aActionResult.mIndex	= 16;
					else if(aCandidate == 2) 	aActionResult.mIndex	= 17;
					else 						aActionResult.mIndex	= 18;
				}
				else if(AvatarInfo.mWeapon == 2) {
					aCandidate							= Random.Range(1, 4);
					
					if(aCandidate == 1) 		aActionResult.mIndex	= 20;
					else if(aCandidate == 2) 	aActionResult.mIndex	= 21;
					else 						aActionResult.mIndex	= 22;
				}
				else {
					aCandidate							= Random.Range(1, 4);
					
					if(aCandidate == 1) 		aActionResult.mIndex	= 24;
					else if(aCandidate == 2) 	aActionResult.mIndex	= 25;
					else 						aActionResult.mIndex	= 26;
				}

				aActionResult.mFront						= GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
				aActionResult.mCoord_1						= new float[3];
				aActionResult.mCoord_1[0]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_1[1]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_1[2]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mCoord_2						= new float[3];
				aActionResult.mCoord_2[0]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_2[1]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_2[2]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mSpeed						= 0;
				aActionResult.mSkillIndex					= 0;
				aActionResult.mTargetObjectSort				= AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
				aActionResult.mTargetObjectServerIndex		= AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
				aActionResult.mTargetObjectUniqueNumber		= AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

				// A failed send leaves the run going.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
					aActionResult.mIndex, 
					aActionResult.mFront,
					aActionResult.mCoord_1[0], 
					aActionResult.mCoord_1[1], 
					aActionResult.mCoord_1[2],
					aActionResult.mCoord_2[0], 
					aActionResult.mCoord_2[1], 
					aActionResult.mCoord_2[2],
					aActionResult.mSpeed, 
					aActionResult.mSkillIndex,
					aActionResult.mTargetObjectSort,
					aActionResult.mTargetObjectServerIndex,
					aActionResult.mTargetObjectUniqueNumber 
				) == false) {
					return;
				}	
				
				// Only the local motion index changes.
				AvatarInfo.mG_ACTION_INFO.mIndex			= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);

				PLAY_MOTION( true, false, false, false, false );
			}

			return;
			
		// Enemy targets: 300 slots; a slot matches if it is valid, its MonsterInfo.mLifeInfo[1] is
		// above 0, and index and unique number both equal the target.
		case UtilityObjectSort.ENEMY :
			for(aCandidate=0; aCandidate<300; ++aCandidate) {
				if(inGameManager.Enemys[aCandidate].mValidState == false)
					continue;	
					
				if(inGameManager.Enemys[aCandidate].MonsterInfo.mLifeInfo[1] <= 0)
					continue;	

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == inGameManager.Enemys[aCandidate].ObjectIndex)
				{
					if(AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == inGameManager.Enemys[aCandidate].UniqueNumber)
						break;
				}
			}

			if(aCandidate == 300)
				break;
				
			// Same attack gate as for players and NPCs.
			if(inGameManager.CHECK_ATTACK_TARGET_POSSIBLE( AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, 0 ) == false)
				break;
				
			// In auto combat, enemies are still attacked, but only within 30 of
			// mAUTO_HUNT_POST_COORD; farther away the target is dropped through the idle stop.
			if(inGameManager.mAUTO_COMBAT_STATE == true)
			{
				if(Vector3.Distance( mAUTO_HUNT_POST_COORD, GetCoord1() ) > 30.0f)
					break;
					
				// A do-while(true) used as a block that any break leaves; every path inside breaks
				// or returns, so it runs at most once.
				do
				{
					// When CHECK_NETWORK_LOCK_FOR_ACTION is true, the auto skill is skipped and
					// the ordinary attack path below runs.
					if(S02_NETWORK_OBJECT.Instance.CHECK_NETWORK_LOCK_FOR_ACTION() == true)
						break;
						
					// The auto skill depends on the weapon: mAutoHuntInfo entry 1 for weapon 1,
					// entry 3 for weapon 2, and entry 5 for any other.
					aAutoSkillIndex	= (AvatarInfo.mWeapon == 1 ? 
						s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[ 1 ] :
							(AvatarInfo.mWeapon == 2 ?
								s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[ 3 ] :
								s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[ 5 ]
							)
						);
						
					// DO_SKILL is tried only when the auto skill equals the Attack03 or Attack08
					// skill index for this tribe and weapon; any other value leaves the block.
					if(
						aAutoSkillIndex != s03DataObj.GetAttack03SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) &&
						aAutoSkillIndex != s03DataObj.GetAttack08SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon )
					)
						break;
					
					// The fourth argument comes from mAutoHuntInfo entry 7.
					if(
						DO_SKILL( 
							aAutoSkillIndex,
							false,
							true,
							s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[ 7 ]
						) == true
					)
					{
						// On success the skill button UI is told through ACT_SKILL, but only when
						// UIInGame and its UISkillBtns both exist.
						if(null != UIInGame.Instance && null != UIInGame.Instance.UISkillBtns)
						{
							UIInGame.Instance.UISkillBtns.ACT_SKILL(aAutoSkillIndex);
						}
						
						// No action is sent by this method for the auto skill.
						return;
					}
					
					// A false DO_SKILL result falls through to the ordinary range check and attack
					// below.
					break;
				} while(true);

			}
			
			// aPlayerCoord now holds the enemy's position.
			aPlayerCoord						= inGameManager.Enemys[aCandidate].GetCoord1();
								
			// Same reach rule, with the 0.7 factor for the Attack03 and Attack08 skill indices.
			if(
				AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack03SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon ) &&
				AvatarInfo.mG_ACTION_INFO.mSkillIndex != s03DataObj.GetAttack08SkillIndex( AvatarInfo.mTribe[0], AvatarInfo.mWeapon )
			)
			{
				if(s03DataObj.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) + inGameManager.Enemys[aCandidate].GetObjectRadius() < Vector3.Distance( GetCoord1(), aPlayerCoord ))
					aIsOutOfRange						= true;
				else
					aIsOutOfRange						= false;
			}
			else
			{
				if(s03DataObj.GetAttackRadius( AvatarInfo.mTribe[0], AvatarInfo.mWeapon, AvatarInfo.mG_ACTION_INFO.mSkillIndex ) * 0.7f + inGameManager.Enemys[aCandidate].GetObjectRadius() < Vector3.Distance( GetCoord1(), aPlayerCoord ))
					aIsOutOfRange						= true;
				else
					aIsOutOfRange						= false;
			}
			
			// Out of reach: the character keeps running toward the enemy.
			if(aIsOutOfRange == true)
				return;
				
			// A blocked path ends the run with the idle stop.
			if(S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), aPlayerCoord ) == false)
				break;

			// Lock or attack skills are sent with their own motion.
			if(CheckLockSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true || CheckAttackSkill(AvatarInfo.mG_ACTION_INFO.mSkillIndex) == true) {								
				G_ACTION_INFO aActionResult				= new G_ACTION_INFO();

				aActionResult.mIndex					= GetSkillMotionIndex(AvatarInfo.mG_ACTION_INFO.mSkillIndex);
				aActionResult.mFront					= GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
				aActionResult.mCoord_1					= new float[3];
				aActionResult.mCoord_1[0]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_1[1]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_1[2]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mCoord_2					= new float[3];
				aActionResult.mCoord_2[0]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_2[1]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_2[2]				= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mSpeed					= 0;
				aActionResult.mSkillIndex				= AvatarInfo.mG_ACTION_INFO.mSkillIndex;
				aActionResult.mTargetObjectSort			= AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
				aActionResult.mTargetObjectServerIndex	= AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
				aActionResult.mTargetObjectUniqueNumber	= AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

				// A failed send leaves the run going.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
					aActionResult.mIndex, 
					aActionResult.mFront,
					aActionResult.mCoord_1[0], 
					aActionResult.mCoord_1[1], 
					aActionResult.mCoord_1[2],
					aActionResult.mCoord_2[0], 
					aActionResult.mCoord_2[1], 
					aActionResult.mCoord_2[2],
					aActionResult.mSpeed, 
					aActionResult.mSkillIndex,
					aActionResult.mTargetObjectSort,
					aActionResult.mTargetObjectServerIndex,
					aActionResult.mTargetObjectUniqueNumber 
				) == false) {
					return;
				}	
				
				// Only the local motion index changes, to the idle motion.
				AvatarInfo.mG_ACTION_INFO.mIndex		= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);

				PLAY_MOTION( true, false, false, false, false );
			}
			else {
				// Basic attack with a random motion for the weapon.
				G_ACTION_INFO aActionResult					= new G_ACTION_INFO();
				
				if(AvatarInfo.mWeapon == 1) {
					// 1, 2 or 3 selects one of 16 to 18.
					aCandidate							= Random.Range(1, 4);
					
					if(aCandidate == 1) 		aActionResult.mIndex	= 16;
					else if(aCandidate == 2) 	aActionResult.mIndex	= 17;
					else 						aActionResult.mIndex	= 18;
				}
				else if(AvatarInfo.mWeapon == 2) {
					aCandidate							= Random.Range(1, 4);
					
					if(aCandidate == 1) 		aActionResult.mIndex	= 20;
					else if(aCandidate == 2) 	aActionResult.mIndex	= 21;
					else 						aActionResult.mIndex	= 22;
				}
				else {
					aCandidate							= Random.Range(1, 4);
					
					if(aCandidate == 1) 		aActionResult.mIndex	= 24;
					else if(aCandidate == 2) 	aActionResult.mIndex	= 25;
					else 						aActionResult.mIndex	= 26;
				}

				aActionResult.mFront						= GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
				aActionResult.mCoord_1						= new float[3];
				aActionResult.mCoord_1[0]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_1[1]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_1[2]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mCoord_2						= new float[3];
				aActionResult.mCoord_2[0]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_2[1]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_2[2]					= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mSpeed						= 0;
				aActionResult.mSkillIndex					= 0;
				aActionResult.mTargetObjectSort				= AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
				aActionResult.mTargetObjectServerIndex		= AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
				aActionResult.mTargetObjectUniqueNumber		= AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
			
				// A failed send leaves the run going.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
					aActionResult.mIndex, 
					aActionResult.mFront,
					aActionResult.mCoord_1[0], 
					aActionResult.mCoord_1[1], 
					aActionResult.mCoord_1[2],
					aActionResult.mCoord_2[0], 
					aActionResult.mCoord_2[1], 
					aActionResult.mCoord_2[2],
					aActionResult.mSpeed, 
					aActionResult.mSkillIndex,
					aActionResult.mTargetObjectSort,
					aActionResult.mTargetObjectServerIndex,
					aActionResult.mTargetObjectUniqueNumber 
				) == false) {
					return;
				}	
				
				// Only the local motion index changes.
				AvatarInfo.mG_ACTION_INFO.mIndex			= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);

				PLAY_MOTION( true, false, false, false, false );
			}	

			return;

		// Item targets: a slot matches only when it is valid, CHECK_PICK_POSSIBLE passes,
		// CHECK_INVENTORY_SPACE accepts its mITEM_FACTOR, and index and unique number both match.
		// Failing any of these for the target drops it through the idle stop.
		case UtilityObjectSort.ITEM :					
			for(aCandidate=0; aCandidate<100; ++aCandidate) {
				if(inGameManager.Items[aCandidate].mValidState == false)
					continue;	
					
				if(inGameManager.Items[aCandidate].CHECK_PICK_POSSIBLE() == false)
					continue;
					
				if(CHECK_INVENTORY_SPACE( inGameManager.Items[aCandidate].ItemInfo.mITEM_FACTOR ) == false)
					continue;

				if(AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex == inGameManager.Items[aCandidate].ObjectIndex)
				{
					if(AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber == inGameManager.Items[aCandidate].UniqueNumber)
						break;
				}
			}

			if(aCandidate == 100)
				break;
				
			aPlayerCoord				= inGameManager.Items[aCandidate].GetCoord1();
		
			// Items use a fixed reach of 1.0 with no object radius; farther away the run
			// continues.
			if(Vector3.Distance( GetCoord1(), aPlayerCoord ) > 1.0f)
				return;
				
			// A blocked path ends the run with the idle stop.
			if(S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST( GetCoord1(), aPlayerCoord ) == false)
				break;
				
			{
				// Fixed motion 39, skill 0, target kept, sent in place at the current point.
				G_ACTION_INFO aActionResult			= new G_ACTION_INFO();

				aActionResult.mIndex				= 39;
				aActionResult.mFront				= GET_FRONT_ANGLE( AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber );
				aActionResult.mCoord_1				= new float[3];
				aActionResult.mCoord_1[0]			= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_1[1]			= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_1[2]			= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mCoord_2				= new float[3];
				aActionResult.mCoord_2[0]			= AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
				aActionResult.mCoord_2[1]			= AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
				aActionResult.mCoord_2[2]			= AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
				aActionResult.mSpeed				= 0;
				aActionResult.mSkillIndex			= 0;
				aActionResult.mTargetObjectSort		= AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
				aActionResult.mTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
				aActionResult.mTargetObjectUniqueNumber	= AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;

				// A failed send leaves the run going toward the item.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(
					aActionResult.mIndex, 
					aActionResult.mFront,
					aActionResult.mCoord_1[0], 
					aActionResult.mCoord_1[1], 
					aActionResult.mCoord_1[2],
					aActionResult.mCoord_2[0], 
					aActionResult.mCoord_2[1], 
					aActionResult.mCoord_2[2],
					aActionResult.mSpeed, 
					aActionResult.mSkillIndex,
					aActionResult.mTargetObjectSort,
					aActionResult.mTargetObjectServerIndex,
					aActionResult.mTargetObjectUniqueNumber 
				) == false) {
					return;
				}	
				
				// Locally only mIndex becomes the idle motion, as in the attack cases.
				AvatarInfo.mG_ACTION_INFO.mIndex		= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);

				PLAY_MOTION( true, false, false, false, false );
			}
				
			// The call ends after the item action or a failed send.
			return;
		}

		// Reached by any case that breaks and by any target sort the cases do not handle. The
		// character stops in the idle motion 3 + (mWeapon - CONST_MIN_WEAPON) at speed 0, and the
		// stop is sent with no skill or target.
		aMotionIndex					= 3 + (AvatarInfo.mWeapon - UtilitySkill.CONST_MIN_WEAPON);					
		aFront							= AvatarInfo.mG_ACTION_INFO.mFront;
		aSpeed							= 0.0f;
		
		if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1( 
			aMotionIndex, 
			aFront, 
			AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 
			AvatarInfo.mG_ACTION_INFO.mCoord_1[1], 
			AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
			AvatarInfo.mG_ACTION_INFO.mCoord_2[0],
			AvatarInfo.mG_ACTION_INFO.mCoord_2[1],
			AvatarInfo.mG_ACTION_INFO.mCoord_2[2],
			aSpeed, 
			0,
			UtilityObjectSort.NONE,
			0,
			0 
		) == false)
		{
			// A failed send keeps the current state, and the same checks run again on the next
			// call.
			return;
		}		
		
		// After a successful send, the stop is committed and the skill and target fields are set
		// to 0 locally.
		AvatarInfo.mG_ACTION_INFO.mIndex				= aMotionIndex;
		AvatarInfo.mG_ACTION_INFO.mFront				= aFront;
		AvatarInfo.mG_ACTION_INFO.mSpeed				= aSpeed;
		AvatarInfo.mG_ACTION_INFO.mSkillIndex			= 0;	
		AvatarInfo.mG_ACTION_INFO.mTargetObjectSort		= 0;
		AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
		AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
		
		// Plays the idle motion for the new state.
		PLAY_MOTION( true, false, false, false, false );
	}
}
