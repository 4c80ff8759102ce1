/*
 * Runs a PlayerActor's party-skill formation handshake, the fixed-length motions that follow it,
 * and delivery of skill hits. A_059 works in two roles. An actor holding a skill waits until four
 * other party members stand at their formation points and then requests A_060. A member waits
 * until another party member has entered A_060 with a skill. A_060 through A_065 report the action
 * halfway through the animation and switch to the weapon's A_003-based motion at the end.
 * PROCESS_FOR_SKILL_ATTACK_HIT turns the skill's hit frame into a bullet, a single targeted hit,
 * or up to five region hits, and it shares mHIT_STATE with the motion methods.
 */
using UnityEngine;


public partial class PlayerActor : MonoBehaviour
{	
	/// <summary>
	/// An actor in A_059 with a nonzero mSkillIndex waits for members to fill the formation slots.
	/// An actor with mSkillIndex 0 waits for another party member to enter A_060 with a skill.
	/// </summary>
	private void A_059()
	{	
		// Effects are created before the ClientIndex check, so every skill-holding actor in the
		// same party as Players[0] shows them, not only the actor at index 0. The second argument
		// runs 1 to 4, the same range as the slot numbers passed to
		// GET_PARTY_SKILL_MEMBER_LOCATION below.
		if(AvatarInfo.mG_ACTION_INFO.mSkillIndex!=0)
		{
			if(AvatarInfo.mPartyName == inGameManager.Players[0].AvatarInfo.mPartyName)
			{
				inGameManager.CREATE_EFFECT_OBJECT(12,1,ClientIndex,1,ObjectIndex,UniqueNumber,AvatarInfo.mG_ACTION_INFO);				
				inGameManager.CREATE_EFFECT_OBJECT(12,2,ClientIndex,1,ObjectIndex,UniqueNumber,AvatarInfo.mG_ACTION_INFO);
				inGameManager.CREATE_EFFECT_OBJECT(12,3,ClientIndex,1,ObjectIndex,UniqueNumber,AvatarInfo.mG_ACTION_INFO);
				inGameManager.CREATE_EFFECT_OBJECT(12,4,ClientIndex,1,ObjectIndex,UniqueNumber,AvatarInfo.mG_ACTION_INFO);
			}
		}

		// Everything past this point sends requests to the server, so only the actor at
		// ClientIndex 0 goes on.
		if(ClientIndex!=0)
		{
			return;
		}

		//===================================================
		if(INPUT_FOR_STOP())
		{
			return;
		}

		int i;
		int j;		
		G_ACTION_INFO tSendInfo;

		//===================================================		
		if(AvatarInfo.mG_ACTION_INFO.mSkillIndex!=0)
		{
			// Each slot j needs some other valid party member that is itself in A_059 with
			// mSkillIndex 0 and stands within 0.5 of location j+1. For example, a member 0.3 away
			// from slot 2 fills it, but one 0.6 away does not.
			for(j=0;j<4;j++)
			{
				for(i=0;i<300;i++)
				{
					if(i==ClientIndex)
					{
						continue;
					}

					if(inGameManager.Players[i].mValidState==false)
					{
						continue;
					}

					if(inGameManager.Players[i].AvatarInfo.mPartyName!=AvatarInfo.mPartyName)
					{
						continue;
					}

					if(inGameManager.Players[i].AvatarInfo.mG_ACTION_INFO.mIndex==(int)EAniTable.A_059)
					{
						if(inGameManager.Players[i].AvatarInfo.mG_ACTION_INFO.mSkillIndex==0)
						{
							if(Vector3.Distance(inGameManager.Players[i].GetCoord1(),S04_UTILITY_OBJECT.Instance.GET_PARTY_SKILL_MEMBER_LOCATION(j+1,AvatarInfo.mG_ACTION_INFO))<0.5f)
							{								
								break;
							}
						}
					}
				}

				// If i reached 300, no member was found for slot j+1, so the search stops with j
				// below 4 and nothing is sent.
				if(i==300)
				{
					break;
				}
			}

			// j equals 4 only when all four slots were filled. The A_060 request then carries this
			// actor's own skill index.
			if(j==4)
			{
				tSendInfo = new G_ACTION_INFO();

				tSendInfo.mIndex = (int)EAniTable.A_060;
				tSendInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;				
				tSendInfo.mCoord_1 = new float[]
									{									
										AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
										AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
										AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
									};
				// mCoord_2 is also filled from mCoord_1 and mSpeed is 0, so the request starts and
				// ends at the same point. The target fields are zero because the move names no
				// target.
				tSendInfo.mCoord_2 = new float[]
									{									
										AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
										AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
										AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
									};					
				tSendInfo.mSpeed = 0.0f;
				tSendInfo.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
				tSendInfo.mTargetObjectSort = 0;
				tSendInfo.mTargetObjectServerIndex = 0;
				tSendInfo.mTargetObjectUniqueNumber = 0;

				// Both outcomes return without touching the local mG_ACTION_INFO. The actor
				// therefore stays in A_059 here whether the send succeeds or fails.
				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1
				(
					tSendInfo.mIndex,
					tSendInfo.mFront,
					tSendInfo.mCoord_1[0],tSendInfo.mCoord_1[1],tSendInfo.mCoord_1[2],
					tSendInfo.mCoord_2[0],tSendInfo.mCoord_2[1],tSendInfo.mCoord_2[2],
					tSendInfo.mSpeed,
					tSendInfo.mSkillIndex,
					tSendInfo.mTargetObjectSort,
					tSendInfo.mTargetObjectServerIndex,
					tSendInfo.mTargetObjectUniqueNumber
				)==false)
				{
					return;
				}

				return;
			}
		}
		else
		{
			// With mSkillIndex 0, the actor looks for another valid party member in A_060 with a
			// nonzero skill index, such as one that sent its request from the branch above.
			for(i=0;i<300;i++)
			{
				if(i==ClientIndex)
				{
					continue;
				}

				if(inGameManager.Players[i].mValidState==false)
				{
					continue;
				}
				
				if(inGameManager.Players[i].AvatarInfo.mPartyName!=AvatarInfo.mPartyName)
				{
					continue;
				}

				if(inGameManager.Players[i].AvatarInfo.mG_ACTION_INFO.mIndex==(int)EAniTable.A_060)
				{
					if(inGameManager.Players[i].AvatarInfo.mG_ACTION_INFO.mSkillIndex!=0)
					{
						break;
					}				
				}
			}

			// i below 300 means such a member was found. The same stationary A_060 request is
			// sent, this time carrying this actor's skill index of 0.
			if(i<300)
			{						
				tSendInfo = new G_ACTION_INFO();

				tSendInfo.mIndex = (int)EAniTable.A_060;
				tSendInfo.mFront = AvatarInfo.mG_ACTION_INFO.mFront;				
				tSendInfo.mCoord_1 = new float[]
									{									
										AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
										AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
										AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
									};
				tSendInfo.mCoord_2 = new float[]
									{									
										AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
										AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
										AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
									};					
				tSendInfo.mSpeed = 0.0f;
				tSendInfo.mSkillIndex = AvatarInfo.mG_ACTION_INFO.mSkillIndex;
				tSendInfo.mTargetObjectSort = 0;
				tSendInfo.mTargetObjectServerIndex = 0;
				tSendInfo.mTargetObjectUniqueNumber = 0;

				if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1
				(
					tSendInfo.mIndex,
					tSendInfo.mFront,
					tSendInfo.mCoord_1[0],tSendInfo.mCoord_1[1],tSendInfo.mCoord_1[2],
					tSendInfo.mCoord_2[0],tSendInfo.mCoord_2[1],tSendInfo.mCoord_2[2],
					tSendInfo.mSpeed,
					tSendInfo.mSkillIndex,
					tSendInfo.mTargetObjectSort,
					tSendInfo.mTargetObjectServerIndex,
					tSendInfo.mTargetObjectUniqueNumber
				)==false)
				{
					return;
				}

				return;
			}
		}			
		//===================================================		
	}

	/// <summary>
	/// The motion lasts one animation length. The action is reported once the halfway point is
	/// passed, and the weapon's A_003-based motion starts when the animation ends.
	/// </summary>
	private void A_060()
	{
		//===================================================
		float tAniLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		// Only ClientIndex 0 reports. mHIT_STATE lets the halfway report go out once, and a failed
		// send leaves it false so the report is tried again on a later call. For example, with a
		// 2.0 animation the report goes out once TimeForMotion passes 1.0.
		if(ClientIndex==0)
		{	
			if(mHIT_STATE==false)
			{
				if(TimeForMotion>tAniLen*0.5f)
				{
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
					(
						AvatarInfo.mG_ACTION_INFO.mIndex,
						AvatarInfo.mG_ACTION_INFO.mFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
					)==false)
					{
						return;
					}

					mHIT_STATE = true;
				}
			}
		}
		//===================================================

		//===================================================
		if(TimeForMotion<tAniLen)
		{
			return;
		}

		// Once the animation has ended, ClientIndex 0 stays in this motion until the halfway
		// report has succeeded. It then reports the next motion, and a failed send also keeps the
		// actor here.
		if(ClientIndex==0)
		{
			if(mHIT_STATE==false)
			{
				return;
			}

			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
			(
				(int)EAniTable.A_003 + (AvatarInfo.mWeapon-1),
				AvatarInfo.mG_ACTION_INFO.mFront,
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
			)==false)
			{
				return;
			}
		}

		// The next motion is A_003 offset by mWeapon minus 1. For example, mWeapon 1 gives A_003
		// and mWeapon 3 gives the entry two after it. Actors at other ClientIndex values reach
		// this line as soon as the animation ends, without sending anything.
		AvatarInfo.mG_ACTION_INFO.mIndex = (int)EAniTable.A_003 + (AvatarInfo.mWeapon-1);
		PLAY_MOTION
		(
			false,
			false,
			false,
			false,
			false
		);
		//===================================================
	}

	/// <summary>
	/// A_061 uses the same halfway report and end-of-animation switch as A_060, timed against the
	/// animation of its own mIndex.
	/// </summary>
	private void A_061()
	{
		//===================================================
		float tAniLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(ClientIndex==0)
		{	
			if(mHIT_STATE==false)
			{
				if(TimeForMotion>tAniLen*0.5f)
				{
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
					(
						AvatarInfo.mG_ACTION_INFO.mIndex,
						AvatarInfo.mG_ACTION_INFO.mFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
					)==false)
					{
						return;
					}

					mHIT_STATE = true;
				}
			}
		}
		//===================================================

		//===================================================
		if(TimeForMotion<tAniLen)
		{
			return;
		}

		if(ClientIndex==0)
		{
			if(mHIT_STATE==false)
			{
				return;
			}

			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
			(
				(int)EAniTable.A_003 + (AvatarInfo.mWeapon-1),
				AvatarInfo.mG_ACTION_INFO.mFront,
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
			)==false)
			{
				return;
			}
		}

		AvatarInfo.mG_ACTION_INFO.mIndex = (int)EAniTable.A_003 + (AvatarInfo.mWeapon-1);
		PLAY_MOTION
		(
			false,
			false,
			false,
			false,
			false
		);
		//===================================================		
	}		

	/// <summary>
	/// A_062 follows the same two-step timing as A_060. The switch at the end again depends on
	/// mWeapon.
	/// </summary>
	private void A_062()
	{
		//===================================================
		float tAniLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(ClientIndex==0)
		{	
			if(mHIT_STATE==false)
			{
				if(TimeForMotion>tAniLen*0.5f)
				{
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
					(
						AvatarInfo.mG_ACTION_INFO.mIndex,
						AvatarInfo.mG_ACTION_INFO.mFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
					)==false)
					{
						return;
					}

					mHIT_STATE = true;
				}
			}
		}
		//===================================================

		//===================================================
		if(TimeForMotion<tAniLen)
		{
			return;
		}

		if(ClientIndex==0)
		{
			if(mHIT_STATE==false)
			{
				return;
			}

			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
			(
				(int)EAniTable.A_003 + (AvatarInfo.mWeapon-1),
				AvatarInfo.mG_ACTION_INFO.mFront,
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
			)==false)
			{
				return;
			}
		}

		AvatarInfo.mG_ACTION_INFO.mIndex = (int)EAniTable.A_003 + (AvatarInfo.mWeapon-1);
		PLAY_MOTION
		(
			false,
			false,
			false,
			false,
			false
		);
		//===================================================		
	}

	/// <summary>
	/// A_063 repeats the A_060 sequence. For ClientIndex 0, the end switch needs a successful
	/// halfway report first.
	/// </summary>
	private void A_063()
	{
		//===================================================
		float tAniLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(ClientIndex==0)
		{	
			if(mHIT_STATE==false)
			{
				if(TimeForMotion>tAniLen*0.5f)
				{
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
					(
						AvatarInfo.mG_ACTION_INFO.mIndex,
						AvatarInfo.mG_ACTION_INFO.mFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
					)==false)
					{
						return;
					}

					mHIT_STATE = true;
				}
			}
		}
		//===================================================

		//===================================================
		if(TimeForMotion<tAniLen)
		{
			return;
		}

		if(ClientIndex==0)
		{
			if(mHIT_STATE==false)
			{
				return;
			}

			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
			(
				(int)EAniTable.A_003 + (AvatarInfo.mWeapon-1),
				AvatarInfo.mG_ACTION_INFO.mFront,
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
			)==false)
			{
				return;
			}
		}

		AvatarInfo.mG_ACTION_INFO.mIndex = (int)EAniTable.A_003 + (AvatarInfo.mWeapon-1);
		PLAY_MOTION
		(
			false,
			false,
			false,
			false,
			false
		);
		//===================================================		
	}

	/// <summary>
	/// A_064 repeats the A_060 sequence. Failed sends leave the actor in this motion until a later
	/// call succeeds.
	/// </summary>
	private void A_064()
	{
		//===================================================
		float tAniLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(ClientIndex==0)
		{	
			if(mHIT_STATE==false)
			{
				if(TimeForMotion>tAniLen*0.5f)
				{
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
					(
						AvatarInfo.mG_ACTION_INFO.mIndex,
						AvatarInfo.mG_ACTION_INFO.mFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
					)==false)
					{
						return;
					}

					mHIT_STATE = true;
				}
			}
		}
		//===================================================

		//===================================================
		if(TimeForMotion<tAniLen)
		{
			return;
		}

		if(ClientIndex==0)
		{
			if(mHIT_STATE==false)
			{
				return;
			}

			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
			(
				(int)EAniTable.A_003 + (AvatarInfo.mWeapon-1),
				AvatarInfo.mG_ACTION_INFO.mFront,
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
			)==false)
			{
				return;
			}
		}

		AvatarInfo.mG_ACTION_INFO.mIndex = (int)EAniTable.A_003 + (AvatarInfo.mWeapon-1);
		PLAY_MOTION
		(
			false,
			false,
			false,
			false,
			false
		);
		//===================================================		
	}		

	/// <summary>
	/// A_065 repeats the A_060 sequence. Other actors switch at the end without reporting.
	/// </summary>
	private void A_065()
	{
		//===================================================
		float tAniLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if(ClientIndex==0)
		{	
			if(mHIT_STATE==false)
			{
				if(TimeForMotion>tAniLen*0.5f)
				{
					if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
					(
						AvatarInfo.mG_ACTION_INFO.mIndex,
						AvatarInfo.mG_ACTION_INFO.mFront,
						AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
						AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
					)==false)
					{
						return;
					}

					mHIT_STATE = true;
				}
			}
		}
		//===================================================

		//===================================================
		if(TimeForMotion<tAniLen)
		{
			return;
		}

		if(ClientIndex==0)
		{
			if(mHIT_STATE==false)
			{
				return;
			}

			if(S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2
			(
				(int)EAniTable.A_003 + (AvatarInfo.mWeapon-1),
				AvatarInfo.mG_ACTION_INFO.mFront,
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2]
			)==false)
			{
				return;
			}
		}

		AvatarInfo.mG_ACTION_INFO.mIndex = (int)EAniTable.A_003 + (AvatarInfo.mWeapon-1);
		PLAY_MOTION
		(
			false,
			false,
			false,
			false,
			false
		);
		//===================================================		
	}

	/// <summary>
	/// The caller passes the skill index along with two flags that choose the delivery: a bullet, a
	/// single hit on the stored target, or a region hit on up to five targets.
	/// </summary>
	private void PROCESS_FOR_SKILL_ATTACK_HIT(int tSkillIndex,bool tCheckBulletExist,bool tCheckRegionAttack)
	{
		// While mHIT_STATE is true nothing is sent. It is cleared only once
		// CHECK_SKILL_ATTACK_HIT_FRAME reports false, so a hit frame lasting several calls fires
		// only on the first one.
		if(mHIT_STATE==true)
		{
			if(CHECK_SKILL_ATTACK_HIT_FRAME(tSkillIndex)==false)
			{
				mHIT_STATE = false;
			}
			return;
		}

		if(CHECK_SKILL_ATTACK_HIT_FRAME(tSkillIndex)==false)
		{
			return;
		}

		mHIT_STATE = true;

		//===================================================
		if(tCheckBulletExist)
		{
			// A bullet skill spawns a bullet object from the current action info, and no hit is
			// sent from here.
			inGameManager.CREATE_BULLET_OBJECT(ClientIndex,1,ObjectIndex,UniqueNumber,AvatarInfo.mG_ACTION_INFO);
			return;
		}

		//===================================================
		if(tCheckRegionAttack==false)
		{
			// A non-region skill sends one hit on the target stored in the action info, with no
			// range check in this method.
			S02_NETWORK_OBJECT.Instance.T_HIT
			(
				1,
				AvatarInfo.mG_ACTION_INFO.mCoord_1[0],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[1],
				AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort,
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex,
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber,
				AvatarInfo.mG_ACTION_INFO.mIndex,
				tSkillIndex
			);
			return;
		}

		//===================================================
		int i;
		// tHitCount caps region hits at five across the selected target and the three lists
		// searched below.
		int tHitCount = 0;
		float tDistance;

		// The selected target is tried first, and only if CHECK_ATTACK_TARGET_POSSIBLE allows it.
		// Sort 1 is searched in Players, 2 in Npcs and 3 in Enemys, and the same sort number is
		// sent with each hit.
		if(inGameManager.CHECK_ATTACK_TARGET_POSSIBLE(inGameManager.TargetForActorObjectSort,inGameManager.TargetForActorObjectIndex,inGameManager.TargetForActorObjectUniqNumber,1))
		{
			if(inGameManager.TargetForActorObjectSort==1)
			{
				for(i=0;i<300;i++)
				{
					if(i==ClientIndex)
					{
						continue;
					}

					if(inGameManager.Players[i].mValidState==false)
					{
						continue;
					}

					// Players and Enemys with mLifeInfo[1] at or below 0 are skipped, while Npcs
					// get no life check anywhere in this method.
					if(inGameManager.Players[i].AvatarInfo.mLifeInfo[1]<=0)
					{
						continue;
					}

					if(inGameManager.Players[i].ObjectIndex!=inGameManager.TargetForActorObjectIndex)
					{
						continue;
					}

					if(inGameManager.Players[i].UniqueNumber!=inGameManager.TargetForActorObjectUniqNumber)
					{
						continue;
					}

					tDistance = Vector3.Distance(GetCoord1(),inGameManager.Players[i].GetCoord1());
					// A target is in range when the distance is at most the attack radius plus the
					// target's object radius. For example, a radius of 3.0 and an object radius of
					// 0.5 hit up to 3.5, and a target at 3.6 is skipped.
					if(s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0],AvatarInfo.mWeapon,tSkillIndex)+inGameManager.Players[i].GetObjectRadius()<tDistance)
					{
						continue;
					}

					S02_NETWORK_OBJECT.Instance.T_HIT(1,AvatarInfo.mG_ACTION_INFO.mCoord_1[0],AvatarInfo.mG_ACTION_INFO.mCoord_1[1],AvatarInfo.mG_ACTION_INFO.mCoord_1[2],1,inGameManager.Players[i].ObjectIndex,inGameManager.Players[i].UniqueNumber,AvatarInfo.mG_ACTION_INFO.mIndex,tSkillIndex);
					tHitCount++;
					// The loop stops at the first matching entry, so the selected target is
					// counted at most once.
					break;
				}
			}
			else if(inGameManager.TargetForActorObjectSort==2)
			{
				for(i=0;i<100;i++)
				{
					if(inGameManager.Npcs[i].mValidState==false)
					{
						continue;
					}

					if(inGameManager.Npcs[i].ObjectIndex!=inGameManager.TargetForActorObjectIndex)
					{
						continue;
					}

					if(inGameManager.Npcs[i].UniqueNumber!=inGameManager.TargetForActorObjectUniqNumber)
					{
						continue;
					}

					tDistance = Vector3.Distance(GetCoord1(),inGameManager.Npcs[i].GetCoord1());
					if(s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0],AvatarInfo.mWeapon,tSkillIndex)+inGameManager.Npcs[i].GetObjectRadius()<tDistance)
					{
						continue;
					}

					S02_NETWORK_OBJECT.Instance.T_HIT(1,AvatarInfo.mG_ACTION_INFO.mCoord_1[0],AvatarInfo.mG_ACTION_INFO.mCoord_1[1],AvatarInfo.mG_ACTION_INFO.mCoord_1[2],2,inGameManager.Npcs[i].ObjectIndex,inGameManager.Npcs[i].UniqueNumber,AvatarInfo.mG_ACTION_INFO.mIndex,tSkillIndex);
					tHitCount++;
					break;
				}
			}
			else if(inGameManager.TargetForActorObjectSort==3)
			{
				for(i=0;i<300;i++)
				{
					if(inGameManager.Enemys[i].mValidState==false)
					{
						continue;
					}

					if(inGameManager.Enemys[i].MonsterInfo.mLifeInfo[1]<=0)
					{
						continue;
					}

					if(inGameManager.Enemys[i].ObjectIndex!=inGameManager.TargetForActorObjectIndex)
					{
						continue;
					}

					if(inGameManager.Enemys[i].UniqueNumber!=inGameManager.TargetForActorObjectUniqNumber)
					{
						continue;
					}

					tDistance = Vector3.Distance(GetCoord1(),inGameManager.Enemys[i].GetCoord1());
					if(s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0],AvatarInfo.mWeapon,tSkillIndex)+inGameManager.Enemys[i].GetObjectRadius()<tDistance)
					{
						continue;
					}

					S02_NETWORK_OBJECT.Instance.T_HIT(1,AvatarInfo.mG_ACTION_INFO.mCoord_1[0],AvatarInfo.mG_ACTION_INFO.mCoord_1[1],AvatarInfo.mG_ACTION_INFO.mCoord_1[2],3,inGameManager.Enemys[i].ObjectIndex,inGameManager.Enemys[i].UniqueNumber,AvatarInfo.mG_ACTION_INFO.mIndex,tSkillIndex);
					tHitCount++;
					break;
				}
			}
		}

		//===================================================
		if(tHitCount<5)
		{
			// Remaining hits are filled in a fixed order: players, then enemies, then NPCs. For
			// example, the selected target plus three players make 4, the first enemy in range
			// makes 5, and the NPC list is never searched.
			for(i=0;i<300;i++)
			{
				if(i==ClientIndex)
				{
					continue;
				}

				if(inGameManager.Players[i].mValidState==false)
				{
					continue;
				}

				if(inGameManager.Players[i].AvatarInfo.mLifeInfo[1]<=0)
				{
					continue;
				}

				// The selected target is skipped here whether or not it was hit above, so it can
				// never receive two hits from one call.
				if((inGameManager.TargetForActorObjectSort==1)&&(inGameManager.Players[i].ObjectIndex==inGameManager.TargetForActorObjectIndex)&&(inGameManager.Players[i].UniqueNumber==inGameManager.TargetForActorObjectUniqNumber))
				{
					continue;
				}

				// Each extra candidate must pass CHECK_ATTACK_TARGET_POSSIBLE with its own sort,
				// index and unique number, unlike the selected target's loop, which checked only
				// once up front.
				if(inGameManager.CHECK_ATTACK_TARGET_POSSIBLE(1,inGameManager.Players[i].ObjectIndex,inGameManager.Players[i].UniqueNumber,1)==false)
				{
					continue;
				}

				tDistance = Vector3.Distance(GetCoord1(),inGameManager.Players[i].GetCoord1());
				if(s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0],AvatarInfo.mWeapon,tSkillIndex)+inGameManager.Players[i].GetObjectRadius()<tDistance)
				{
					continue;
				}

				S02_NETWORK_OBJECT.Instance.T_HIT(1,AvatarInfo.mG_ACTION_INFO.mCoord_1[0],AvatarInfo.mG_ACTION_INFO.mCoord_1[1],AvatarInfo.mG_ACTION_INFO.mCoord_1[2],1,inGameManager.Players[i].ObjectIndex,inGameManager.Players[i].UniqueNumber,AvatarInfo.mG_ACTION_INFO.mIndex,tSkillIndex);
				tHitCount++;
				// Breaking at exactly 5 keeps the total at five or fewer, and each later list is
				// skipped by its own tHitCount guard.
				if(tHitCount==5)
				{
					break;
				}
			}
		}

		//===================================================
		if(tHitCount<5)
		{
			for(i=0;i<300;i++)
			{
				if(inGameManager.Enemys[i].mValidState==false)
				{
					continue;
				}

				if(inGameManager.Enemys[i].MonsterInfo.mLifeInfo[1]<=0)
				{
					continue;
				}

				// An enemy that is the selected target was already handled above and is excluded
				// here by sort, index and unique number.
				if((inGameManager.TargetForActorObjectSort==3)&&(inGameManager.Enemys[i].ObjectIndex==inGameManager.TargetForActorObjectIndex)&&(inGameManager.Enemys[i].UniqueNumber==inGameManager.TargetForActorObjectUniqNumber))
				{
					continue;
				}

				if(inGameManager.CHECK_ATTACK_TARGET_POSSIBLE(3,inGameManager.Enemys[i].ObjectIndex,inGameManager.Enemys[i].UniqueNumber,1)==false)
				{
					continue;
				}

				tDistance = Vector3.Distance(GetCoord1(),inGameManager.Enemys[i].GetCoord1());
				if(s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0],AvatarInfo.mWeapon,tSkillIndex)+inGameManager.Enemys[i].GetObjectRadius()<tDistance)
				{
					continue;
				}

				S02_NETWORK_OBJECT.Instance.T_HIT(1,AvatarInfo.mG_ACTION_INFO.mCoord_1[0],AvatarInfo.mG_ACTION_INFO.mCoord_1[1],AvatarInfo.mG_ACTION_INFO.mCoord_1[2],3,inGameManager.Enemys[i].ObjectIndex,inGameManager.Enemys[i].UniqueNumber,AvatarInfo.mG_ACTION_INFO.mIndex,tSkillIndex);
				tHitCount++;
				if(tHitCount==5)
				{
					break;
				}
			}
		}

		//===================================================
		if(tHitCount<5)
		{
			// The NPC list has 100 entries and is searched last. Alive state is not checked, only
			// validity, reachability and range.
			for(i=0;i<100;i++)
			{
				if(inGameManager.Npcs[i].mValidState==false)
				{
					continue;
				}

				// An NPC that is the selected target is excluded here, matching the player and
				// enemy lists.
				if((inGameManager.TargetForActorObjectSort==2)&&(inGameManager.Npcs[i].ObjectIndex==inGameManager.TargetForActorObjectIndex)&&(inGameManager.Npcs[i].UniqueNumber==inGameManager.TargetForActorObjectUniqNumber))
				{
					continue;
				}

				if(inGameManager.CHECK_ATTACK_TARGET_POSSIBLE(2,inGameManager.Npcs[i].ObjectIndex,inGameManager.Npcs[i].UniqueNumber,1)==false)
				{
					continue;
				}

				tDistance = Vector3.Distance(GetCoord1(),inGameManager.Npcs[i].GetCoord1());
				if(s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0],AvatarInfo.mWeapon,tSkillIndex)+inGameManager.Npcs[i].GetObjectRadius()<tDistance)
				{
					continue;
				}

				S02_NETWORK_OBJECT.Instance.T_HIT(1,AvatarInfo.mG_ACTION_INFO.mCoord_1[0],AvatarInfo.mG_ACTION_INFO.mCoord_1[1],AvatarInfo.mG_ACTION_INFO.mCoord_1[2],2,inGameManager.Npcs[i].ObjectIndex,inGameManager.Npcs[i].UniqueNumber,AvatarInfo.mG_ACTION_INFO.mIndex,tSkillIndex);
				tHitCount++;
				if(tHitCount==5)
				{
					break;
				}
			}
		}
		//===================================================
	}
}
