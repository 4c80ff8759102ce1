using UnityEngine;
using System;
using GlobalEnumList;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
//// PACKET_RECV EVENT FUNCTION /////////////////////////////////////////////////////////////////////////
	private void R_OBJECT_MANA_INFO()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];

		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectFlag = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectIndex = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectUniqueNumber = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tMPValue = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tMaxMPValue = BitConverter.ToInt32(tTempData, 0);
		
		if(tObjectFlag == 1)
		{
			for(int tCount = 0; tCount < PlayerActors.Length; tCount ++)
			{
				if(PlayerActors[tCount].mValidState == true)
				{
					if(tObjectIndex == PlayerActors[tCount].ObjectIndex && tObjectUniqueNumber == PlayerActors[tCount].UniqueNumber)
					{
						if(null != UI_InGame)
						{
							PlayerActors[tCount].AvatarInfo.mManaInfo[0] = tMPValue;
							PlayerActors[tCount].AvatarInfo.mManaInfo[1] = tMaxMPValue;
							
							if(PlayerActors[tCount].ObjectIndex == S01_GLOBAL_OBJECT.Instance.mMY_OBJECT_INDEX && PlayerActors[tCount].UniqueNumber == S01_GLOBAL_OBJECT.Instance.mMY_UNIQUE_NUMEBR)
							{
								UI_InGame.UICharacterInfo.SetMP(PlayerActors[tCount].AvatarInfo.mManaInfo[1], PlayerActors[tCount].AvatarInfo.mManaInfo[0], tMaxMPValue);
							}
						}
						
						break;
					}
				}
			}
		}
	}
	
	private void R_OBJECT_SKILL_BUFF_INFO()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];
		
		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectFlag = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectIndex = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectUniqueNumber = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tSkillBuffIndex = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tSkillBuffState = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tBuffRemainTime = BitConverter.ToInt32(tTempData, 0);
		
		if(tObjectFlag == 1)
		{
			for(int tCount = 0; tCount < PlayerActors.Length; tCount ++)
			{
				if(PlayerActors[tCount].mValidState == false)
					continue;
				
				if(tObjectIndex != PlayerActors[tCount].ObjectIndex)
					continue;
				
				if(tObjectUniqueNumber != PlayerActors[tCount].UniqueNumber)
					continue;
				
				PlayerActors[tCount].AvatarInfo.mSkillBuffInfo[tSkillBuffIndex, 0] = tSkillBuffState;
				PlayerActors[tCount].AvatarInfo.mSkillBuffInfo[tSkillBuffIndex, 1] = tBuffRemainTime;
				
				if(PlayerActors[0].ObjectIndex == (int)tObjectIndex && PlayerActors[0].UniqueNumber == (int)tObjectUniqueNumber)
				{
					if(null != UI_InGame)
					{
						UI_InGame.UICharacterInfo.UpdateCharacterBuffInfo();
					}
				}
				
				break;
			}
		}
	}
	
	private void R_HIT_INFO()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];
		
		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tHitterObejectFlag = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tHitterObjectIndex = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tHitterObjectUniqueNumber = BitConverter.ToInt32(tTempData, 0);		
	
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tHitActionIndex = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tDefenderObjectFlag = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tDefenderObjectIndex = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tDefenderObjectUniqueNumber = BitConverter.ToInt32(tTempData, 0);

		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tHitMotionIndex = BitConverter.ToInt32(tTempData, 0);

		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tHealthValue = BitConverter.ToInt32(tTempData, 0);	

		int tMainCount;
		int tSubCount;
		
		if(tHitterObejectFlag == 1)
		{
			if(tDefenderObjectFlag == 1)
			{
				for(tMainCount = 0; tMainCount < 300; tMainCount ++)
				{
					if(PlayerActors[tMainCount].mValidState == false)
					{
						continue;
					}

					if(PlayerActors[tMainCount].ObjectIndex == tDefenderObjectIndex && PlayerActors[tMainCount].UniqueNumber == tDefenderObjectUniqueNumber)
					{
						break;
					}
				}

				if(tMainCount < 300)
				{
					for(tSubCount = 0; tSubCount < 300; tSubCount ++)
					{
						if(PlayerActors[tSubCount].mValidState == false)
						{
							continue;
						}

						if(PlayerActors[tSubCount].ObjectIndex == tHitterObjectIndex && PlayerActors[tSubCount].UniqueNumber == tHitterObjectUniqueNumber)
						{							
							break;
						}
					}

					if(tSubCount < 300)
					{
						if(tHitActionIndex == 2)
						{
							S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_HIT_SOUND(PlayerActors[tSubCount].GetCoord1(), PlayerActors[tMainCount].AvatarInfo.mTribe[0], PlayerActors[tMainCount].AvatarInfo.mGender, PlayerActors[tMainCount].AvatarInfo.mWeapon, 12);
						}
					
						S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_HIT_SOUND(PlayerActors[tSubCount].GetCoord1(), PlayerActors[tMainCount].AvatarInfo.mTribe[0], PlayerActors[tMainCount].AvatarInfo.mGender, PlayerActors[tMainCount].AvatarInfo.mWeapon, getEffectSoundLastValue(tHitMotionIndex));
					}

					if(tHealthValue > 0)
					{	
						if(0 == tSubCount)
						{
							S01_GLOBAL_OBJECT.Instance.Killer = new KillerInfo();
							S01_GLOBAL_OBJECT.Instance.Killer.HitSort = tDefenderObjectFlag;
							S01_GLOBAL_OBJECT.Instance.Killer.GuildName = PlayerActors[tMainCount].AvatarInfo.mGuildName;
							S01_GLOBAL_OBJECT.Instance.Killer.AvatarName = PlayerActors[tMainCount].AvatarInfo.mAvatarName;
							S01_GLOBAL_OBJECT.Instance.Killer.Tribe = PlayerActors[tMainCount].AvatarInfo.mTribe[0];
						}
					}
					
					if(PlayerActors[0].ObjectIndex == tDefenderObjectIndex && PlayerActors[0].UniqueNumber == tDefenderObjectUniqueNumber)
					{
						UtilitySetting.AVATAR_IS_BATTLE_STATE = true;
						UtilitySetting.BATTLE_STATE_CHANNEL_MOVE_DELAY_DELTA_T = 0f;

						if(tSubCount < 300)
						{
							UI_InGame.UIActorInfo.SetActive_TargetActorInfo(1, PlayerActors[tSubCount].gameObject, tHealthValue);
							
							if(tHitActionIndex == 3 || tHitActionIndex == 4)
							{
								InGameManager.SetBattleEffectHudObject(tHitActionIndex, PlayerActors[tSubCount].gameObject);
							}
							
							InGameManager.SetBattleHudsObject(tHealthValue, PlayerActors[tSubCount].gameObject, 1, tHitActionIndex);
						}
					}
				}
			}
			else if(tDefenderObjectFlag == 3)
			{
				for(tMainCount = 0; tMainCount < 300; tMainCount ++)
				{
					if(EnemyActors[tMainCount].mValidState == false)
					{
						continue;
					}

					if(EnemyActors[tMainCount].ObjectIndex == tDefenderObjectIndex && EnemyActors[tMainCount].UniqueNumber == tDefenderObjectUniqueNumber)
					{
						break;
					}
				}

				if(tMainCount < 300)
				{
					for(tSubCount = 0; tSubCount < 300; tSubCount ++)
					{
						if(PlayerActors[tSubCount].mValidState == false)
						{
							continue;
						}

						if(PlayerActors[tSubCount].ObjectIndex == tHitterObjectIndex && PlayerActors[tSubCount].UniqueNumber == tHitterObjectUniqueNumber)
						{
							break;
						}
					}

					if(tSubCount < 300)
					{
						if(tHealthValue > 0)
						{
							if(0 == tSubCount)
							{
								S01_GLOBAL_OBJECT.Instance.Killer = null;
							}
						}
					}
				}
			}
			else
			{

			}
			
			if(tHitActionIndex != 0)
			{
				for(tMainCount = 0; tMainCount < 300; tMainCount ++)
				{
					if(PlayerActors[tMainCount].mValidState == false)
					{
						continue;
					}

					if(tHitterObjectIndex == PlayerActors[tMainCount].ObjectIndex && tHitterObjectUniqueNumber == PlayerActors[tMainCount].UniqueNumber)
					{
						break;
					}
				}

				for(tSubCount = 0; tSubCount < 300; tSubCount ++)
				{
					if(PlayerActors[tSubCount].mValidState == false)
					{
						continue;
					}

					if(tDefenderObjectIndex == PlayerActors[tSubCount].ObjectIndex && tDefenderObjectUniqueNumber == PlayerActors[tSubCount].UniqueNumber)
					{
						break;
					}
				}
				
				if(tMainCount < 300)
				{
					PlayerActors[tMainCount].HitEffect(tHealthValue);

					if(PlayerActors[0].ObjectIndex == PlayerActors[tMainCount].ObjectIndex && PlayerActors[0].UniqueNumber == PlayerActors[tMainCount].UniqueNumber)
					{
						if(PlayerActors[tMainCount].AvatarInfo.mCommunityObjectInfo[0] == 6)
						{
							if(null != UI_InGame)
							{
								T_COMMUNITY(7, PlayerActors[UI_InGame.TradePlayerIndex].ObjectIndex, PlayerActors[UI_InGame.TradePlayerIndex].UniqueNumber);
							}
						}
						
						if(tHitActionIndex == 3)
						{
							PlayerActors[tMainCount].AvatarInfo.mSkillBuffInfo[11, 0] = 1;
							PlayerActors[tMainCount].AvatarInfo.mSkillBuffInfo[11, 1] = 1;
							
							if(null != UI_InGame)
							{
								UI_InGame.UICharacterInfo.UpdateCharacterBuffInfo();
							}
						}
						else if(tHitActionIndex == 4)
						{
							PlayerActors[tMainCount].AvatarInfo.mSkillBuffInfo[12, 0] = 2;
							PlayerActors[tMainCount].AvatarInfo.mSkillBuffInfo[12, 1] = 2;
							
							if(null != UI_InGame)
							{
								UI_InGame.UICharacterInfo.UpdateCharacterBuffInfo();
							}
						}
						
						UtilitySetting.AVATAR_IS_BATTLE_STATE = true;
						UtilitySetting.BATTLE_STATE_CHANNEL_MOVE_DELAY_DELTA_T = 0f;
						
						if(tHitActionIndex == 1 || tHitActionIndex == 2)
						{
							InGameManager.SetBattleHudsObject(tHealthValue, PlayerActors[tMainCount].gameObject, 0, tHitActionIndex);
						}
					}
				}
			}
		}
		else if(tHitterObejectFlag == 2)
		{
			if(tDefenderObjectFlag == 1)
			{
				for(tMainCount = 0; tMainCount < 300; tMainCount ++)
				{
					if(PlayerActors[tMainCount].mValidState == false)
					{
						continue;
					}

					if(PlayerActors[tMainCount].ObjectIndex == tDefenderObjectIndex && PlayerActors[tMainCount].UniqueNumber == tDefenderObjectUniqueNumber)
					{
						break;
					}
				}

				if(tMainCount < 300)
				{
					for(tSubCount = 0; tSubCount < 100; tSubCount ++)
					{
						if(InGameManager.Npcs[tSubCount].mValidState == false)
						{
							continue;
						}

						if(InGameManager.Npcs[tSubCount].ObjectIndex == tHitterObjectIndex && InGameManager.Npcs[tSubCount].UniqueNumber == tHitterObjectUniqueNumber)
						{
							break;
						}
					}

					if(tSubCount < 100)
					{
						S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_HIT_SOUND(InGameManager.Npcs[tSubCount].GetCoord1(), PlayerActors[tMainCount].AvatarInfo.mTribe[0], PlayerActors[tMainCount].AvatarInfo.mGender, PlayerActors[tMainCount].AvatarInfo.mWeapon, getEffectSoundLastValue(tHitMotionIndex));
					}
				}
			}
			else
			{

			}
			
			if(tHitActionIndex == 1)
			{
				for(tMainCount = 0; tMainCount < 100; tMainCount ++)
				{
					if(InGameManager.Npcs[tMainCount].mValidState == false)
					{
						continue;
					}

					if(tHitterObjectIndex == InGameManager.Npcs[tMainCount].ObjectIndex && tHitterObjectUniqueNumber == InGameManager.Npcs[tMainCount].UniqueNumber)
					{
						break;
					}
				}

				if(tMainCount < 100)
				{
					InGameManager.Npcs[tMainCount].HitEffect();
				}
			}
		}
		else if(tHitterObejectFlag == 3)
		{
			if(tDefenderObjectFlag == 1)
			{
				for(tMainCount = 0; tMainCount < 300; tMainCount ++)
				{
					if(PlayerActors[tMainCount].mValidState == false)
					{
						continue;
					}

					if(PlayerActors[tMainCount].ObjectIndex == tDefenderObjectIndex && PlayerActors[tMainCount].UniqueNumber == tDefenderObjectUniqueNumber)
					{
						break;
					}
				}

				if(tMainCount < 300)
				{
					for(tSubCount = 0; tSubCount < 300; tSubCount ++)
					{
						if(EnemyActors[tSubCount].mValidState == false)
						{
							continue;
						}

						if(EnemyActors[tSubCount].ObjectIndex == tHitterObjectIndex && EnemyActors[tSubCount].UniqueNumber == tHitterObjectUniqueNumber)
						{
							break;
						}
					}

					if(tSubCount < 300)
					{
						if(tHitActionIndex == 2)
						{
							S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_HIT_SOUND(EnemyActors[tSubCount].GetCoord1(), PlayerActors[tMainCount].AvatarInfo.mTribe[0], PlayerActors[tMainCount].AvatarInfo.mGender, PlayerActors[tMainCount].AvatarInfo.mWeapon, 12);
						}
					
						S01_GLOBAL_OBJECT.Instance.PLAY_3D_CHARACTER_HIT_SOUND(EnemyActors[tSubCount].GetCoord1(), PlayerActors[tMainCount].AvatarInfo.mTribe[0], PlayerActors[tMainCount].AvatarInfo.mGender, PlayerActors[tMainCount].AvatarInfo.mWeapon, getEffectSoundLastValue(tHitMotionIndex));
					}
				}
			}
			else
			{
				
			}
			
			if(tHitActionIndex == 0 || tHitActionIndex == 1 || tHitActionIndex == 2)
			{
				for(tMainCount = 0; tMainCount < 300; tMainCount ++)
				{
					if(EnemyActors[tMainCount].mValidState == false)
					{
						continue;
					}

					if(tHitterObjectIndex == EnemyActors[tMainCount].ObjectIndex && tHitterObjectUniqueNumber == EnemyActors[tMainCount].UniqueNumber)
					{
						break;
					}
				}

				if(tMainCount < 300)
				{
					EnemyActors[tMainCount].HitEffect(tHealthValue);
					
					if(PlayerActors[0].ObjectIndex == tDefenderObjectIndex && PlayerActors[0].UniqueNumber == tDefenderObjectUniqueNumber)
					{
						if(S03_DATA_OBJECT.Instance.CHECK_BOSS_MONSTER(EnemyActors[tMainCount].MonsterInfo.mIndex) == true)
						{
							UI_InGame.UIRaidBossStatus.SetActiveBossHpBar(true, EnemyActors[tMainCount].gameObject, tHealthValue);
							UI_InGame.UIActorInfo.SetActive_TargetActorInfo(-1, EnemyActors[tMainCount].gameObject, tHealthValue);
						}
						else
						{
							UI_InGame.UIRaidBossStatus.SetActiveBossHpBar(false, EnemyActors[tMainCount].gameObject, tHealthValue);
							UI_InGame.UIActorInfo.SetActive_TargetActorInfo(0, EnemyActors[tMainCount].gameObject, tHealthValue);
						}

						InGameManager.SetBattleHudsObject(tHealthValue, EnemyActors[tMainCount].gameObject, 1, tHitActionIndex);
					}
				}
			}
		}
		else if(tHitterObejectFlag == 4)
		{
			if(tHitActionIndex == 0 /*no_have_right*/)
			{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("권한이 없습니다.");
            return;
			}
			else if(tHitActionIndex == 1 /*More_than_weight*/)
			{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("행낭이 가득 찼습니다.");
            return;
			}
			else if(tHitActionIndex == 2)
			{
			return;
			}

		}
		else
		{

		}
	}
    private int getEffectSoundLastValue(int tHitActionIndex)
	{
		int result = 0;
		switch(tHitActionIndex)
		{
		    case 16:
		    case 17:
		    case 18:
		    case 20:
		    case 21:
		    case 22:
		    case 24:
		    case 25:
		    case 26:
			{
				result = 1;
				break;
			}
			
			case 66:
			case 76:
			case 86:
			{
				result = 2;
				break;
			}
			
			case 67:
			case 77:
			case 87:
			{
				result = 3;
				break;
			}
			
			case 68:
			case 78:
			case 88:
			{
				result = 4;
				break;
			}
			
			case 69:
			case 79:
			case 89:
			{
				result = 5;
				break;
			}
			
			case 70:
			case 80:
			case 90:
			{
				result = 6;
				break;
			}
			
			case 71:
			case 81:
			case 91:
			{
				result = 7;
				break;
			}
			
			case 72:
			case 82:
			case 92:
			{
				result = 8;
				break;
			}
			
			case 73:
			case 83:
			case 93:
			{
				result = 9;
				break;
			}
			
			case 74:
			case 84:
			case 94:
			{
				result = 10;
				break;
			}
			
			case 75:
			case 85:
			case 95:
			{
				result = 11;
				break;
			}
		}
		
		return result;
    }

	private void R_EXPERIENCE_INFO()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];
		
		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tCurrentExperience = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tCurrentMountExperience = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tExpPenaltyValue = BitConverter.ToInt32(tTempData, 0);

        int addedExperience = tCurrentExperience - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperience;
        if(addedExperience > 0)
		{
			InGameManager.SetBattleExpHudObject(addedExperience);
		}

        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperience = tCurrentExperience;

        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[0].mIndex != 0)
        {
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[0].mExperience = tCurrentMountExperience;
        }

        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty = tExpPenaltyValue;

		if(null != UI_InGame)
		{
		   UI_InGame.UIExp.UpdateExpData();
		}
	}
	
	private void R_OBJECT_PET_EXPERIENCE_INFO()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];
		
		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectFlag = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectIndex = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectUniqueNumber = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tCurrentMountLevel = BitConverter.ToInt32(tTempData, 0);
		
		if(tObjectFlag == 1)
		{
			for(int tCount = 0; tCount < PlayerActors.Length; tCount ++)
			{
				if(PlayerActors[tCount].mValidState == true)
				{
					if(tObjectIndex == PlayerActors[tCount].ObjectIndex && tObjectUniqueNumber == PlayerActors[tCount].UniqueNumber)
					{
						if(PlayerActors[tCount].AvatarInfo.mEquipInfo[0].mIndex != 0)
						{
							if(true == InGameManager.IsChangeMysticModel(tCount, tCurrentMountLevel))
							{
								PlayerActors[tCount].ResetForceEquipment(0);
							}

							break;
						}
					}
				}
			}
		}

	}

	private void R_STAT_POINT()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];
		
		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tStatPoint = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tVitalityPoint = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tKiPoint = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tStrengthPoint = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tWisdomPoint = BitConverter.ToInt32(tTempData, 0);
		
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStatPoint = tStatPoint;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality = tVitalityPoint;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi = tKiPoint;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength = tStrengthPoint;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom = tWisdomPoint;

		try
		{
			UIObj tObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter_new");

			if(null != tObj)
			{
	 			UICharacterPanel tC = tObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();

	 			if(null != tC)
				{
					tC.UpdateCharacterData();
				}
			}
		}
		catch(Exception e)
		{
#if UNITY_EDITOR
			e.ToString();
#endif
		}
		
		if(null != UI_InGame)
		{
		   UI_InGame.UICharacterInfo.UpdateCharacterInfo();
		}
	}
	
	private void R_SKILL_POINT()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];
		
		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tSkillPoint = BitConverter.ToInt32(tTempData, 0);
		
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint = tSkillPoint;
		
		BroadCastMessenger.Broadcast(19);
	}

	private void R_OBJECT_LEVEL_INFO()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];
		
		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectFlag = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectIndex = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectUniqueNumber = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tObjectLevel = BitConverter.ToInt32(tTempData, 0);
		
		int tSelf = -1;
		
		if(tObjectFlag == 1)
		{
			for(int tCount = 0; tCount < PlayerActors.Length; tCount ++)
			{
				if(PlayerActors[tCount].mValidState == false)
					continue;
				
				if(PlayerActors[tCount].ObjectIndex == tObjectIndex && PlayerActors[tCount].UniqueNumber == tObjectUniqueNumber)
				{
					tSelf = tCount;
					break;
				}
			}
			
			if(tSelf == -1)
			{
				return;
			}

			S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(28);

			if(PlayerActors[tSelf].AvatarInfo.mLevel < tObjectLevel)
			{
				PlayerActors[tSelf].LevelUpAndDown(0);
				if(tSelf == 0)
				{
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperience = 0;
				}
			}
			else
			{
				PlayerActors[tSelf].LevelUpAndDown(1);	
				if(tSelf == 0)
				{
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperience = S03_DATA_OBJECT.Instance.GET_LEVEL_UP_EXPERIENCE_WITH_LEVEL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel);
				}
			}
			
		   PlayerActors[tSelf].AvatarInfo.mLevel = tObjectLevel;
			
			if(tSelf == 0)
			{
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel = tObjectLevel;

				if(tObjectLevel == 20 || tObjectLevel == 51)
				{
					S01_GLOBAL_OBJECT.Instance.SetFirebaseLogEvent(FIREBASE_LOG_TYPE.CUSTOM, string.Format("LEVEL_UP_ACHIEVE_{0}", tObjectLevel));
				}
			}

			if(tSelf == 0 && null != InGameManager)
			{
			   InGameManager.CheckExitPortalLevel();
			}
			
			if(tSelf == 0 && null != UI_InGame)
			{
			   UI_InGame.UICharacterInfo.UpdateCharacterInfo();
			}
		}
	}
	
	private void R_REVIVE_TIME()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];
		
		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tReviveWaitingTime = BitConverter.ToInt32(tTempData, 0);
		
		if(null != UIController.Instance)
		{
		   UIController.Instance.DeadPopupOpen(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperiencePenalty, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint, LoseItemFactors, tReviveWaitingTime);
		}

		if(null != UI_InGame)
		{
		   UI_InGame.UIActorInfo.Reset();
		}

		InGameManager.mAUTO_COMBAT_STATE = false;
	
		PlayerPrefs.SetInt("IsAutoState", 0);

		BroadCastMessenger.Broadcast(4);  
	}
	
	private void R_USE_STAT_POINT_OK()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];
		
		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tProccessResult = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tStatPoint = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tVitalityPoint = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tKiPoint = BitConverter.ToInt32(tTempData, 0);
		
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tStrengthPoint = BitConverter.ToInt32(tTempData, 0);
		
		mWaitForItemPacket = false;
		
		if(tProccessResult != 0)
		{
			return;
		}
		
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(383));
		
		try
		{
			UIObj tObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");

			if(null != tObj)
			{
	 			UICharacterPanel tC = tObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();

	 			if(null != tC)
				{
					tC.UpdateCharacterData();
				}
			}

	 		if(null != UIController.Instance)
			{
			   UIController.Instance.SetActiveServerLoadingSequence(false);
			}
		}
		catch(Exception e)
		{
#if UNITY_EDITOR
			e.ToString();
#endif
		}
	}

	private void R_SKILL_INFO()
	{
		int tMovePos = 0;
		byte[] tTempData = new byte[PACKET_ID.INDEX_SIZE];
		
		tMovePos = PACKET_INDEX.OBJECT_HEADER;
		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tSkillPoint = BitConverter.ToInt32(tTempData, 0);

		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tSkillSlotIndex = BitConverter.ToInt32(tTempData, 0);

		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tSkillIndex = BitConverter.ToInt32(tTempData, 0);

		Array.Copy(mRecvBuffer_1, tMovePos, tTempData, 0, PACKET_ID.INDEX_SIZE);							tMovePos += PACKET_ID.INDEX_SIZE;
		int tSkillLevel = BitConverter.ToInt32(tTempData, 0);
		
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint					= tSkillPoint;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[tSkillSlotIndex, 0]	= tSkillIndex;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[tSkillSlotIndex, 1]	= tSkillLevel;
	}
}
