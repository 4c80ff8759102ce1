/*
 * Per-call state handlers for the player actor's jump, landing, swim, slide and post-attack waits,
 * all reading and writing the shared AvatarInfo.mG_ACTION_INFO record (position in mCoord_1,
 * target point in mCoord_2, facing in mFront, speed, motion index) plus mJumpPresentSpeed for
 * vertical jump speed. Timed states wait until TimeForMotion reaches the current motion's
 * animation length before moving on. For the local player, the server send (T_G_ACTION_INFO_1 or
 * _2) must succeed before the new motion index is set and PLAY_MOTION runs; a failed send leaves
 * the state unchanged so the same step is tried again on the next call. Ground movement is split
 * into fixed substeps, each checked by SET_MOVEMENT_VARIABLES, whose results (mIS_MOVABLE,
 * mY_COORD) must be read right after that call.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// While the current motion plays, the actor keeps turning toward its target and hit processing
	/// runs each call. After the motion ends, it waits until no bullet it owns is still READY, then
	/// switches to the weapon-derived motion index.
	/// </summary>
	private void A_095()
	{
		// The animation length for the current index is the deadline that TimeForMotion is
		// compared against.
		float tMotionLength = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < tMotionLength)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

			PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
			return;
		}

		int i;
		// Scans all 100 bullet slots for a valid bullet owned by this exact player actor (sort,
		// server index and unique number all match) that is still in the READY state. The loop
		// breaks on the first match, so i < 100 afterwards means such a bullet exists.
		for (i = 0; i < 100; i++)
		{
			if (inGameManager.Bullets[i].mValidState == false) continue;
			if (inGameManager.Bullets[i].mMasterObjectSort == (int)G_D1_21_OBJECT_SORT_INFO.PLAYER_ACTOR && ObjectIndex == inGameManager.Bullets[i].mMasterObjectServerIndex
				&& UniqueNumber == inGameManager.Bullets[i].mMasterObjectUniqueNumber && inGameManager.Bullets[i].mState == (int)G_D1_14_BULLET_STATE_INFO.READY)
			{
				break;
			}
		}

		// A pending READY bullet keeps the actor in this state; the check repeats on every call
		// until the bullet leaves READY or becomes invalid.
		if (i < 100)
		{
			return;
		}

		if (ClientIndex == G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX)
		{
			// Only the local player reports the change. If the send fails, the method returns
			// before any local change, so target and skill data stay intact for the retry.
			if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront,
				AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z])) return;

			// Target and skill fields are cleared only on the local player after a successful
			// send, so the finished attack is no longer referenced. Remote actors keep whatever
			// values they were given.
			AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
		}

		// The index grows with the weapon number: weapon 1 gives 3, weapon 2 gives 4. The same
		// formula is used in the send above, so the local motion matches what the server was told.
		AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
		PLAY_MOTION(true, false, false, false, false);
	}

	/// <summary>
	/// Waits for the current motion to finish, then starts the rising phase of a jump with the full
	/// upward speed.
	/// </summary>
	private void A_096()
	{
		float tMotionLength = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < tMotionLength) return;

		mJumpPresentSpeed = (float)G_MOVEMENT_INFO.JUMP_SPEED;
		AvatarInfo.mG_ACTION_INFO.mIndex = (int)G_D1_5_INDEX_INFO.JUMP_START;
		PLAY_MOTION(true, false, true, true, false);
	}

	/// <summary>
	/// Rising phase of a jump. Upward speed drops by gravity times tTime and is clamped at zero.
	/// The actor moves horizontally along mFront at mSpeed and vertically by the remaining upward
	/// speed.
	/// </summary>
	private void A_097(float tTime)
	{
		mJumpPresentSpeed -= (float)G_MOVEMENT_INFO.JUMP_GRAVITY * tTime;
		if (mJumpPresentSpeed < 0.0f)
		{
			mJumpPresentSpeed = 0.0f;
		}

		// mFront is in degrees and converted through D2R. Because sin drives X and cos drives Z, a
		// front of 0 points along +Z and 90 points along +X.
		Vector3 tDirVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R), 0, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R));
		Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);				
		Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTime;
		// Y is rebuilt from the stored height so that vertical motion comes only from
		// mJumpPresentSpeed, not from the horizontal direction vector.
		tNextPos.y = AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] + mJumpPresentSpeed * tTime;

		if (S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tPrevPos, tNextPos))
		{
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = tNextPos.y;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;

			// The rise continues while upward speed is positive. Once it reaches zero after a
			// successful move, control falls through to the falling phase.
			if (mJumpPresentSpeed > 0) return;
		}
		else
		{
			// A blocked rise ends at once. Vertical and horizontal speeds are both zeroed, so the
			// fall that follows drops straight down.
			mJumpPresentSpeed = 0.0f;			
			AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
		}

		AvatarInfo.mG_ACTION_INFO.mIndex = (int)G_D1_5_INDEX_INFO.JUMP;
		PLAY_MOTION(true, false, true, true, false);
	}

	/// <summary>
	/// Falling phase of a jump. Downward speed grows by gravity each call, and the actor keeps
	/// drifting along mFront until the move is blocked. It then settles onto the surface and lands
	/// either in water or on ground.
	/// </summary>
	private void A_098(float tTime)
	{
		mJumpPresentSpeed += (float)G_MOVEMENT_INFO.JUMP_GRAVITY * tTime;

		Vector3 tDirVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R), 0, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R));
		Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
		Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTime;
		// Y falls by the accumulated speed. For example, speed 10 with tTime 0.02 lowers the actor
		// by 0.2 this call.
		tNextPos.y = AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] - mJumpPresentSpeed * tTime;

		if (S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tPrevPos, tNextPos))
		{
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = tNextPos.y;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;

			return;
		}

		// On the first blocked move, only horizontal speed is removed, and the fall is retried
		// next call as a purely vertical drop. The landing below runs only once a move is blocked
		// with mSpeed already at zero.
		if (AvatarInfo.mG_ACTION_INFO.mSpeed != 0.0f)
		{
			AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
			return;
		}


		// The probe restarts from the last accepted position, because the blocked tNextPos may lie
		// past the obstacle.
		tNextPos.x = tPrevPos.x;
		tNextPos.y = tPrevPos.y;
		tNextPos.z = tPrevPos.z;

		// Lowers the actor 0.01 units at a time, always checking from the original tPrevPos. The
		// loop stops at the first lower point that fails the check, leaving the actor at the last
		// point that passed, so it rests just above the surface.
		while (true)
		{
			tNextPos.y -= 0.01f;

			if (S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tPrevPos, tNextPos))
			{
				AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
				AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = tNextPos.y;
				AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
			}
			else
			{
				break;
			}
		}

		// The landing point decides the next motion: water gives SWIM_DROP with a following effect
		// and a water sound, anything else gives JUMP_END.
		if (S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y],
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]), GetObjectHeight()))
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = (int)G_D1_5_INDEX_INFO.SWIM_DROP;

			inGameManager.CREATE_EFFECT_OBJECT((int)G_D1_21_OBJECT_SORT_INFO.EFFECT_ACTOR, (int)G_D2_3_EFFECT_DESTRUCTION_INFO.FOLLOW_OBJECT, ClientIndex, (int)G_D1_21_OBJECT_SORT_INFO.PLAYER_ACTOR,
				ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);

			s01GlobalObj.PLAY_UI_EFFECT_SOUND(G_UI_SOUND_KEY_INFO.MAP_TOUCH_WATER);
		}
		else
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = (int)G_D1_5_INDEX_INFO.JUMP_END;
		}

		PLAY_MOTION(true, false, true, true, false);

		// The landing position is stored in mAUTO_HUNT_POST_COORD for every landing, whether in
		// water or on ground.
		mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], 
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
	}

	/// <summary>
	/// Waits for the current motion to end and then returns to the weapon-derived index. During the
	/// motion, the local player may be interrupted through INPUT_FOR_STOP; the method returns
	/// either way.
	/// </summary>
	private void A_099()
	{
		float tMotionLength = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < tMotionLength)
		{
			if (ClientIndex == G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX)
			{
				if (INPUT_FOR_STOP()) return;
			}

			return;
		}

		// Remote actors skip the send and switch straight away. The local player switches only
		// after a successful send.
		if (ClientIndex == G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX)
		{
			if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z])) return;
		}

		AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
		// This switch passes false as the first PLAY_MOTION argument, unlike the other transitions
		// in this file.
		PLAY_MOTION(false, false, false, false, false);
	}

	/// <summary>
	/// Per-call handler that runs only for the local player. A swim-idle switch or a stop input
	/// ends the call first; otherwise PROCESS_FOR_IDLE runs.
	/// </summary>
	private void A_100()
	{
		if (ClientIndex != G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX) return;
		if (ChangeSwimIDLEState()) return;
		if (INPUT_FOR_STOP()) return;

		PROCESS_FOR_IDLE();

		// Once TimeForMotion passes 10, the idle report with index 10 + (weapon - 1) is sent with
		// both coordinates and the speed. No local state changes here, so the send repeats on each
		// call while the condition holds. The trailing return ends the method either way.
		if (TimeForMotion > 10f && !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(10 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront,
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z],
			AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.Z],
			AvatarInfo.mG_ACTION_INFO.mSpeed, 0, 0, 0, 0)) return;
	}

	/// <summary>
	/// Same sequence as A_100: local player only, swim-idle switch, stop input, idle processing,
	/// then the report once TimeForMotion passes 10.
	/// </summary>
	private void A_101()
	{
		if (ClientIndex != G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX) return;
		if (ChangeSwimIDLEState()) return;
		if (INPUT_FOR_STOP()) return;

		PROCESS_FOR_IDLE();

		if (TimeForMotion > 10f && !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(10 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront,
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z], 
			AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.Z],
			AvatarInfo.mG_ACTION_INFO.mSpeed, 0, 0, 0, 0)) return;
	}

	/// <summary>
	/// Waits for the current motion to end, then moves to SWIM_IDLE. The local player does so only
	/// after the SWIM_IDLE send succeeds.
	/// </summary>
	private void A_102()
	{
		float tMotionLength = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < tMotionLength) return;

		if (ClientIndex == G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX)
		{
			if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((int)G_D1_5_INDEX_INFO.SWIM_IDLE, AvatarInfo.mG_ACTION_INFO.mFront,
				AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]))
			{
				return;
			}
		}

		AvatarInfo.mG_ACTION_INFO.mIndex = (int)G_D1_5_INDEX_INFO.SWIM_IDLE;
		PLAY_MOTION(true, false, true, true, false);
	}

	/// <summary>
	/// Swim idle for the local player: it checks for a state switch, then stop input, then runs
	/// idle processing. It sends nothing by itself.
	/// </summary>
	private void A_103()
	{
		if (ClientIndex != G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX) return;
		if (ChangeSwimIDLEState()) return;
		if (INPUT_FOR_STOP()) return;

		PROCESS_FOR_IDLE();
	}

	/// <summary>
	/// Movement along mFront. Remote actors are advanced locally from their last known facing and
	/// speed. The local player instead goes through the swim-switch check, run processing and move
	/// input.
	/// </summary>
	private void A_104(float tTime)
	{
		float FIX_LENGTH = (float)G_MOVEMENT_INFO.FIX_DELTA_TIME;
		float tRestTime = tTime;

		if (ClientIndex != G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX)
		{
			// Splits tTime into fixed substeps. With tTime 0.05 and a step of 0.02, the moves are
			// 0.02, 0.02, then a final 0.01. Because the test is strict, a tTime exactly equal to
			// the step length is taken as one final step.
			while (true)
			{
				if (tRestTime > FIX_LENGTH)
				{
					Vector3 tDirVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R), 0, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R));
					Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
					Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * FIX_LENGTH;

					// SET_MOVEMENT_VARIABLES leaves its verdict in mIS_MOVABLE and the ground
					// height in mY_COORD. These are read immediately, before any later call can
					// overwrite them.
					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tPrevPos, tNextPos);

					if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
						// Y comes from the returned ground height rather than tNextPos, so the
						// actor follows the terrain.
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
					}

					// A blocked substep still uses up its time, so the actor stays put for that
					// slice instead of moving further in a later step.
					tRestTime -= FIX_LENGTH;
				}
				else
				{
					Vector3 tDirVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R), 0, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R));
					Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
					Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tRestTime;

					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tPrevPos, tNextPos);

					if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
					}

					break;
				}
			}

			return;
		}
		
		if (ChangeSwimMOVEState()) return;

		PROCESS_FOR_RUN(tTime);

		if (INPUT_FOR_MOVE()) return;
	}

	/// <summary>
	/// Sliding with deceleration. While mSpeed is positive, it drops by mSkillIndex per unit of
	/// time and the actor moves from mCoord_1 toward mCoord_2 on the XZ plane. When the slide
	/// stops, the method waits for the motion and then enters SWIM_IDLE.
	/// </summary>
	private void A_105(float tTime)
	{
		float FIX_LENGTH = (float)G_MOVEMENT_INFO.FIX_DELTA_TIME;
		float tRestTime = tTime;

		if (AvatarInfo.mG_ACTION_INFO.mSpeed > 0.0f)
		{
			while (true)
			{
				if (tRestTime > FIX_LENGTH)
				{
					// mSkillIndex is used here as the deceleration rate. Speed 6 with mSkillIndex
					// 30 and a 0.02 step drops to 5.4. The slide ends once speed reaches zero or
					// below.
					AvatarInfo.mG_ACTION_INFO.mSpeed -= AvatarInfo.mG_ACTION_INFO.mSkillIndex * FIX_LENGTH;

					if (AvatarInfo.mG_ACTION_INFO.mSpeed <= 0.0f)
					{
						// Speed and mSkillIndex are reset together, so a later call goes to the
						// else branch instead of sliding again.
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
						return;
					}

					// The direction is recomputed each substep from the current position toward
					// mCoord_2, with height ignored, so the slide keeps aiming at that point.
					Vector3 tDirVector = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.X], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.Z]) - 
						new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
					Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
					Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * FIX_LENGTH;

					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tPrevPos, tNextPos);

					if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
					}
					else
					{
						// Unlike plain movement, a blocked slide stops completely, with speed and
						// rate both cleared.
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
						return;
					}

					tRestTime -= FIX_LENGTH;
				}
				else
				{
					AvatarInfo.mG_ACTION_INFO.mSpeed -= AvatarInfo.mG_ACTION_INFO.mSkillIndex * tRestTime;

					if (AvatarInfo.mG_ACTION_INFO.mSpeed <= 0.0f)
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
						return;
					}

					Vector3 tDirVector = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.X], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.Z]) - 
						new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
					Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
					Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tRestTime;

					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tPrevPos, tNextPos);

					if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
					}
					else
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
						return;
					}

					break;
				}
			}
		}
		else
		{
			// This branch runs only once the slide has stopped. It waits for the animation to
			// finish before leaving the state.
			float tMotionLength = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
			if (TimeForMotion < tMotionLength) return;

			if (ClientIndex == G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((int)G_D1_5_INDEX_INFO.SWIM_IDLE, AvatarInfo.mG_ACTION_INFO.mFront,
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]))
				{
					return;
				}
			}

			AvatarInfo.mG_ACTION_INFO.mIndex = (int)G_D1_5_INDEX_INFO.SWIM_IDLE;
			PLAY_MOTION(true, false, true, true, false);
		}
	}

	/// <summary>
	/// This handler has an empty body, so calling it changes nothing.
	/// </summary>
	private void A_106()
	{
	}

	/// <summary>
	/// The same decelerating slide toward mCoord_2 as A_105. Once speed is zero, this method does
	/// nothing further, so the state ends only through other code.
	/// </summary>
	private void A_107(float tTime)
	{
		float FIX_LENGTH = (float)G_MOVEMENT_INFO.FIX_DELTA_TIME;
		float tRestTime = tTime;

		if (AvatarInfo.mG_ACTION_INFO.mSpeed > 0.0f)
		{
			while (true)
			{
				if (tRestTime > FIX_LENGTH)
				{
					// The rate is subtracted before moving, so each substep uses the
					// already-reduced speed.
					AvatarInfo.mG_ACTION_INFO.mSpeed -= AvatarInfo.mG_ACTION_INFO.mSkillIndex * FIX_LENGTH;

					if (AvatarInfo.mG_ACTION_INFO.mSpeed <= 0.0f)
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
						return;
					}

					Vector3 tDirVector = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.X], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.Z]) -
						new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
					Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
					Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * FIX_LENGTH;

					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tPrevPos, tNextPos);

					if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
					}
					else
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
						return;
					}

					tRestTime -= FIX_LENGTH;
				}
				else
				{
					AvatarInfo.mG_ACTION_INFO.mSpeed -= AvatarInfo.mG_ACTION_INFO.mSkillIndex * tRestTime;

					if (AvatarInfo.mG_ACTION_INFO.mSpeed <= 0.0f)
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
						return;
					}

					Vector3 tDirVector = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.X], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.Z]) -
						new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], 0.0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
					Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
					Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tRestTime;

					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tPrevPos, tNextPos);

					if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
					}
					else
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
						return;
					}

					break;
				}
			}
		}
	}

	/// <summary>
	/// Moves along mFront in fixed substeps for every actor, local or remote. Afterwards, the
	/// swim-move switch check and then move input are tried.
	/// </summary>
	private void A_108(float tTime)
	{
		float FIX_LENGTH = (float)G_MOVEMENT_INFO.FIX_DELTA_TIME;
		float tRestTime = tTime;

		while (true)
		{
			if (tRestTime > FIX_LENGTH)
			{
				Vector3 tDirVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R), 0, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R));
				Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
				Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * FIX_LENGTH;

				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tPrevPos, tNextPos);

				if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
				}

				// Time for a blocked substep is still consumed, as in A_104.
				tRestTime -= FIX_LENGTH;
			}
			else
			{
				Vector3 tDirVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R), 0, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R));
				Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
				Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tRestTime;

				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tPrevPos, tNextPos);

				if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
				}

				break;
			}
		}

		// These checks run after the position update, so they see the position reached in this
		// call.
		if (ChangeSwimMOVEState()) return;
		if (INPUT_FOR_MOVE()) return;
	}

	/// <summary>
	/// Waits only for the local player's stop input; remote actors do nothing here.
	/// </summary>
	private void A_109()
	{
		if (ClientIndex != G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX) return;
		if (INPUT_FOR_STOP()) return;
	}

	/// <summary>
	/// Swimming movement along mFront in fixed substeps. When the new position is no longer on
	/// water, a new action with index 6 is built from the current state and sent. On success it
	/// replaces the current action and auto-move is turned off for the local player.
	/// </summary>
	private void A_110(float tTime)
	{
		float FIX_LENGTH = (float)G_MOVEMENT_INFO.FIX_DELTA_TIME;
		float tRestTime = tTime;

		while (true)
		{
			if (tRestTime > FIX_LENGTH)
			{
				Vector3 tDirVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R), 0, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R));
				Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
				Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * FIX_LENGTH;

				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tPrevPos, tNextPos);

				if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
				}

				tRestTime -= FIX_LENGTH;
			}
			else
			{
				Vector3 tDirVector = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R), 0, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * (float)G_FACTOR_INFO.D2R));
				Vector3 tPrevPos = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]);
				Vector3 tNextPos = tPrevPos + tDirVector.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tRestTime;

				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(tPrevPos, tNextPos);

				if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X] = tNextPos.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z] = tNextPos.z;
				}

				break;
			}
		}

		// The water check uses the actor's height from GetObjectHeight at the position just
		// reached.
		if (!S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X], AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y],
			AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z]), GetObjectHeight()))
		{
			// A fresh action is built rather than the live one being edited, so the current state
			// stays untouched if the send below fails.
			G_ACTION_INFO tActionInfo = new G_ACTION_INFO();
			tActionInfo.mIndex = 6;
			tActionInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
			tActionInfo.mCoord_1 = new float[3];
			tActionInfo.mCoord_1[G_ARRAY_INDEX_INFO.X] = AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.X];
			tActionInfo.mCoord_1[G_ARRAY_INDEX_INFO.Y] = AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Y];
			tActionInfo.mCoord_1[G_ARRAY_INDEX_INFO.Z] = AvatarInfo.mG_ACTION_INFO.mCoord_1[G_ARRAY_INDEX_INFO.Z];
			tActionInfo.mCoord_2 = new float[3];
			tActionInfo.mCoord_2[G_ARRAY_INDEX_INFO.X] = AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.X];
			tActionInfo.mCoord_2[G_ARRAY_INDEX_INFO.Y] = AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.Y];
			tActionInfo.mCoord_2[G_ARRAY_INDEX_INFO.Z] = AvatarInfo.mG_ACTION_INFO.mCoord_2[G_ARRAY_INDEX_INFO.Z];
			// Base speed 5 scaled by a percentage from mSkillBuffInfo[8, 0]. A value of 20 gives 5
			// × 1.2 = 6, and a value of 0 leaves it at 5.
			tActionInfo.mSpeed = 5.0f * (1.0f + AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f);
			tActionInfo.mSkillIndex = 0;
			tActionInfo.mTargetObjectSort = 0;
			tActionInfo.mTargetObjectServerIndex = 0;
			tActionInfo.mTargetObjectUniqueNumber = 0;

			// A failed send returns before Assign, so the actor keeps its current action and the
			// check runs again on the next call.
			if (ClientIndex == G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX && !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tActionInfo.mIndex, tActionInfo.mFront,
				tActionInfo.mCoord_1[G_ARRAY_INDEX_INFO.X], tActionInfo.mCoord_1[G_ARRAY_INDEX_INFO.Y], tActionInfo.mCoord_1[G_ARRAY_INDEX_INFO.Z],
				tActionInfo.mCoord_2[G_ARRAY_INDEX_INFO.X], tActionInfo.mCoord_2[G_ARRAY_INDEX_INFO.Y], tActionInfo.mCoord_2[G_ARRAY_INDEX_INFO.Z],
				tActionInfo.mSpeed, tActionInfo.mSkillIndex, tActionInfo.mTargetObjectSort, tActionInfo.mTargetObjectServerIndex, tActionInfo.mTargetObjectUniqueNumber)) return;

			// For the local player, the built action is copied into the live record only after the
			// server has accepted it; remote actors skip the send and switch straight away.
			AvatarInfo.mG_ACTION_INFO.Assign(tActionInfo);
			PLAY_MOTION(true, false, true, false, false);

			if (ClientIndex == G_OBJECT_CLIENT_INDEX_INFO.MY_CLIENT_INDEX)
			{
				// Auto-move is cleared only for the local player.
				s01GlobalObj.mAUTO_MOVE_STATE = false;
			}

			return;
		}

		// While the actor stays on water, move input is checked as usual.
		if (INPUT_FOR_MOVE()) return;
	}

	/// <summary>
	/// This handler has an empty body, so calling it changes nothing.
	/// </summary>
	private void A_111()
	{
	}

	/// <summary>
	/// Motion 112 is dispatched like 111; the code holds nothing more for it, so it also does nothing.
	/// </summary>
	private void A_112()
	{
	}
}
