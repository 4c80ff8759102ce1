/*
 * Advances a player actor through its timed motions. Each handler runs while a motion is playing
 * and compares TimeForMotion with the length GetModelAnimLen gives for the current
 * mG_ACTION_INFO.mIndex. All handlers share the AvatarInfo.mG_ACTION_INFO record, which holds the
 * motion index, facing, position in mCoord_1, destination in mCoord_2, target fields and speed.
 * Only the actor with ClientIndex 0 talks to S02_NETWORK_OBJECT, and it sends before changing
 * local state, so a failed send returns early with nothing changed. Other actors make the same
 * local switch without sending. The sliding handlers split the elapsed time into fixed steps and
 * check each step with S04_UTILITY_OBJECT before moving.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// While the motion plays, this keeps the facing updated and, for the local actor, runs the hit
	/// check with argument 2. After the motion, the actor returns to index 3 + (mWeapon - 1), so
	/// mWeapon 1 gives 3 and mWeapon 2 gives 4.
	/// </summary>
	private void A_021()
	{
		// The current motion's length is looked up through its name. The method does not advance
		// TimeForMotion, so the result depends on how far the caller has moved it.
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
			// Facing is recomputed on every call from the stored facing and the three target
			// fields, so it can change throughout the motion.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

			if (0 == ClientIndex)
			{
				// Stop input counts only in the second half of the motion; for a 1.2 second motion
				// that means after 0.6 seconds. When INPUT_FOR_STOP returns true, the hit check is
				// skipped for that call.
				if (TimeForMotion > (num * 0.5f) && INPUT_FOR_STOP())
				{
					return;
				}

				PROCESS_FOR_NORMAL_ATTACK_HIT(2);
			}
		}
		else
		{
			if (0 == ClientIndex)
			{
				// The next motion is reported first. On failure nothing changes locally, so a
				// later call that still finds the motion finished sends again.
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((3 + (AvatarInfo.mWeapon - 1)), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}

				// Target fields are cleared only on the local actor and only after a successful
				// send. Remote actors keep whatever target values they hold.
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			}

			// Remote actors reach this switch directly, with no send and no target reset.
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}
	/// <summary>
	/// Follows the same flow as A_021 but passes 3 to PROCESS_FOR_NORMAL_ATTACK_HIT.
	/// </summary>
	private void A_022()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

			if (0 == ClientIndex)
			{
				if (TimeForMotion > (num * 0.5f) && INPUT_FOR_STOP())
				{
					return;
				}

				// Stop input after the midpoint skips this call, exactly as in A_021.
				PROCESS_FOR_NORMAL_ATTACK_HIT(3);
			}
		}
		else
		{
			if (0 == ClientIndex)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((3 + (AvatarInfo.mWeapon - 1)), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}

				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			}

			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}
	/// <summary>
	/// Follows the same flow as A_021 but passes 1 to PROCESS_FOR_NORMAL_ATTACK_HIT.
	/// </summary>
	private void A_024()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

			if (0 == ClientIndex)
			{
				if (TimeForMotion > (num * 0.5f) && INPUT_FOR_STOP())
				{
					return;
				}

				PROCESS_FOR_NORMAL_ATTACK_HIT(1);
			}
		}
		else
		{
			if (0 == ClientIndex)
			{
				// A failed send leaves the index unchanged, as in A_021.
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((3 + (AvatarInfo.mWeapon - 1)), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}

				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			}

			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}
	/// <summary>
	/// Follows the same flow as A_021, including its hit argument of 2.
	/// </summary>
	private void A_025()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

			if (0 == ClientIndex)
			{
				if (TimeForMotion > (num * 0.5f) && INPUT_FOR_STOP())
				{
					return;
				}

				PROCESS_FOR_NORMAL_ATTACK_HIT(2);
			}
		}
		else
		{
			if (0 == ClientIndex)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((3 + (AvatarInfo.mWeapon - 1)), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}

				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			}

			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}
	/// <summary>
	/// Follows the same flow as A_021 but passes 3 to PROCESS_FOR_NORMAL_ATTACK_HIT.
	/// </summary>
	private void A_026()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);

			if (0 == ClientIndex)
			{
				if (TimeForMotion > (num * 0.5f) && INPUT_FOR_STOP())
				{
					return;
				}

				PROCESS_FOR_NORMAL_ATTACK_HIT(3);
			}
		}
		else
		{
			if (0 == ClientIndex)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((3 + (AvatarInfo.mWeapon - 1)), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}

				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			}

			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}
	/// <summary>
	/// Does no per-call work while the motion plays. At the end it reports and switches to index 3
	/// + (mWeapon - 1) like A_021, and the local actor also zeroes mSkillIndex, which the slide
	/// handlers use as a deceleration rate.
	/// </summary>
	private void A_028()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
		}
		else
		{
			if (0 == ClientIndex)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((3 + (AvatarInfo.mWeapon - 1)), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}

				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

				// mSkillIndex is reset only after a successful send, together with the target
				// fields.
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}
	/// <summary>
	/// Performs the same end-of-motion transition as A_028.
	/// </summary>
	private void A_029()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
		}
		else
		{
			if (0 == ClientIndex)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((3 + (AvatarInfo.mWeapon - 1)), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}

				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}
	/// <summary>
	/// Performs the same end-of-motion transition as A_028.
	/// </summary>
	private void A_030()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
		}
		else
		{
			if (0 == ClientIndex)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((3 + (AvatarInfo.mWeapon - 1)), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}

				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}

			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}
	/// <summary>
	/// Handles two phases in one method. While mSpeed is positive, the actor slides from mCoord_1
	/// toward mCoord_2 on the XZ plane and loses mSkillIndex units of speed per second. Once speed
	/// is zero, it waits for the motion to end and returns to index 3 + (mWeapon - 1) like A_028,
	/// but passes false as PLAY_MOTION's first argument.
	/// </summary>
	private void A_031(float tTime)
	{
		// Elapsed time is spent in steps of this size, and a final shorter remainder goes to the
		// else branch. A long frame is therefore split into several moves, with speed recomputed
		// for each one.
		float num = 0.033333335f;

		float num2 = tTime;

		if (AvatarInfo.mG_ACTION_INFO.mSpeed > 0f)
		{
			while (true)
			{
				// Worked example: mSpeed 10, mSkillIndex 30, tTime 0.05. The first step lowers
				// speed by 30 * 0.0333 = 1 to 9, moves 9 * 0.0333 = 0.3 units and leaves 0.0167
				// seconds. The remainder branch lowers speed by 0.5 to 8.5 and moves about 0.14
				// units, so the slide covers about 0.44 units in total.
				if (num2 > num)
				{
					// Speed is lowered before the move, so each step travels at the already
					// reduced speed. With mSkillIndex 0, speed stays constant.
					AvatarInfo.mG_ACTION_INFO.mSpeed -= ((float)(AvatarInfo.mG_ACTION_INFO.mSkillIndex)* num);

					// Reaching zero ends the slide and clears mSkillIndex so the rate is not
					// applied again. Any unspent part of tTime is dropped.
					if (AvatarInfo.mG_ACTION_INFO.mSpeed <= 0f)
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

						return;
					}

					// The direction is rebuilt on every step from the current position with Y
					// ignored, so height never steers the slide. When the XZ positions coincide,
					// Unity's normalized returns a zero vector, so the step does not move the
					// actor while speed still decays.
					Vector3 vector3 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0f, (float)AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 vector4 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 vector5 = vector4 + vector3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * num;

					// The probe uses the old and new positions, and mIS_MOVABLE and mY_COORD are
					// read right after it, so this call must come first.
					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(vector4, vector5);

					if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = vector5.x;
						// Height is taken from mY_COORD rather than from vector5.y.
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = vector5.z;
					}
					else
					{
						// A blocked step ends the whole slide: speed and rate are zeroed, and the
						// position stays at the last accepted step.
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

						return;
					}

					num2 -= num;
				}
				else
				{
					// The remainder, at most one step long, follows the same rules, and then the
					// loop exits.
					AvatarInfo.mG_ACTION_INFO.mSpeed -= ((float)(AvatarInfo.mG_ACTION_INFO.mSkillIndex) * num2);

					if (AvatarInfo.mG_ACTION_INFO.mSpeed <= 0f)
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

						return;
					}

					Vector3 vector3 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0f, (float)AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 vector4 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 vector5 = vector4 + vector3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * num2;

					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(vector4, vector5);

					if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = vector5.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = vector5.z;
					}
					else
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

						return;
					}

					break;
				}
			}
		}
		else
		{
			// This runs only on calls that begin with mSpeed at zero or below, so the call that
			// stops the slide never checks whether the motion has ended.
			float num3 = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

			if (TimeForMotion < num3)
			{
			}
			else
			{
				if (0 == ClientIndex)
				{
					if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((3 + (AvatarInfo.mWeapon - 1)), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
					{
						return;
					}

					AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
					AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

					AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
				}

				AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
				PLAY_MOTION(false, false, false, false, false);
			}
		}
	}
	/// <summary>
	/// In a raid zone, sets both columns of buff slot 11 in mSkillBuffInfo to 1 when column 0 is
	/// zero or below, so repeated calls change nothing while column 0 stays positive. The buff
	/// display is refreshed only when UIInGame.Instance exists.
	/// </summary>
	private void A_032()
	{
		if (UtilitySetting.IsCurrRaidZoneNumber(s01GlobalObj.mZONE_NUMBER) && AvatarInfo.mSkillBuffInfo[11, 0] <= 0)
		{
			AvatarInfo.mSkillBuffInfo[11, 0] = 1;
			AvatarInfo.mSkillBuffInfo[11, 1] = 1;

			if (null != UIInGame.Instance)
			{
				UIInGame.Instance.UICharacterInfo.UpdateCharacterBuffInfo();
			}
		}
	}
	/// <summary>
	/// Runs the same stepped slide as the first phase of A_031, with no second phase. Once speed is
	/// zero, calls do nothing and the motion is not ended here.
	/// </summary>
	private void A_033(float tTime)
	{
		float num = 0.033333335f;

		float num2 = tTime;

		if (AvatarInfo.mG_ACTION_INFO.mSpeed > 0f)
		{
			while (true)
			{
				if (num2 > num)
				{
					AvatarInfo.mG_ACTION_INFO.mSpeed -= ((float)(AvatarInfo.mG_ACTION_INFO.mSkillIndex) * num);

					if (AvatarInfo.mG_ACTION_INFO.mSpeed <= 0f)
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

						return;
					}

					Vector3 vector3 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0f, (float)AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 vector4 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 vector5 = vector4 + vector3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * num;

					// As in A_031, the movement probe must run before its results are read.
					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(vector4, vector5);

					if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = vector5.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = vector5.z;
					}
					else
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

						return;
					}

					num2 -= num;
				}
				else
				{
					AvatarInfo.mG_ACTION_INFO.mSpeed -= ((float)(AvatarInfo.mG_ACTION_INFO.mSkillIndex) * num2);

					if (AvatarInfo.mG_ACTION_INFO.mSpeed <= 0f)
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

						return;
					}

					Vector3 vector3 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_2[0], 0f, (float)AvatarInfo.mG_ACTION_INFO.mCoord_2[2]) - new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], 0f, AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 vector4 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 vector5 = vector4 + vector3.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * num2;

					S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(vector4, vector5);

					if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
					{
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = vector5.x;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = vector5.z;
					}
					else
					{
						AvatarInfo.mG_ACTION_INFO.mSpeed = 0f;
						AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;

						return;
					}

					break;
				}
			}
		}
	}
	/// <summary>
	/// After the motion, reports 35 and switches to index 35. Unlike the other transitions, it
	/// passes true as the third and fourth PLAY_MOTION arguments.
	/// </summary>
	private void A_034()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
		}
		else
		{
			if (0 == ClientIndex)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(35, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
			}

			AvatarInfo.mG_ACTION_INFO.mIndex = 35;
			PLAY_MOTION(true, false, true, true, false);
		}
	}
	/// <summary>
	/// For the local actor only, calls INPUT_FOR_STOP on each call. The method does nothing more
	/// either way, so any effect comes from INPUT_FOR_STOP itself.
	/// </summary>
	private void A_035()
	{
		if (0 != ClientIndex)
		{
			return;
		}

		if (INPUT_FOR_STOP())
		{
			return;
		}
	}
	/// <summary>
	/// After the motion, the local actor reports 36 once. There is no local motion change, and
	/// remote actors do nothing.
	/// </summary>
	private void A_036()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
		}
		else
		{
			if (0 == ClientIndex)
			{
				// mHIT_STATE marks the report as sent and is set only on success, so a failed send
				// is tried again on a later call. Nothing here clears it.
				if(!mHIT_STATE)
				{
					if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(36, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
					{
						return;
					}

					mHIT_STATE = true;
				}
			}
		}
	}
	/// <summary>
	/// After the motion, the local actor reports 34 with both coordinate sets through
	/// T_G_ACTION_INFO_1. Every actor then picks the next index by level: up to 112 gives 2, 113 to
	/// 145 gives 100, and above 145 gives 101. For example, level 120 gives 100.
	/// </summary>
	private void A_037()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
		}
		else
		{
			if (0 == ClientIndex)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(34, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], 0f, 0, 0, 0, 0))
				{
					return;
				}
			}

			// Level decides the index on every actor, including remote ones that sent nothing.
			if (AvatarInfo.mLevel <= 112)
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 2;
			}
			else if (AvatarInfo.mLevel <= 145)
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 100;
			}
			else
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 101;
			}

			PLAY_MOTION(true, false, false, false, false);
		}
	}
	/// <summary>
	/// Performs the same transition as A_037, with the same level thresholds.
	/// </summary>
	private void A_038()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
		}
		else
		{
			if (0 == ClientIndex)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(34, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], 0f, 0, 0, 0, 0))
				{
					return;
				}
			}

			if (AvatarInfo.mLevel <= 112)
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 2;
			}
			else if (AvatarInfo.mLevel <= 145)
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 100;
			}
			else
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 101;
			}

			PLAY_MOTION(true, false, false, false, false);
		}
	}
	/// <summary>
	/// Splits the motion at its midpoint. The local actor sends a hit once TimeForMotion passes
	/// half the length, and at the end the actor switches back to index 3 + (mWeapon - 1).
	/// </summary>
	private void A_039()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (0 == ClientIndex)
		{
			// mHIT_STATE guards the hit so it is sent at most once. It is set only after T_HIT
			// succeeds, so a failure is retried on the next call past the midpoint.
			if (!mHIT_STATE && TimeForMotion > (num * 0.5f))
			{
				// The hit carries the current position, the stored target and the motion index
				// still in effect.
				if (!S02_NETWORK_OBJECT.Instance.T_HIT(1, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, AvatarInfo.mG_ACTION_INFO.mIndex, 0))
				{
					return;
				}

				mHIT_STATE = true;
			}
		}

		if (TimeForMotion < num)
		{
		}
		else
		{
			if (0 == ClientIndex)
			{
				// The local actor does not leave the motion until the hit has gone out. Both
				// blocks run in the same call, so the hit is reported first even when one call
				// passes both the midpoint and the end.
				if(!mHIT_STATE)
				{
					return;
				}

				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2((3 + (AvatarInfo.mWeapon - 1)), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
			}

			// Remote actors skip both sends and switch as soon as the motion length is reached.
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(false, false, false, false, false);
		}
	}
	/// <summary>
	/// After the motion, the local actor chooses its report by chance and then switches by level,
	/// as in A_037.
	/// </summary>
	private void A_040()
	{
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));

		if (TimeForMotion < num)
		{
		}
		else
		{
			if (0 == ClientIndex)
			{
				// The int overload of UnityEngine.Random.Range excludes its upper bound and
				// returns 1 to 5, so 41 is sent one time in five.
				if (UnityEngine.Random.Range(1, 6) == 1)
				{
					if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(41, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], 0f, 0, 0, 0, 0))
					{
						return;
					}
				}
				else
				{
					// Otherwise the report follows the level rule: 2 up to level 112, 100 up to
					// 145, and 101 above that.
					if (AvatarInfo.mLevel <= 112)
					{
						if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
						{
							return;
						}
					}
					else if (AvatarInfo.mLevel <= 145)
					{
						if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
						{
							return;
						}
					}
					else if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
					{
						return;
					}
				}
			}

			// The local switch applies the level rule on every path, including when 41 was
			// reported.
			if (AvatarInfo.mLevel <= 112)
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 2;
			}
			else if (AvatarInfo.mLevel <= 145)
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 100;
			}
			else
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 101;
			}

			PLAY_MOTION(true, false, false, false, false);
		}
	}
}
