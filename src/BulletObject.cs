#pragma warning disable 0219

using System;


using UnityEngine;

public class BulletObject : MonoBehaviour  
{
    /* SYSTEM */
    public bool     mValidState;

    public int      mMasterObjectSort;
    public int      mMasterObjectServerIndex;
    public int      mMasterObjectUniqueNumber;

    public int      mMasterObjectInfo_1;
    public int      mMasterObjectInfo_2;

    public int      mState;

    public G_ACTION_INFO    mG_ACTION_INFO;
    /* SYSTEM */

    /* INTERFACE */
    public float    TimeForMotion = 0.0f;
    /* INTERFACE */

    /* SYSTEM */
    private GameObject  mObject = null;
    /* SYSTEM */

    #region Initialize
    public bool Initialize()
    {
        mValidState = false;

        mMasterObjectSort = 0;
        mMasterObjectServerIndex = 0;
        mMasterObjectUniqueNumber = 0;

        mMasterObjectInfo_1 = 0;
        mMasterObjectInfo_2 = 0;

        mState = (int)G_STATE.NONE;

        mG_ACTION_INFO = new G_ACTION_INFO();
        mG_ACTION_INFO.Initialize();

        TimeForMotion = 0.0f;

        mObject = null;

        return true;
    }
    #endregion
    #region Set
    /// <summary>
    /// Makes the bullet live: it records the shooter, moves the start point in front of the
    /// shooter, picks the speed and attaches the flying effect. The flight state is chosen by the
    /// shooter sort, and any sort other than player is treated as a monster.
    /// </summary>
    public void Set(int tMasterClientIndex, int tMasterObjectSort, int tMasterObjectServerIndex, int tMasterObjectUniqueNumber, G_ACTION_INFO tG_ACTION_INFO)
    {
        mValidState = true;

        mMasterObjectSort = tMasterObjectSort;
        mMasterObjectServerIndex = tMasterObjectServerIndex;
        mMasterObjectUniqueNumber = tMasterObjectUniqueNumber;

        // tMasterClientIndex indexes Players or Enemys by sort, so it has to be a live slot in the
        // matching array when Set is called.
        if (tMasterObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER)
        {
            // For players, info 1 holds the first tribe entry and info 2 the gender; the player
            // branch of the effect load below reads info 1. For monsters, info 1 holds the monster
            // index, which later drives size, speed and effect lookups.
            mMasterObjectInfo_1 = InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mTribe[0];
            mMasterObjectInfo_2 = InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mGender;
        }
        else
        {
            mMasterObjectInfo_1 = InGameManager.Instance.Enemys[tMasterClientIndex].MonsterInfo.mIndex;
            mMasterObjectInfo_2 = 0;
        }

        if (tMasterObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER)
        {
            mState = (int)G_STATE.BULLET_FOR_PLAYER;
        }
        else
        {
            mState = (int)G_STATE.BULLET_FOR_ENEMY;
        }

        // The action data is copied first and then partly overwritten: the start point is moved,
        // mCoord_2 is cleared and the speed is replaced.
        mG_ACTION_INFO.Assign(tG_ACTION_INFO);

        if (tMasterObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER)
        {
            // Sin and Cos of the heading give a flat direction where 0 degrees points along +Z and
            // 90 degrees along +X.
            Vector3 tVector3_1 = new Vector3(Mathf.Sin(tG_ACTION_INFO.mFront * Mathf.Deg2Rad), 0, Mathf.Cos(tG_ACTION_INFO.mFront * Mathf.Deg2Rad));
            Vector3 tVector3_2 = new Vector3(tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2]);
            // The bullet spawns just in front of the shooter, at its radius plus 0.25 along the
            // facing. Example: mFront 90 gives the direction (1,0,0), so a radius of 0.5 puts the
            // bullet 0.75 units along +X.
            Vector3 tVector3_3 = tVector3_2 + tVector3_1.normalized * (InGameManager.Instance.Players[tMasterClientIndex].GetObjectRadius() + 0.25f);
            mG_ACTION_INFO.mCoord_1[0] = tVector3_3.x;
            // The bullet is raised to 70% of the shooter's height so it leaves near the chest
            // rather than the feet. Targets are aimed at the same 70% mark, so the path stays
            // level between bodies of the same height.
            mG_ACTION_INFO.mCoord_1[1] = tVector3_3.y + (InGameManager.Instance.Players[tMasterClientIndex].GetObjectHeight() * 0.7f);
            mG_ACTION_INFO.mCoord_1[2] = tVector3_3.z;
        }
        else
        {
            Vector3 tVector3_1 = new Vector3(Mathf.Sin(tG_ACTION_INFO.mFront * Mathf.Deg2Rad), 0, Mathf.Cos(tG_ACTION_INFO.mFront * Mathf.Deg2Rad));
            Vector3 tVector3_2 = new Vector3(tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2]);
            // For monsters the size comes from data by monster index, since monsters have no live
            // body to ask, unlike players.
            Vector3 tVector3_3 = tVector3_2 + tVector3_1.normalized * (S03_DATA_OBJECT.Instance.GetMonsterObjectRadius(mMasterObjectInfo_1) + 0.25f);
            mG_ACTION_INFO.mCoord_1[0] = tVector3_3.x;
            mG_ACTION_INFO.mCoord_1[1] = tVector3_3.y + (S03_DATA_OBJECT.Instance.GetMonsterObjectHeight(mMasterObjectInfo_1) * 0.7f);
            mG_ACTION_INFO.mCoord_1[2] = tVector3_3.z;
        }

        mG_ACTION_INFO.mCoord_2[0] = 0.0f;
        mG_ACTION_INFO.mCoord_2[1] = 0.0f;
        mG_ACTION_INFO.mCoord_2[2] = 0.0f;

        if (tMasterObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER)
        {
            // Player bullets always fly at 22.5. Monster bullets fly at 75% of their data speed,
            // so a data speed of 20 gives 15.
            mG_ACTION_INFO.mSpeed = 22.5f;
        }
        else
        {
            mG_ACTION_INFO.mSpeed = S03_DATA_OBJECT.Instance.GetMonsterBulletObjectSpeed(mMasterObjectInfo_1) * 0.75f;
        }

        mG_ACTION_INFO.mSkillIndex = tG_ACTION_INFO.mSkillIndex;

        mG_ACTION_INFO.mTargetObjectSort = tG_ACTION_INFO.mTargetObjectSort;
        mG_ACTION_INFO.mTargetObjectServerIndex = tG_ACTION_INFO.mTargetObjectServerIndex;
        mG_ACTION_INFO.mTargetObjectUniqueNumber = tG_ACTION_INFO.mTargetObjectUniqueNumber;

        TimeForMotion = 0.0f;

        if (tMasterObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER)
        {
            try
            {
                // The lookup runs after Assign, since it reads mIndex from the copied action data.
                int iNumber = this.GET_CHARACTER_BULLET_EFFECT();
                // Skills with no mapped effect spawn no visual, but the bullet still flies and can
                // hit.
                if (iNumber == 0) return;

                mObject = AssetLoad.CreateCharacterBulletEffectLoad(mMasterObjectInfo_1, 1, 1, iNumber);

                if (mObject != null)
                {
                    mObject.name = "OBJECT";

                    mObject.transform.parent = this.transform;

                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
            }
            catch (System.Exception e)
            {
            }
        }
        else
        {
            try
            {
                mObject = AssetLoad.CreateMonsterBullet_01_EffectLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), tG_ACTION_INFO.mIndex);

                if (mObject != null)
                {
                    mObject.name = "FIREOBJECT";

                    mObject.transform.parent = this.transform;

                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
            }
            catch (System.Exception e)
            {
            }
        }
    }
    #endregion
    #region Off
    /// <summary>
    /// Returns the bullet to its empty state and destroys the child effect. mG_ACTION_INFO is kept
    /// and is overwritten by the next Set.
    /// </summary>
    public void Off()
    {
        mValidState = false;

        mMasterObjectSort = 0;
        mMasterObjectServerIndex = 0;
        mMasterObjectUniqueNumber = 0;

        mMasterObjectInfo_1 = 0;
        mMasterObjectInfo_2 = 0;

        mState = (int)G_STATE.NONE;

        TimeForMotion = 0.0f;

        if (mObject != null)
        {
            Destroy(mObject);
            mObject = null;
        }
    }
    #endregion

    #region GET_CHARACTER_BULLET_EFFECT
    /// <summary>
    /// Maps the action index to a character bullet effect number. Any index outside the table
    /// returns 0, which means no effect.
    /// </summary>
    public int GET_CHARACTER_BULLET_EFFECT()
    {
        if (mG_ACTION_INFO.mIndex == 86)
        {
            return 35;
        }
        else if (mG_ACTION_INFO.mIndex == 87)
        {
            return 35;
        }
        else if (mG_ACTION_INFO.mIndex == 88)
        {
            return 41;
        }
        else if (mG_ACTION_INFO.mIndex == 89)
        {
            return 42;
        }
        else if (mG_ACTION_INFO.mIndex == 90)
        {
            return 42;
        }
        else if (mG_ACTION_INFO.mIndex == 91)
        {
            return 70;
        }
        else if (mG_ACTION_INFO.mIndex == 92)
        {
            return 70;
        }
        else if (mG_ACTION_INFO.mIndex == 93)
        {
            return 90;
        }
        else if (mG_ACTION_INFO.mIndex == 94)
        {
            return 95;
        }
        else if (mG_ACTION_INFO.mIndex == 95)
        {
            return 95;
        }

        return 0;
    }
    #endregion

    #region GetMasterClientIndex
    /// <summary>
    /// Finds the shooter's current client slot by matching both the server index and the unique
    /// number, so a slot reused by another object does not match. Returns -1 when the bullet is
    /// inactive, the sort is not player or enemy, or no live slot matches.
    /// </summary>
    public int GetMasterClientIndex()
    {
        if (!mValidState) return -1;

        int i;
        if (mMasterObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER)
        {
            // The loop runs over 300 slots; if the loop ends without a break, i equals 300 and
            // that is read as not found.
            for (i = 0; i < 300; i++)
            {
                if (!InGameManager.Instance.Players[i].mValidState) continue;
                if (mMasterObjectServerIndex != InGameManager.Instance.Players[i].ObjectIndex) continue;
                if (mMasterObjectUniqueNumber != InGameManager.Instance.Players[i].UniqueNumber) continue;

                break;
            }

            if (i == 300) return -1;
            return i;
        }
        else if (mMasterObjectSort == (int)DefineItem.C_OBJECT_SORT_ENEMY)
        {
            for (i = 0; i < 300; i++)
            {
                if (!InGameManager.Instance.Enemys[i].mValidState) continue;
                if (mMasterObjectServerIndex != InGameManager.Instance.Enemys[i].ObjectIndex) continue;
                if (mMasterObjectUniqueNumber != InGameManager.Instance.Enemys[i].UniqueNumber) continue;

                break;
            }

            if (i == 300) return -1;
            return i;
        }

        return -1;
    }
    #endregion
    #region GetTargetClientIndex
    /// <summary>
    /// Finds the target the same way. NPCs are searched over 100 slots, players and enemies over
    /// 300, and any other target sort gives -1.
    /// </summary>
    public int GetTargetClientIndex()
    {
        if (!mValidState) return -1;

        int i;
        if (mG_ACTION_INFO.mTargetObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER)
        {
            for (i = 0; i < 300; i++)
            {
                if (!InGameManager.Instance.Players[i].mValidState) continue;
                if (mG_ACTION_INFO.mTargetObjectServerIndex != InGameManager.Instance.Players[i].ObjectIndex) continue;
                if (mG_ACTION_INFO.mTargetObjectUniqueNumber != InGameManager.Instance.Players[i].UniqueNumber) continue;

                break;
            }

            if (i == 300) return -1;
            return i;
        }
        else if (mG_ACTION_INFO.mTargetObjectSort == (int)DefineItem.C_OBJECT_SORT_NPC)
        {
            for (i = 0; i < 100; i++)
            {
                if (!InGameManager.Instance.Npcs[i].mValidState) continue;
                if (mG_ACTION_INFO.mTargetObjectServerIndex != InGameManager.Instance.Npcs[i].ObjectIndex) continue;
                if (mG_ACTION_INFO.mTargetObjectUniqueNumber != InGameManager.Instance.Npcs[i].UniqueNumber) continue;

                break;
            }

            if (i == 100) return -1;
            return i;
        }
        else if (mG_ACTION_INFO.mTargetObjectSort == (int)DefineItem.C_OBJECT_SORT_ENEMY)
        {
            for (i = 0; i < 300; i++)
            {
                if (!InGameManager.Instance.Enemys[i].mValidState) continue;
                if (mG_ACTION_INFO.mTargetObjectServerIndex != InGameManager.Instance.Enemys[i].ObjectIndex) continue;
                if (mG_ACTION_INFO.mTargetObjectUniqueNumber != InGameManager.Instance.Enemys[i].UniqueNumber) continue;

                break;
            }

            if (i == 300) return -1;
            return i;
        }

        return -1;
    }
    #endregion

    #region Logic
    /// <summary>
    /// Advances the bullet by tTime seconds. Flying states home in on the target each frame. The
    /// destroy states wait 3 seconds so the impact effect can play, then clear mValidState so the
    /// owner can free the bullet.
    /// </summary>
    public void Logic(float tTime)
    {
        TimeForMotion += tTime;

        if (mState == (int)G_STATE.BULLET_FOR_PLAYER)
        {
            // The target is looked up again every frame; if it has left or its slot was reused,
            // the lookup fails and the bullet ends where it is.
            int iTargetClientIndex = this.GetTargetClientIndex();

            #region CHECK
            if (iTargetClientIndex == -1)
            {
                mState = (int)G_STATE.BULLET_DESTROY;
                // Setting the timer back to zero starts the linger time of the destroy state from
                // this moment.
                TimeForMotion = 0.0f;

                if (mObject != null)
                {
                    Destroy(mObject);
                    mObject = null;
                }

                try
                {
                    int iNumber = this.GET_CHARACTER_BULLET_EFFECT();
                    if (iNumber == 0) return;

                    mObject = AssetLoad.CreateCharacterBulletEffectLoad(mMasterObjectInfo_1, 1, 2, iNumber);
                    if (mObject != null)
                    {
                        mObject.name = "OBJECT";

                        mObject.transform.parent = this.transform;

                        mObject.transform.localPosition = Vector3.zero;
                        mObject.transform.localRotation = Quaternion.identity;
                        mObject.transform.localScale = Vector3.one;
                    }
                }
                catch (System.Exception e)
                {
                }

                return;
            }
            // A flying bullet lives at most 3 seconds. TimeForMotion is reset on each state
            // change, so the destroy state gets its own 3 seconds.
            if (TimeForMotion > 3.0f)
            {
                mState = (int)G_STATE.BULLET_DESTROY;
                TimeForMotion = 0.0f;

                if (mObject != null)
                {
                    Destroy(mObject);
                    mObject = null;
                }
                
                try
                {
                    int iNumber = this.GET_CHARACTER_BULLET_EFFECT();
                    if (iNumber == 0) return;

                    mObject = AssetLoad.CreateCharacterBulletEffectLoad(mMasterObjectInfo_1, 1, 2, iNumber);
                    if (mObject != null)
                    {
                        mObject.name = "OBJECT";

                        mObject.transform.parent = this.transform;

                        mObject.transform.localPosition = Vector3.zero;
                        mObject.transform.localRotation = Quaternion.identity;
                        mObject.transform.localScale = Vector3.one;
                    }
                }
                catch (System.Exception e)
                {
                }

                return;
            }
            #endregion
            #region CHECK
            Vector3 tCoord1 = new Vector3(mG_ACTION_INFO.mCoord_1[0], mG_ACTION_INFO.mCoord_1[1], mG_ACTION_INFO.mCoord_1[2]);

            Vector3 tTargetCoord1;
            float tTargetRadius;
            if (mG_ACTION_INFO.mTargetObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER)
            {
                tTargetCoord1 = InGameManager.Instance.Players[iTargetClientIndex].GetCoord1();
                // Aiming at 70% of the target's height matches the spawn height, so the bullet
                // flies toward the body rather than the ground.
                tTargetCoord1.y += InGameManager.Instance.Players[iTargetClientIndex].GetObjectHeight() * 0.7f;
                tTargetRadius = InGameManager.Instance.Players[iTargetClientIndex].GetObjectRadius();
            }
            else if (mG_ACTION_INFO.mTargetObjectSort == (int)DefineItem.C_OBJECT_SORT_NPC)
            {
                tTargetCoord1 = InGameManager.Instance.Npcs[iTargetClientIndex].GetCoord1();
                tTargetCoord1.y += InGameManager.Instance.Npcs[iTargetClientIndex].GetObjectHeight() * 0.7f;
                tTargetRadius = InGameManager.Instance.Npcs[iTargetClientIndex].GetObjectRadius();
            }
            else
            {
                tTargetCoord1 = InGameManager.Instance.Enemys[iTargetClientIndex].GetCoord1();
                tTargetCoord1.y += InGameManager.Instance.Enemys[iTargetClientIndex].GetObjectHeight() * 0.7f;
                tTargetRadius = InGameManager.Instance.Enemys[iTargetClientIndex].GetObjectRadius();
            }

            Transform    tTransform = this.gameObject.transform;
            // The transform is moved to the position from the previous step before the new step is
            // worked out, so what is drawn trails the logical position by one frame.
            tTransform.position = tCoord1;
            // When the target is straight above or below, the look direction is left as it was, so
            // the stored heading stays as set at spawn or on the last frame.
            if ((tTargetCoord1.x != tCoord1.x) || (tTargetCoord1.z != tCoord1.z))
            {
                tTransform.forward = (tTargetCoord1 - tCoord1).normalized;
                // The heading is written back so that mFront follows the homing direction in
                // degrees around Y, the same unit Set reads it in.
                mG_ACTION_INFO.mFront = tTransform.eulerAngles.y;
            }

            Vector3 tVector3 = tTargetCoord1 - tCoord1;
            // A hit counts when the gap between centre and target surface is shorter than one
            // frame of travel, so a fast bullet cannot step past the target. Example: speed 22.5
            // and a frame of 0.02 s give 0.45 units, so with radius 0.5 a centre distance under
            // 0.95 is a hit.
            if (tVector3.magnitude - tTargetRadius < mG_ACTION_INFO.mSpeed * tTime)
            {
                // Only the client whose slot 0 player fired this bullet sends the hit, so one
                // player bullet produces one report instead of one from every client that draws
                // it.
                if ((mMasterObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER) && (mMasterObjectServerIndex == InGameManager.Instance.Players[0].ObjectIndex) && (mMasterObjectUniqueNumber == InGameManager.Instance.Players[0].UniqueNumber))
                {
                    S02_NETWORK_OBJECT.Instance.T_HIT(1, InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2], mG_ACTION_INFO.mTargetObjectSort, mG_ACTION_INFO.mTargetObjectServerIndex, mG_ACTION_INFO.mTargetObjectUniqueNumber, mG_ACTION_INFO.mIndex, mG_ACTION_INFO.mSkillIndex);
                }

                mState = (int)G_STATE.BULLET_DESTROY;
                TimeForMotion = 0.0f;

                if (mObject != null)
                {
                    Destroy(mObject);
                    mObject = null;
                }

                try
                {
                    int iNumber = this.GET_CHARACTER_BULLET_EFFECT();
                    if (iNumber == 0) return;

                    mObject = AssetLoad.CreateCharacterBulletEffectLoad(mMasterObjectInfo_1, 1, 2, iNumber);
                    if (mObject != null)
                    {
                        mObject.name = "OBJECT";

                        mObject.transform.parent = this.transform;

                        mObject.transform.localPosition = Vector3.zero;
                        mObject.transform.localRotation = Quaternion.identity;
                        mObject.transform.localScale = Vector3.one;
                    }
                }
                catch (System.Exception e)
                {   
                }

                return;
            }

            // The step is one frame of travel toward the raised target point, so the bullet also
            // climbs or drops toward it.
            Vector3 tCoord2 = tCoord1 + tVector3.normalized * (mG_ACTION_INFO.mSpeed * tTime);
            // Only player bullets test the path against walls, with a 0.15 margin; enemy bullets
            // keep flying until they hit, lose the target or time out.
            if (!S04_UTILITY_OBJECT.Instance.CHECK_MOVE_POSSIBLE_FOR_BULLET(tCoord1, tCoord2, 0.15f))
            {
                mState = (int)G_STATE.BULLET_DESTROY;
                TimeForMotion = 0.0f;

                if (mObject != null)
                {
                    Destroy(mObject);
                    mObject = null;
                }
                
                try
                {
                    int iNumber = this.GET_CHARACTER_BULLET_EFFECT();
                    if (iNumber == 0) return;

                    mObject = AssetLoad.CreateCharacterBulletEffectLoad(mMasterObjectInfo_1, 1, 2, iNumber);
                    if (mObject != null)
                    {
                        mObject.name = "OBJECT";

                        mObject.transform.parent = this.transform;

                        mObject.transform.localPosition = Vector3.zero;
                        mObject.transform.localRotation = Quaternion.identity;
                        mObject.transform.localScale = Vector3.one;
                    }
                }
                catch (System.Exception e)
                {
                }

                return;
            }

            mG_ACTION_INFO.mCoord_1[0] = tCoord2.x;
            mG_ACTION_INFO.mCoord_1[1] = tCoord2.y;
            mG_ACTION_INFO.mCoord_1[2] = tCoord2.z;
            #endregion
        }
        else if (mState == (int)G_STATE.BULLET_FOR_ENEMY)
        {
            int iTargetClientIndex = this.GetTargetClientIndex();

            #region CHECK
            if (iTargetClientIndex == -1)
            {
                // Monster bullets use their own destroy state and swap the flying effect for the
                // second monster effect at the current position.
                mState = (int)G_STATE.BULLET_DESTROY_FOR_MONSTER;
                TimeForMotion = 0.0f;

                if (mObject != null)
                {
                    Destroy(mObject);
                    mObject = null;
                }
                
                try
                {
                    // Effect 02 is the impact visual, picked by the monster's 3D data number and
                    // the action index, like effect 01 in Set.
                    mObject = AssetLoad.CreateMonsterBullet_02_EffectLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), mG_ACTION_INFO.mIndex);
                    if (mObject != null)
                    {
                        mObject.name = "OBJECT";

                        mObject.transform.parent = this.transform;

                        mObject.transform.localPosition = Vector3.zero;
                        mObject.transform.localRotation = Quaternion.identity;
                        mObject.transform.localScale = Vector3.one;
                    }
                }
                catch (System.Exception e)
                {
                }

                return;
            }
            if (TimeForMotion > 3.0f)
            {
                mState = (int)G_STATE.BULLET_DESTROY_FOR_MONSTER;
                TimeForMotion = 0.0f;

                if (mObject != null)
                {
                    Destroy(mObject);
                    mObject = null;
                }
                
                try
                {
                    mObject = AssetLoad.CreateMonsterBullet_02_EffectLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), mG_ACTION_INFO.mIndex);
                    if (mObject != null)
                    {
                        mObject.name = "OBJECT";

                        mObject.transform.parent = this.transform;

                        mObject.transform.localPosition = Vector3.zero;
                        mObject.transform.localRotation = Quaternion.identity;
                        mObject.transform.localScale = Vector3.one;
                    }
                }
                catch (System.Exception e)
                {
                }

                return;
            }
            #endregion
            #region CHECK
            Vector3 tCoord1 = new Vector3(mG_ACTION_INFO.mCoord_1[0], mG_ACTION_INFO.mCoord_1[1], mG_ACTION_INFO.mCoord_1[2]);

            Vector3 tTargetCoord1;
            float tTargetRadius;
            if (mG_ACTION_INFO.mTargetObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER)
            {
                tTargetCoord1 = InGameManager.Instance.Players[iTargetClientIndex].GetCoord1();
                tTargetCoord1.y += InGameManager.Instance.Players[iTargetClientIndex].GetObjectHeight() * 0.7f;
                tTargetRadius = InGameManager.Instance.Players[iTargetClientIndex].GetObjectRadius();
            }
            else if (mG_ACTION_INFO.mTargetObjectSort == (int)DefineItem.C_OBJECT_SORT_NPC)
            {
                tTargetCoord1 = InGameManager.Instance.Npcs[iTargetClientIndex].GetCoord1();
                tTargetCoord1.y += InGameManager.Instance.Npcs[iTargetClientIndex].GetObjectHeight() * 0.7f;
                tTargetRadius = InGameManager.Instance.Npcs[iTargetClientIndex].GetObjectRadius();
            }
            else
            {
                tTargetCoord1 = InGameManager.Instance.Enemys[iTargetClientIndex].GetCoord1();
                tTargetCoord1.y += InGameManager.Instance.Enemys[iTargetClientIndex].GetObjectHeight() * 0.7f;
                tTargetRadius = InGameManager.Instance.Enemys[iTargetClientIndex].GetObjectRadius();
            }

            Transform    tTransform = this.gameObject.transform;
            tTransform.position = tCoord1;
            if ((tTargetCoord1.x != tCoord1.x) || (tTargetCoord1.z != tCoord1.z))
            {
                tTransform.forward = (tTargetCoord1 - tCoord1).normalized;
                mG_ACTION_INFO.mFront = tTransform.eulerAngles.y;
            }

            Vector3 tVector3 = tTargetCoord1 - tCoord1;
            if (tVector3.magnitude - tTargetRadius < mG_ACTION_INFO.mSpeed * tTime)
            {
                // For enemy bullets the report comes from the struck side: only the client whose
                // slot 0 player is the target sends it, with hit type 2 and the shooter as the
                // other object.
                if ((mG_ACTION_INFO.mTargetObjectSort == (int)DefineItem.C_OBJECT_SORT_PLAYER) && (mG_ACTION_INFO.mTargetObjectServerIndex == InGameManager.Instance.Players[0].ObjectIndex) && (mG_ACTION_INFO.mTargetObjectUniqueNumber == InGameManager.Instance.Players[0].UniqueNumber))
                {
                    S02_NETWORK_OBJECT.Instance.T_HIT(2, InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[0], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[1], InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mCoord_1[2], mMasterObjectSort, mMasterObjectServerIndex, mMasterObjectUniqueNumber, mG_ACTION_INFO.mIndex, mG_ACTION_INFO.mSkillIndex);
                }

                mState = (int)G_STATE.BULLET_DESTROY_FOR_MONSTER;
                TimeForMotion = 0.0f;

                if (mObject != null)
                {
                    Destroy(mObject);
                    mObject = null;
                }
                
                try
                {
                    mObject = AssetLoad.CreateMonsterBullet_02_EffectLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(mMasterObjectInfo_1), mG_ACTION_INFO.mIndex);
                    if (mObject != null)
                    {
                        mObject.name = "OBJECT";

                        mObject.transform.parent = this.transform;

                        mObject.transform.localPosition = Vector3.zero;
                        mObject.transform.localRotation = Quaternion.identity;
                    }
                }
                catch (System.Exception e)
                {
                }

                return;
            }

            // An enemy bullet only moves after the hit test fails, so it never steps past the
            // target in the same frame.
            Vector3 tCoord2 = tCoord1 + tVector3.normalized * (mG_ACTION_INFO.mSpeed * tTime);
            mG_ACTION_INFO.mCoord_1[0] = tCoord2.x;
            mG_ACTION_INFO.mCoord_1[1] = tCoord2.y;
            mG_ACTION_INFO.mCoord_1[2] = tCoord2.z;
            #endregion
        }
        else if (mState == (int)G_STATE.BULLET_DESTROY)
        {
            // Once 3 seconds have passed in the destroy state, the bullet reports itself inactive
            // and stops being updated as a live bullet.
            if (TimeForMotion >= 3.0f)
            {
                mValidState = false;
            }
        }
        else if (mState == (int)G_STATE.BULLET_DESTROY_FOR_MONSTER)
        {
            if (TimeForMotion >= 3.0f)
            {
                mValidState = false;
            }
        }
        else
        {
            // An unknown or NONE state turns the bullet inactive at once, so a bullet that was
            // never Set does not linger.
            mValidState = false;
        }
    }
    #endregion

}
