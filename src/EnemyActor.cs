/*
 * Mirrors one monster on the client. Initialize clears the actor and creates MonsterInfo. Set
 * copies server identity and monster data into it, loads the skin model under this transform and
 * starts the current motion. Each frame, Logic adds the elapsed time to TimeForMotion and passes
 * control to the handler for the current action index. The handlers move mCoord_1 toward mCoord_2,
 * fire hits in the hit-frame windows, or fall back to motion 2 when a clip ends. PLAY_MOTION
 * resets the shared TimeForMotion and mHIT_STATE at each motion start. Off releases the model and
 * the minimap marker.
 */
using System;
using UnityEngine;

public class EnemyActor : MonoBehaviour
{
    /// <summary>
    /// True from Set until Off or Initialize. GET_FRONT_ANGLE skips any actor in the manager arrays
    /// whose flag is false when it looks for a target.
    /// </summary>
    public bool mValidState;

    /// <summary>
    /// Set stores this value, and Initialize and Off reset it to -1. Off uses it to clear this
    /// actor's minimap point before resetting it.
    /// </summary>
    public int ClientIndex;
    /// <summary>
    /// GET_FRONT_ANGLE identifies an actor only by ObjectIndex and UniqueNumber together.
    /// </summary>
    public int ObjectIndex;
    public int UniqueNumber;

    /// <summary>
    /// mIndex selects this monster's rows in the S03_DATA_OBJECT tables. mG_ACTION_INFO holds the
    /// live motion index, coordinates, speed, front angle and target.
    /// </summary>
    public G_OBJECT_FOR_MONSTER MonsterInfo;

    public int mPathTestValue;

    /// <summary>
    /// The instantiated skin model, parented under this transform. It is null when nothing is
    /// loaded, and Logic then runs no motion handler.
    /// </summary>
    private GameObject mObject;

    /// <summary>
    /// Seconds since the current motion started. Logic adds to it and PLAY_MOTION zeroes it.
    /// Handlers compare it with the clip length, or multiply it by 30 to get a frame number.
    /// </summary>
    public float TimeForMotion;
    /// <summary>
    /// Latch that stops a hit from firing on every frame inside the same hit-frame window.
    /// PLAY_MOTION clears it.
    /// </summary>
    private bool mHIT_STATE;

    /// <summary>
    /// Whether the model's skinned renderers cast shadows. It starts from the option setting and
    /// ResetShadowCastState can change it later.
    /// </summary>
    public bool shadowState;
    /// <summary>
    /// Lets setGuardTowerDieEffect spawn its effect only once per Set. Initialize, Set and Off
    /// reset it.
    /// </summary>
    private bool isDieEffectInitiated;

    /// <summary>
    /// Puts the actor into the unused state with no model and fresh monster data. It always returns
    /// true.
    /// </summary>
    public bool Initialize()
    {
        mValidState = false;

        shadowState = OptionData.Instance.OptionSetting.GetEnableShadow();

        ClientIndex = -1;
        ObjectIndex = -1;
        UniqueNumber = -1;
        // MonsterInfo is created here. Set and R_G_ACTION_INFO_OK only assign into it, so this
        // must run before either of them.
        MonsterInfo = new G_OBJECT_FOR_MONSTER();
        MonsterInfo.Initialize();

        mObject = null;

        isDieEffectInitiated = false;

        return true;
    }

    /// <summary>
    /// Activates the actor with its server identity and copies the given monster data into
    /// MonsterInfo. It then loads the model and plays the current motion straight away, without a
    /// crossfade, effect or sound.
    /// </summary>
    public void Set(int tClientIndex, int tObjectIndex, int tUniqueNumber, G_OBJECT_FOR_MONSTER tG_OBJECT_FOR_MONSTER)
	{
		mValidState = true;

		ClientIndex = tClientIndex;
		ObjectIndex = tObjectIndex;
		UniqueNumber = tUniqueNumber;
        isDieEffectInitiated = false;
		MonsterInfo.Assign(tG_OBJECT_FOR_MONSTER);

        // A_007's slide runs only while mSpeed is above zero. Zeroing mSpeed here keeps an actor
        // that spawns in motion 7 in place.
        if (MonsterInfo.mG_ACTION_INFO.mIndex == 7)
        {
            MonsterInfo.mG_ACTION_INFO.mSpeed = 0f;
        }

        // The option is read again because it may have changed since Initialize.
        shadowState = OptionData.Instance.OptionSetting.GetEnableShadow();
		
		// Any exception from loading or parenting is swallowed. The actor still becomes valid, and
		// no motion handler runs while mObject is null.
		try
		{
            // The skin is chosen by the model data number that the monster index maps to, not by
            // the monster index itself.
            mObject = AssetLoad.CreateMonsterSkinLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(MonsterInfo.mIndex));
            if (mObject != null)
            {
                // Zeroing the local position and rotation makes the model follow this transform
                // exactly.
                mObject.transform.parent = transform;
                mObject.transform.localPosition = Vector3.zero;
                mObject.transform.localRotation = Quaternion.identity;

                setShadowState();
            }
		}
		catch (System.Exception)
		{
			
		}

		PLAY_MOTION(false, false, false);
	}

	/// <summary>
	/// Deactivates the actor and destroys its model. The actor stays around so Set can reuse it.
	/// </summary>
	public void Off()
	{
		mValidState = false;

        // Runs before ClientIndex is reset because the minimap call needs the old index. It is
        // skipped when no in-game UI exists.
        if (null != UIInGame.Instance)
        {
            UIInGame.Instance.UIMiniMap.ResetEnemyPoint(ClientIndex);
        }
		ClientIndex= -1;
		ObjectIndex = -1;
		UniqueNumber = -1;
        isDieEffectInitiated = false;
		if(mObject != null)
		{
			GameObject.Destroy(mObject);
			mObject = null;
		}
	}

	/// <summary>
	/// Takes a new action from the server and restarts the motion. Unlike Set, it asks for the
	/// effect and the sound, both limited by distance to Players[0].
	/// </summary>
	public void R_G_ACTION_INFO_OK(G_ACTION_INFO tG_ACTION_INFO)
	{
		MonsterInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);
		PLAY_MOTION(false, true, true);
	}

	/// <summary>
	/// Called once per frame with the elapsed seconds. TimeForMotion grows even without a model.
	/// Action indices outside 1 to 9 do nothing.
	/// </summary>
	public void Logic(float tTime)
	{
		TimeForMotion += tTime;

		if(mObject != null)
		{
			switch(MonsterInfo.mG_ACTION_INFO.mIndex)
			{
			case 1:
				A_001();
				break;
			case 2:
				A_002();
				break;
			case 3:
				A_003(tTime);
				break;
			case 4:
				A_004(tTime);
				break;
			case 5:
				A_005();
				break;
			case 6:
				A_006(tTime);
				break;
			case 7:
				A_007(tTime);
				break;
			case 8:
				A_008(tTime);
				break;
			case 9:
				A_009();
				break;
			}
		}
	}
	
	/// <summary>
	/// The live position comes from mCoord_1, which the movement handlers rewrite each frame.
	/// </summary>
	public Vector3 GetCoord1()
	{
		return new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
	}

	public float GetObjectRadius()
	{
		return S03_DATA_OBJECT.Instance.GetMonsterObjectRadius(MonsterInfo.mIndex);
	}
	
	public float GetObjectHeight()
	{
		return S03_DATA_OBJECT.Instance.GetMonsterObjectHeight(MonsterInfo.mIndex);
	}

	///////////////////////////////////////////////////////////////////////////////////////////////
	// Hight Level Function //
	///////////////////////////////////////////////////////////////////////////////////////////////

	private void PLAY_MOTION(bool tCheckCrossFadeAnimation, bool tCheckMotionEffect, bool tCheckMotionSound)
	{
		// Adds the clip for the current motion index when it is missing and plays it. It may then
		// spawn an effect and a sound within 30 units of Players[0]. Every path ends by zeroing
		// TimeForMotion and clearing mHIT_STATE.
		if(mObject != null)
		{
			// With renderer-based culling, Unity stops animating the model while none of its
			// renderers is visible.
			mObject.GetComponent<Animation>().cullingType = AnimationCullingType.BasedOnRenderers;
			// Clips are loaded on demand the first time a motion index is needed. The clip is
			// added under the name MotionToString gives, for example "A_005".
			if(mObject.GetComponent<Animation>().GetClip(MotionToString(MonsterInfo.mG_ACTION_INFO.mIndex)) == null)
			{
                S03_DATA_OBJECT.Instance.LOAD_MONSTER_MOTION_OBJECT(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(MonsterInfo.mIndex), MonsterInfo.mG_ACTION_INFO.mIndex);
				try
				{
                    mObject.GetComponent<Animation>().AddClip(S03_DATA_OBJECT.Instance.GET_MONSTER_MOTION_OBJECT(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(MonsterInfo.mIndex), MonsterInfo.mG_ACTION_INFO.mIndex) as AnimationClip, MotionToString(MonsterInfo.mG_ACTION_INFO.mIndex));
				}
				catch(System.Exception)
				{
					
				}
			}
			
			// Checked again because the load or AddClip may have failed. In that case nothing
			// plays, but the timers are still reset below.
			if(mObject.GetComponent<Animation>().GetClip(MotionToString(MonsterInfo.mG_ACTION_INFO.mIndex)) != null)
			{
				// Set plays at once with Play. The handlers that fall back to motion 2 blend into
				// it with CrossFade.
				if(tCheckCrossFadeAnimation == false)
				{
					mObject.GetComponent<Animation>().Play(MotionToString(MonsterInfo.mG_ACTION_INFO.mIndex));
				}
				else
				{
					mObject.GetComponent<Animation>().CrossFade(MotionToString(MonsterInfo.mG_ACTION_INFO.mIndex));
				}
			}
		}

		if(tCheckMotionEffect == true && Vector3.Distance(GetCoord1(), InGameManager.Instance.Players[0].GetCoord1()) < 30f)
		{
            int ModelDataNumber = S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(MonsterInfo.mIndex);
            // For these model data numbers, return leaves the whole method and the motion sound is
            // skipped; TimeForMotion and mHIT_STATE are reset first, as for every new motion.
            if (ModelDataNumber == 1 || ModelDataNumber == 8 || ModelDataNumber == 16 || ModelDataNumber == 25 || ModelDataNumber == 34 || ModelDataNumber == 152 || ModelDataNumber == 153 || ModelDataNumber == 154 || ModelDataNumber == 157 || ModelDataNumber == 158)
            {
                TimeForMotion = 0f;
                mHIT_STATE = false;
                return;
            }

			// The effect gets the current action info, so it can use the live coordinates and
			// motion index.
			InGameManager.Instance.CREATE_EFFECT_OBJECT(3, 0, ClientIndex, 3, ObjectIndex, UniqueNumber, MonsterInfo.mG_ACTION_INFO);
		}

		// Both the effect and the sound test the distance separately, so each is limited to 30
		// units from Players[0].
		if(tCheckMotionSound == true && Vector3.Distance(GetCoord1(), InGameManager.Instance.Players[0].GetCoord1()) < 30f)
		{
            S01_GLOBAL_OBJECT.Instance.PLAY_3D_MONSTER_MOTION_SOUND(GetCoord1(), S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(MonsterInfo.mIndex), MonsterInfo.mG_ACTION_INFO.mIndex);
		}
		
		TimeForMotion = 0f;
		mHIT_STATE = false;
	}

	/// <summary>
	/// Chooses a hit effect from the damage taken as a share of mLifeInfo[0]. For example, 150
	/// damage on 1000 life is 15 percent and gives type 1, while 250 damage is 25 percent and gives
	/// type 3. Damage below 1 shows nothing.
	/// </summary>
	public void HitEffect(int tDamage)
	{
		if(tDamage < 1)
		{
			return;
		}

		// The cast to int truncates, so 20.9 percent becomes 20 and still falls in the second
		// band.
		int tPercent = (int)(((float)tDamage / (float)MonsterInfo.mLifeInfo[0]) * 100f);
		
		int tHitType;
		
		if(tPercent <= 10)
		{
			tHitType = 1;
		}
		else if(tPercent <= 20)
		{
			tHitType = 1;
		}
		else
		{
			tHitType = 3;
		}

		// Effects are made only near Players[0], the same 30-unit limit PLAY_MOTION uses.
		if(Vector3.Distance(GetCoord1(), InGameManager.Instance.Players[0].GetCoord1()) < 30f)
		{
			InGameManager.Instance.CREATE_EFFECT_OBJECT(11, tHitType, ClientIndex, 3, ObjectIndex, UniqueNumber, MonsterInfo.mG_ACTION_INFO);
		}
	}

	///////////////////////////////////////////////////////////////////////////////////////////////
	// Behavior //
	///////////////////////////////////////////////////////////////////////////////////////////////

	public float GET_FRONT_ANGLE(float tPostFront, int tObjectSort, int tObjectServerIndex, int tObjectUniqueNumber)
	{
        // Returns the yaw in degrees that faces the target given by sort: 1 for Players, 2 for
        // Npcs, 3 for Enemys, 4 for Items. The target is matched by server index and unique number
        // among valid entries. If the sort is unknown or no entry matches, tPostFront comes back
        // unchanged. Otherwise this GameObject's transform is moved and turned as a side effect.
        Transform MyTransform = gameObject.transform;
		int i;
		Vector3 tCheckCoord1;

		if(tObjectSort == 1)
		{
			for(i=0;i<300;i++)
			{
				if(InGameManager.Instance.Players[i].mValidState == false)
				{
					continue;
				}				
				
				if(tObjectServerIndex == InGameManager.Instance.Players[i].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
				{
					break;
				}
			}			
			
			// The loop only reaches the array size when no valid entry matched.
			if(i == 300)
			{
				return tPostFront;
			}
			tCheckCoord1 = InGameManager.Instance.Players[i].GetCoord1();			
		}
		else if(tObjectSort == 2)
		{
			for(i=0;i<100;i++)
			{
				if(InGameManager.Instance.Npcs[i].mValidState == false)
				{
					continue;
				}				
				
				if(tObjectServerIndex == InGameManager.Instance.Npcs[i].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Npcs[i].UniqueNumber)
				{
					break;
				}
			}			
			
			if(i == 100)
			{
				return tPostFront;
			}
			tCheckCoord1 = InGameManager.Instance.Npcs[i].GetCoord1();		
		}
		else if(tObjectSort == 3)
		{
			for(i=0;i<300;i++)
			{
				if(InGameManager.Instance.Enemys[i].mValidState == false)
				{
					continue;
				}				
				
				if(tObjectServerIndex == InGameManager.Instance.Enemys[i].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Enemys[i].UniqueNumber)
				{
					break;
				}
			}			
			
			if(i == 300)
			{
				return tPostFront;
			}
			tCheckCoord1 = InGameManager.Instance.Enemys[i].GetCoord1();			
		}
		else if(tObjectSort == 4)
		{
			for(i=0;i<100;i++)
			{
				if(InGameManager.Instance.Items[i].mValidState == false)
				{
					continue;
				}				
				
				if(tObjectServerIndex == InGameManager.Instance.Items[i].ObjectIndex && tObjectUniqueNumber == InGameManager.Instance.Items[i].UniqueNumber)
				{
					break;
				}
			}			
			
			if(i == 100)
			{
				return tPostFront;
			}
			tCheckCoord1 = InGameManager.Instance.Items[i].GetCoord1();
		}
		else
		{
			return tPostFront;
		}
		
		
		// The transform is moved to the live coordinate first, so the returned angle comes from
		// where the monster is now.
		MyTransform.position = GetCoord1();
		// If the target has the same x and z, the facing direction would point straight up or
		// down, or be zero. The forward is then left as is and the current yaw is returned.
		if(tCheckCoord1.x != GetCoord1().x || tCheckCoord1.z != GetCoord1().z)
		{
			MyTransform.forward = (tCheckCoord1 - GetCoord1()).normalized;
		}

		return MyTransform.eulerAngles.y;
	}

	private void A_001()
	{
		// Waits for the clip to play through once, then crossfades to motion 2.
		float tTime = mObject.GetComponent<Animation>().GetClip(MotionToString(MonsterInfo.mG_ACTION_INFO.mIndex)).length;
		if(TimeForMotion < tTime)
		{
			return;
		}
		
		MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		PLAY_MOTION(true, false, false);
	}

	/// <summary>
	/// Motion 2 needs no per-frame work. It lasts until R_G_ACTION_INFO_OK or Set changes the
	/// action.
	/// </summary>
	private void A_002()
	{
		
	}

	/// <summary>
	/// Moves mCoord_1 in a straight line toward mCoord_2 at mSpeed units per second, in fixed
	/// 1/30-second substeps with any remainder last. The height of each step comes from
	/// GET_Y_COORD. When a step would reach the target, it snaps to mCoord_2's x and z and switches
	/// to motion 2.
	/// </summary>
	private void A_003(float tTime)
	{
		const float ANIMATION_TIME = 1f/30f;
		float tUseTime = tTime;

		while(true)
		{
			Vector3 tFinalCoord;
			// Strict comparison, so a time exactly equal to one substep goes to the remainder
			// branch. For example, with tTime 0.05 and speed 6, one full substep moves 0.2, then
			// the 0.0167 remainder moves 0.1 and returns.
			if(tUseTime > ANIMATION_TIME)
			{
				Vector3 tDest = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) -
						new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				
				// Distance is measured only in x and z, so height differences never block arrival.
				if(tDest.magnitude > MonsterInfo.mG_ACTION_INFO.mSpeed * ANIMATION_TIME)
				{
					Vector3 tStart = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					tFinalCoord = tStart + (tDest.normalized * MonsterInfo.mG_ACTION_INFO.mSpeed * ANIMATION_TIME);
					
					tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
					MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y; 
					MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;
				}
				else
				{
					tFinalCoord = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_2[2]);
						
					tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
					MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;    
					MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;
						
					break;
				}
			
				tUseTime -= ANIMATION_TIME;
			}
			else
			{
				Vector3 tDest = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) -
					new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				
				if(tDest.magnitude > MonsterInfo.mG_ACTION_INFO.mSpeed * tUseTime)
				{
					Vector3 tStart = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					tFinalCoord = tStart + (tDest.normalized * MonsterInfo.mG_ACTION_INFO.mSpeed * tUseTime);
					
					tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
					MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;    
					MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;
				}
				else
				{
					tFinalCoord = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_2[2]);
						
					tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
					MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;    
					MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;
						
					break;
				}
					
				// Returning here means the target was not reached this frame, so the motion
				// continues next frame.
				return;
			}
		}
		
		MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		PLAY_MOTION(true, false, false);
	}

	/// <summary>
	/// Same substep movement and arrival rule as A_003, for action index 4.
	/// </summary>
	private void A_004(float tTime)
	{
		const float ANIMATION_TIME = 1f/30f;
		float tUseTime = tTime;
		
		while(true)
		{
			Vector3 tFinalCoord;
			if(tUseTime > ANIMATION_TIME)
			{
				Vector3 tDest = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) -
						new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				
				if(tDest.magnitude > MonsterInfo.mG_ACTION_INFO.mSpeed * ANIMATION_TIME)
				{
					Vector3 tStart = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					tFinalCoord = tStart + (tDest.normalized * MonsterInfo.mG_ACTION_INFO.mSpeed * ANIMATION_TIME);
					
					tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
					MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;    
					MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;
				}
				else
				{
					tFinalCoord = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_2[2]);
						
					tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
					MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;    
					MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;
						
					break;
				}
				
				tUseTime -= ANIMATION_TIME;
			}
			else
			{
				Vector3 tDest = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) -
					new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
				
				if(tDest.magnitude > MonsterInfo.mG_ACTION_INFO.mSpeed * tUseTime)
				{
					Vector3 tStart = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					tFinalCoord = tStart + (tDest.normalized * MonsterInfo.mG_ACTION_INFO.mSpeed * tUseTime);
					
					tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
					MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;    
					MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;
				}
				else
				{
					tFinalCoord = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_2[2]);
						
					tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
					MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;    
					MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;
						
					break;
				}
					
				return;
			}
		}
		
		MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		PLAY_MOTION(true, false, false);
	}

	/// <summary>
	/// While the clip plays, the monster turns toward its target every frame and checks the hit
	/// frames. A hit frame of 12 matches while TimeForMotion * 30 is between 11 and 13, which is
	/// about 0.367 to 0.433 seconds. Frames below 1 are skipped. After the clip ends, it crossfades
	/// to motion 2.
	/// </summary>
	private void A_005()
	{
		float tTime = mObject.GetComponent<Animation>().GetClip(MotionToString(MonsterInfo.mG_ACTION_INFO.mIndex)).length;
		if(TimeForMotion < tTime)
		{
			// FRONT 
			MonsterInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(MonsterInfo.mG_ACTION_INFO.mFront, MonsterInfo.mG_ACTION_INFO.mTargetObjectSort, MonsterInfo.mG_ACTION_INFO.mTargetObjectServerIndex, MonsterInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			
			int i;
			if(mHIT_STATE == false)
			{
				for(i=0;i<S03_DATA_OBJECT.Instance.GetMonsterTotalHitNum(MonsterInfo.mIndex);i++)
				{
					if(S03_DATA_OBJECT.Instance.GetMonsterHitFrame(MonsterInfo.mIndex, i) < 1f)
					{
						continue;
					}
					
					if(TimeForMotion*30f >= S03_DATA_OBJECT.Instance.GetMonsterHitFrame(MonsterInfo.mIndex, i)-1f && 
					   	TimeForMotion*30f <= S03_DATA_OBJECT.Instance.GetMonsterHitFrame(MonsterInfo.mIndex, i)+1f)
					{
						break;
					}
				}				
				
				// The loop stops early only on a matching window, so i below the count means a hit
				// happens now. The latch then blocks repeats inside that window.
				if(i < S03_DATA_OBJECT.Instance.GetMonsterTotalHitNum(MonsterInfo.mIndex))
				{
					mHIT_STATE = true;					
					
					// Attack types 1 and 2 do nothing here. Types 3 and 4 spawn a bullet. Any
					// other type reports a hit to the server only when Players[0] is within the
					// monster's attack radius, sending the player's own coordinates.
					if(S03_DATA_OBJECT.Instance.GetMonsterAttackType(MonsterInfo.mIndex) == 1 || S03_DATA_OBJECT.Instance.GetMonsterAttackType(MonsterInfo.mIndex) == 2)
					{
					}
					else if(S03_DATA_OBJECT.Instance.GetMonsterAttackType(MonsterInfo.mIndex) == 3 || S03_DATA_OBJECT.Instance.GetMonsterAttackType(MonsterInfo.mIndex) == 4)
					{
						InGameManager.Instance.CREATE_BULLET_OBJECT(ClientIndex, 3, ObjectIndex, UniqueNumber, MonsterInfo.mG_ACTION_INFO);
					}
					else
					{
						if(Vector3.Distance(InGameManager.Instance.Players[0].GetCoord1(), GetCoord1()) < S03_DATA_OBJECT.Instance.GetMonsterAttackRadius(MonsterInfo.mIndex))
						{
							S02_NETWORK_OBJECT.Instance.T_HIT(2, 
							                 InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
							                 3, ObjectIndex, UniqueNumber,
							                 MonsterInfo.mG_ACTION_INFO.mIndex, MonsterInfo.mG_ACTION_INFO.mSkillIndex);  
						}
					}									
				}
			}
			else
			{
				for(i=0;i<S03_DATA_OBJECT.Instance.GetMonsterTotalHitNum(MonsterInfo.mIndex);i++)
				{
					if(S03_DATA_OBJECT.Instance.GetMonsterHitFrame(MonsterInfo.mIndex, i) < 1f)
					{
						continue;
					}
					
					if(TimeForMotion*30f >= S03_DATA_OBJECT.Instance.GetMonsterHitFrame(MonsterInfo.mIndex, i)-1f && 
					   	TimeForMotion*30f <= S03_DATA_OBJECT.Instance.GetMonsterHitFrame(MonsterInfo.mIndex, i)+1f)
					{
						break;
					}
				}					
				
				// The latch is released only on a frame that lies outside every hit window, so the
				// next window can fire once again.
				if(i == S03_DATA_OBJECT.Instance.GetMonsterTotalHitNum(MonsterInfo.mIndex))
				{
					mHIT_STATE = false;
				}
			}		
			
			return;
		}
		
		MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		PLAY_MOTION(true, false, false);
	}

	/// <summary>
	/// While mSpeed is above zero, the monster moves toward mCoord_2 and mSpeed drops by
	/// mSkillIndex per second, before each substep. For example, speed 3 with mSkillIndex 6 loses
	/// 0.2 per substep and stops after about 15 substeps (0.5 s). There is no arrival test: only
	/// speed reaching zero ends the movement, and a zero mSkillIndex keeps the speed constant.
	/// </summary>
	private void A_006(float tTime)
	{
		const float ANIMATION_TIME = 1f/30f;
		float tUseTime = tTime;
		
		if(MonsterInfo.mG_ACTION_INFO.mSpeed > 0f)
		{
			while(true)
			{
				Vector3 tFinalCoord;
				if(tUseTime > ANIMATION_TIME)
				{
					MonsterInfo.mG_ACTION_INFO.mSpeed -= (MonsterInfo.mG_ACTION_INFO.mSkillIndex * ANIMATION_TIME);
					
					if(MonsterInfo.mG_ACTION_INFO.mSpeed <= 0f)
					{
						MonsterInfo.mG_ACTION_INFO.mSpeed = 0f;
						
						return;
					}
					
					Vector3 tDest = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) -
						new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 tStart = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					tFinalCoord = tStart + (tDest.normalized * MonsterInfo.mG_ACTION_INFO.mSpeed * ANIMATION_TIME);
					
					tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
					MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;    
					MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;
					
					tUseTime -= ANIMATION_TIME;
				}
				else
				{
					MonsterInfo.mG_ACTION_INFO.mSpeed -= (MonsterInfo.mG_ACTION_INFO.mSkillIndex * tUseTime);
					
					if(MonsterInfo.mG_ACTION_INFO.mSpeed <= 0f)
					{
						MonsterInfo.mG_ACTION_INFO.mSpeed = 0f;
						
						return;
					}
					
					Vector3 tDest = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) -
						new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					Vector3 tStart = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
					tFinalCoord = tStart + (tDest.normalized * MonsterInfo.mG_ACTION_INFO.mSpeed * tUseTime);
					
					tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
					MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;
					MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;
					
					break;
				}
			}			
			
			return;
		}
		
		// Reached once mSpeed is zero. TimeForMotion kept growing during the slide, so if the clip
		// already ended, the switch to motion 2 comes on the next frame.
		float tClipTime = mObject.GetComponent<Animation>().GetClip(MotionToString(MonsterInfo.mG_ACTION_INFO.mIndex)).length;
		if(TimeForMotion < tClipTime)
		{
			return;
		}
		
		MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		PLAY_MOTION(true, false, false);
	}

	/// <summary>
	/// Same slowing slide as A_006, but it never switches to another motion. The guard check runs
	/// every frame, and its own flag keeps the effect to one spawn.
	/// </summary>
	private void A_007(float tTime)
	{
		const float ANIMATION_TIME = 1f/30f;
		float tUseTime = tTime;

        setGuardTowerDieEffect();

        if (MonsterInfo.mG_ACTION_INFO.mSpeed > 0f)
        {
            while (true)
            {
                Vector3 tFinalCoord;
                if (tUseTime > ANIMATION_TIME)
                {
                    MonsterInfo.mG_ACTION_INFO.mSpeed -= (MonsterInfo.mG_ACTION_INFO.mSkillIndex * ANIMATION_TIME);

                    if (MonsterInfo.mG_ACTION_INFO.mSpeed <= 0f)
                    {
                        MonsterInfo.mG_ACTION_INFO.mSpeed = 0f;

                        return;
                    }

                    Vector3 tDest = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) -
                        new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
                    Vector3 tStart = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
                    tFinalCoord = tStart + (tDest.normalized * MonsterInfo.mG_ACTION_INFO.mSpeed * ANIMATION_TIME);

                    tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
                    MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
                    MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;
                    MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;

                    tUseTime -= ANIMATION_TIME;
                }
                else
                {
                    MonsterInfo.mG_ACTION_INFO.mSpeed -= (MonsterInfo.mG_ACTION_INFO.mSkillIndex * tUseTime);

                    if (MonsterInfo.mG_ACTION_INFO.mSpeed <= 0f)
                    {
                        MonsterInfo.mG_ACTION_INFO.mSpeed = 0f;

                        return;
                    }

                    Vector3 tDest = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_2[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_2[2]) -
                        new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], 0f, MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
                    Vector3 tStart = new Vector3(MonsterInfo.mG_ACTION_INFO.mCoord_1[0], MonsterInfo.mG_ACTION_INFO.mCoord_1[1], MonsterInfo.mG_ACTION_INFO.mCoord_1[2]);
                    tFinalCoord = tStart + (tDest.normalized * MonsterInfo.mG_ACTION_INFO.mSpeed * tUseTime);

                    tFinalCoord.y = S04_UTILITY_OBJECT.Instance.GET_Y_COORD(tFinalCoord.x, tFinalCoord.y, tFinalCoord.z);
                    MonsterInfo.mG_ACTION_INFO.mCoord_1[0] = tFinalCoord.x;
                    MonsterInfo.mG_ACTION_INFO.mCoord_1[1] = tFinalCoord.y;
                    MonsterInfo.mG_ACTION_INFO.mCoord_1[2] = tFinalCoord.z;

                    break;
                }
            }

            return;
        }
    }

    /// <summary>
    /// Like A_005, but it uses the monster's single skill hit frame. A hit is reported only when
    /// Players[0] is within the attack radius, with no branch on attack type.
    /// </summary>
    private void A_008(float tTime)
	{
		float tWaitTime = mObject.GetComponent<Animation>().GetClip(MotionToString(MonsterInfo.mG_ACTION_INFO.mIndex)).length;
		if(TimeForMotion < tWaitTime)
		{
			// FRONT 
			MonsterInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(MonsterInfo.mG_ACTION_INFO.mFront, MonsterInfo.mG_ACTION_INFO.mTargetObjectSort, MonsterInfo.mG_ACTION_INFO.mTargetObjectServerIndex, MonsterInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			
			if(mHIT_STATE == false)
			{
				int i;
				// Every iteration tests the same skill hit frame. The result therefore depends
				// only on whether the count is positive and the current frame falls in the ±1
				// window.
				for(i=0;i<S03_DATA_OBJECT.Instance.GetMonsterHaveSkillState(MonsterInfo.mIndex);i++)
				{
					if(S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(MonsterInfo.mIndex) < 1f)
					{
						continue;
					}
					
					if(TimeForMotion*30f >= S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(MonsterInfo.mIndex)-1f && 
					   TimeForMotion*30f <= S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(MonsterInfo.mIndex)+1f)
					{
						break;
					}
				}				
				
				if(i < S03_DATA_OBJECT.Instance.GetMonsterHaveSkillState(MonsterInfo.mIndex))
				{
					mHIT_STATE = true;					
					
					if(Vector3.Distance(InGameManager.Instance.Players[0].GetCoord1(), GetCoord1()) < S03_DATA_OBJECT.Instance.GetMonsterAttackRadius(MonsterInfo.mIndex))
					{
						S02_NETWORK_OBJECT.Instance.T_HIT(2, 
						                 InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2],
						                 3, ObjectIndex, UniqueNumber,
						                 MonsterInfo.mG_ACTION_INFO.mIndex, MonsterInfo.mG_ACTION_INFO.mSkillIndex);
					}
				}
			}
			else
			{
				int i;
				for(i=0;i<S03_DATA_OBJECT.Instance.GetMonsterHaveSkillState(MonsterInfo.mIndex);i++)
				{
					if(S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(MonsterInfo.mIndex) < 1f)
					{
						continue;
					}
					
					if(TimeForMotion*30f >= S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(MonsterInfo.mIndex)-1f && 
					   TimeForMotion*30f <= S03_DATA_OBJECT.Instance.GetMonsterSkillHitFrame(MonsterInfo.mIndex)+1f)
					{
						break;
					}
				}				
				
				if(i == S03_DATA_OBJECT.Instance.GetMonsterHaveSkillState(MonsterInfo.mIndex))
				{
					mHIT_STATE = false;
				}
			}		
			
			return;
		}
		
		MonsterInfo.mG_ACTION_INFO.mIndex = 2;
		PLAY_MOTION(true, false, false);
	}

	/// <summary>
	/// Motion 9 has no per-frame work and lasts until a new action arrives.
	/// </summary>
	private void A_009()
	{
		
	}

    /// <summary>
    /// Renderers are touched only when the setting actually changes, and only when a model exists.
    /// Set applies the setting itself when a model loads later.
    /// </summary>
    public void ResetShadowCastState(bool shadowCastState)
    {
        if (shadowState != shadowCastState)
        {
            shadowState = shadowCastState;

            if (null != mObject)
            {
                setShadowState();
            }
        }
    }

    /// <summary>
    /// Applies shadowState to every SkinnedMeshRenderer found under the model.
    /// </summary>
    private void setShadowState()
    {
        SkinnedMeshRenderer[] tSkinnedMeshRenderers = mObject.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (null == tSkinnedMeshRenderers)
        {
            return;
        }
        else
        {
            for (int i = 0; i < tSkinnedMeshRenderers.Length; i++)
            {
                if (shadowState)
                {
                    if (tSkinnedMeshRenderers[i].shadowCastingMode == UnityEngine.Rendering.ShadowCastingMode.On)
                    {
                        // This continue also skips the receiveShadows line below. Receiving
                        // shadows is turned off only on renderers whose casting mode had to
                        // change.
                        continue;
                    }
                    tSkinnedMeshRenderers[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                }
                else
                {
                    if (tSkinnedMeshRenderers[i].shadowCastingMode == UnityEngine.Rendering.ShadowCastingMode.Off)
                    {
                        continue;
                    }
                    tSkinnedMeshRenderers[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                }
                tSkinnedMeshRenderers[i].receiveShadows = false;
            }
        }
    }

    /// <summary>
    /// Builds the clip name from the motion index padded to three digits, for example 7 gives
    /// "A_007". Clips are added and looked up under these names.
    /// </summary>
    private string MotionToString(int MotionIndex)
    {
        return string.Format("A_{0:D3}", MotionIndex);
    }

    /// <summary>
    /// Spawns a one-time effect for monsters that CHECK_GUARD_MONSTER accepts. The monster index is
    /// passed as the effect's second argument.
    /// </summary>
    private void setGuardTowerDieEffect()
    {
        if (null == InGameManager.Instance)
        {
            return;
        }

        if (!S03_DATA_OBJECT.Instance.CHECK_GUARD_MONSTER(MonsterInfo.mIndex))
        {
            return;
        }

        // The flag is cleared only by Initialize, Set and Off, so a second spawn needs a new Set.
        if (!isDieEffectInitiated)
        {
            isDieEffectInitiated = true;
            InGameManager.Instance.CREATE_EFFECT_OBJECT(3, MonsterInfo.mIndex, ClientIndex, 3, ObjectIndex, UniqueNumber, MonsterInfo.mG_ACTION_INFO);
        }        
    }

}
