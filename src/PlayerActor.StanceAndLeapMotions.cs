/*
 * Drives motion state changes for the player avatar. Each handler checks whether the clip for the
 * current mG_ACTION_INFO.mIndex has played out against TimeForMotion, then picks the next motion
 * index and calls PLAY_MOTION. For the instance with ClientIndex 0, each change is first sent
 * through T_G_ACTION_INFO_2. A refused send leaves the motion unchanged, so a later call tries
 * again. The jump handlers share mJumpPresentSpeed as vertical speed across the rise, hold and
 * fall, and they write movement into mCoord_1 only after S04_UTILITY_OBJECT approves the step.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	#region MOTION_PROCESS

	private void A_041()		//	어빌리티
	{
		// The length looked up is the length of the motion still playing, so this compares how
		// long the current clip has run against its full length. Until TimeForMotion reaches that
		// length, nothing changes.
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)	return;
		// Only ClientIndex 0 reports to the server. Other instances go straight to the local
		// switch below.
		if(ClientIndex == 0)
		{
			// The level picks the idle index: up to 112 gives 2, over 112 up to 145 gives 100, and
			// above 145 gives 101. For example, level 120 sends and plays 100.
			if(AvatarInfo.mLevel <= 112)
			{
				// A false return exits before mIndex changes, so the old motion stays and the
				// switch is tried again on a later call.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)		return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
			else
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
		}
		// The same level bands are repeated so that the local index matches the one just sent.
		// Level 150 both sends and plays 101.
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		PLAY_MOTION(true, false, false, false, false);
	}

	/// <summary>
	/// After its clip, this moves on to motion 43 rather than to an idle pose, and it passes
	/// PLAY_MOTION a different flag set from the idle returns.
	/// </summary>
	private void A_042()		//	BASIC_살기어림
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)	return;
		
		if(ClientIndex == 0)
		{
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(43, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)		return;
		}
		
		AvatarInfo.mG_ACTION_INFO.mIndex = 43;
		PLAY_MOTION(true, false, true, true, false);
	}
	
	private void A_043()		//	BASIC_살기
	{
		// Motion 43 has no timed end here. Only the ClientIndex 0 instance can leave it, through
		// INPUT_FOR_STOP, and other instances return at once.
		if(ClientIndex != 0)	return;

		if(INPUT_FOR_STOP())	return;
	}
	
	/// <summary>
	/// This uses the same level-banded idle return as A_041, applied after this motion's clip ends.
	/// </summary>
	private void A_044()		//	주화입마
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)	return;
		
		if(ClientIndex == 0)
		{
			if(AvatarInfo.mLevel <= 112)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)		return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
			else
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
		}
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		PLAY_MOTION(true, false, false, false, false);
	}
	
	/// <summary>
	/// This uses the same level-banded idle return as A_041 and A_044.
	/// </summary>
	private void A_045()		//	운기
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)	return;
		
		if(ClientIndex == 0)
		{
			if(AvatarInfo.mLevel <= 112)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)		return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
			else
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
		}
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		PLAY_MOTION(true, false, false, false, false);
	}
	
	/// <summary>
	/// This returns to the weapon stance once the clip ends. The index is 3 + (mWeapon - 1), so
	/// weapon 1 gives 3 and weapon 2 gives 4.
	/// </summary>
	private void A_046()		//	무기장착
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)	return;
		
		// The skill index is cleared before the send, so it stays cleared even when the send fails
		// and the switch is retried.
		AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
		
		if(ClientIndex == 0)
		{
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
		}
		
		AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
		// Unlike the idle returns, PLAY_MOTION is called here with every flag false.
		PLAY_MOTION(false, false, false, false, false);
	}
	
	/// <summary>
	/// This uses the same level-banded idle return as A_041.
	/// </summary>
	private void A_047()		//	개방
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)	return;
		
		if(ClientIndex == 0)
		{
			if(AvatarInfo.mLevel <= 112)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)		return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
			else
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
		}
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		PLAY_MOTION(true, false, false, false, false);
	}
	
	/// <summary>
	/// After its clip, this moves into motion 49, the state that A_049 handles, using the same flag
	/// set as the change to 43.
	/// </summary>
	private void A_048()		//	기기
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)	return;
	
		if(ClientIndex == 0)
		{
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(49, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)		return;
		}
		
		AvatarInfo.mG_ACTION_INFO.mIndex = 49;
		PLAY_MOTION(true, false, true, true, false);
	}
	
	private void A_049()		//	물질
	{
		// Like A_043, only ClientIndex 0 can leave this motion, and it does so through stop input.
		if(ClientIndex != 0)	return;
		
		if(INPUT_FOR_STOP())		return;
	}
	
	/// <summary>
	/// Moves the position along the facing angle for tTime seconds in fixed steps, and lets
	/// S04_UTILITY_OBJECT check each step.
	/// </summary>
	private void A_050(float tTime)		//	물질 도착점 처리
	{
		// Steps are 1/30 s long. With tTime 0.08, the loop takes two full steps of about 0.0333 s
		// and then one remainder step of about 0.0133 s before it breaks.
		float tInterval = 0.033333335f;
		float tIntervalChecker = tTime;
		while(true)
		{
			if(tInterval < tIntervalChecker)
			{
				// mFront is an angle in degrees around Y. Because x uses sin and z uses cos, 0
				// points along +Z and 90 along +X.
				Vector3 tFRONT = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * Mathf.Deg2Rad), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * Mathf.Deg2Rad));
				Vector3 tEndPoint = tEndPoint = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) + (tFRONT.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * 0.033333335f);
				// mIS_MOVABLE and mY_COORD are read right after SET_MOVEMENT_VARIABLES is given
				// this step's start and end points.
				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), tEndPoint);
				// A refused step leaves the position as it is but still uses up its time, so
				// blocked time is not carried into later steps.
				if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tEndPoint.x;
					// The height comes from mY_COORD rather than from tEndPoint.y, which only
					// carries the start height.
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tEndPoint.z;
				}
				tIntervalChecker -= tInterval;
			}
			else
			{
				// The last partial step uses the leftover time, so with no blocked step the total
				// distance is mSpeed times tTime.
				Vector3 tFRONT = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * Mathf.Deg2Rad), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * Mathf.Deg2Rad));
				Vector3 tEndPoint = tEndPoint = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) + (tFRONT.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tIntervalChecker);
				S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), tEndPoint);
				if(S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tEndPoint.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tEndPoint.z;
				}
				break;
			}
		}
		
		// After moving, a change of swimming state takes priority over movement input. Each call
		// returns as soon as it takes over.
		if(ChangeSwimMOVEState() == true)			return;
		if(INPUT_FOR_MOVE() == true)				return;
	}

	private void A_051()		//	도약
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)	return;
		// The rise speed grows with horizontal speed. For example, mSpeed 20 gives 50 + 10 = 60.
		mJumpPresentSpeed = 50.0f + (AvatarInfo.mG_ACTION_INFO.mSpeed * 0.5f);
		AvatarInfo.mG_ACTION_INFO.mIndex = 52;
		PLAY_MOTION(true, false, true, true, false);
	}

	private void A_052(float tTime)		//	도약 상승
	{
		// The upward speed drops by 50 per second and is clamped at 0. Starting from 60, it takes
		// 1.2 s to reach zero.
		mJumpPresentSpeed -= (50.0f * tTime);
		if(mJumpPresentSpeed < 0.0f)	mJumpPresentSpeed = 0.0f;
		
		Vector3 tFRONT = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * Mathf.Deg2Rad), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * Mathf.Deg2Rad));

		Vector3 tStartPoint = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
		// The horizontal move uses mSpeed for tTime, while the height is set separately from the
		// current upward speed.
		Vector3 tEndPoint = tStartPoint + (tFRONT.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTime);
		tEndPoint.y = AvatarInfo.mG_ACTION_INFO.mCoord_1[1] + (mJumpPresentSpeed * tTime);
		if(S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tStartPoint, tEndPoint))
		{
			AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tEndPoint.x;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = tEndPoint.y;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tEndPoint.z;
			// While upward speed remains, the avatar stays in the rise. At zero, the jump switches
			// to the hold motion 53 and is not reported to the server.
			if(mJumpPresentSpeed > 0.0f)	return;
			AvatarInfo.mG_ACTION_INFO.mIndex = 53;
		}
		else
		{
			// A blocked rise stops both vertical and horizontal speed and goes straight to the
			// fall motion 54, skipping the hold.
			mJumpPresentSpeed = 0.0f;
			AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
			AvatarInfo.mG_ACTION_INFO.mIndex = 54;
		}
		PLAY_MOTION(true, false, true, true, false);
	}
	
	private void A_053()		//	도약 유지
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)	return;
		// The hold lasts one clip length, then switches to the fall motion 54 without reporting to
		// the server.
		AvatarInfo.mG_ACTION_INFO.mIndex = 54;
		PLAY_MOTION(true, false, true, true, false);
	}
	
	private void A_054(float tTime)		//	도약 하강
	{
		// The downward speed grows by 50 per second with no cap. It starts from whatever the rise
		// left, which is 0 after a normal rise.
		mJumpPresentSpeed += (50.0f * tTime);
		
		Vector3 tFRONT = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * Mathf.Deg2Rad), 0.0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * Mathf.Deg2Rad));

		Vector3 tStartPoint = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
		Vector3 tEndPoint = tStartPoint + (tFRONT.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * tTime);
		tEndPoint.y = AvatarInfo.mG_ACTION_INFO.mCoord_1[1] - (mJumpPresentSpeed * tTime);
		if(S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tStartPoint, tEndPoint))
		{
			AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tEndPoint.x;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = tEndPoint.y;
			AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tEndPoint.z;
		}
		else
		{
			// On the first blocked step while still moving horizontally, only mSpeed is zeroed and
			// the method returns, so the next call retries as a straight drop.
			if(AvatarInfo.mG_ACTION_INFO.mSpeed != 0.0f)
			{
				AvatarInfo.mG_ACTION_INFO.mSpeed = 0.0f;
				return;
			}

			// With no horizontal speed left, the end point restarts at the current position and is
			// lowered in 0.01 steps until a step is refused. This settles the avatar onto the
			// surface below.
			tEndPoint.x = tStartPoint.x;
			tEndPoint.y = tStartPoint.y;
			tEndPoint.z = tStartPoint.z;
			while(true)
			{
				tEndPoint.y -= 0.01f;
				
				if(S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_JUMP(tStartPoint, tEndPoint))
				{
					AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = tEndPoint.x;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = tEndPoint.y;
					AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = tEndPoint.z;
				}
				else
				{
					break;
				}
			}
			
			// The settled position decides the landing. On water it uses the splash landing 109,
			// with an effect and a sound; anywhere else it uses the normal landing 55.
			if(S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), GetObjectHeight()))
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 109;
				
				inGameManager.CREATE_EFFECT_OBJECT(13, 2, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
				s01GlobalObj.PLAY_UI_EFFECT_SOUND(401);
			}
			else
			{
				AvatarInfo.mG_ACTION_INFO.mIndex = 55;
			}
			PLAY_MOTION(true, false, true, true, false);
			
			// The settled landing point is stored in mAUTO_HUNT_POST_COORD.
			mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
		}
	}

	private void A_055()	//	도약 착지
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		// During the landing clip, ClientIndex 0 may cancel through INPUT_FOR_STOP. Either path
		// returns until the clip ends.
		if(TimeForMotion < tAnimLen)
		{
			if(ClientIndex == 0 && INPUT_FOR_STOP())	return;
			return;
		}
			
		
		if(ClientIndex == 0)
		{
			// After landing, this returns to the weapon stance 3 + (mWeapon - 1), as A_046 does.
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
		}
		
		AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
		PLAY_MOTION(false, false, false, false, false);
	}
	
	private void A_056()	//	공격(도끼)
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)
		{
			// While the swing plays, the facing is re-aimed on each call toward the target given
			// by sort, server index and unique number.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			// mHIT_STATE lets the hit be sent only once per swing. The hit is sent on the first
			// call after 16/30 s, about 0.533 s into the clip.
			if(ClientIndex == 0 && mHIT_STATE == false)
			{
				if(TimeForMotion > 16.0f / 30.0f)
				{
					mHIT_STATE = true;
					S02_NETWORK_OBJECT.Instance.T_HIT(1, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, AvatarInfo.mG_ACTION_INFO.mIndex, AvatarInfo.mG_ACTION_INFO.mSkillIndex);
				}
			}
			return;
		}
		
		if(ClientIndex == 0)
		{
			if(AvatarInfo.mLevel <= 112)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)		return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
			else
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
			// Target and skill fields are cleared only for ClientIndex 0, and only after the
			// server accepted the idle switch.
			AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
		}
		
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		PLAY_MOTION(true, false, false, false, false);
	}
	
	private void A_057()	//	공격(대도)
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if(ClientIndex == 0 && mHIT_STATE == false)
			{
				// This works the same as the axe attack, except the hit is sent after 14/30 s,
				// about 0.467 s into the clip.
				if(TimeForMotion > 14.0f / 30.0f)
				{
					mHIT_STATE = true;
					S02_NETWORK_OBJECT.Instance.T_HIT(1, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, AvatarInfo.mG_ACTION_INFO.mIndex, AvatarInfo.mG_ACTION_INFO.mSkillIndex);
				}
			}
			return;
		}
		
		if(ClientIndex == 0)
		{
			if(AvatarInfo.mLevel <= 112)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)		return;
			}
			else if(AvatarInfo.mLevel <= 145)
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
			else
			{
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
			}
			AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
			AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
		}
		
		if(AvatarInfo.mLevel <= 112)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		}
		else if(AvatarInfo.mLevel <= 145)
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		}
		else
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		
		PLAY_MOTION(true, false, false, false, false);
	}
	
	/// <summary>
	/// After the clip, this moves on to motion 59 with the same flag set used for 43 and 49. It has
	/// no level-based idle choice.
	/// </summary>
	private void A_058()	//	크리티컬
	{
		float tAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(TimeForMotion < tAnimLen)	return;
		
		
		if(ClientIndex == 0)
		{
			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(59, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]) == false)	return;
		}
		
		AvatarInfo.mG_ACTION_INFO.mIndex = 59;
		PLAY_MOTION(true, false, true, true, false);
	}
	#endregion
}
