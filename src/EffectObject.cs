/*
 * Keeps one visual effect attached to a game object and decides when that effect should end. Set
 * records the owner (an object kind plus a server index and a unique number) and the triggering
 * action, then LoadPrefab picks a prefab by mSortValue_1, instantiates it and usually parents it
 * under the owner's transform. Logic is given elapsed time each tick and adds it to TimeForMotion.
 * It clears mValidState when the instance has vanished, the owner is no longer in InGameManager's
 * arrays, the owner's action has changed, or a per-kind time limit has passed. Off clears the
 * fields and destroys the instance, and Initialize must run before the first Set.
 */
using System;
using UnityEngine;

public class EffectObject : MonoBehaviour
{
    /*
     User Define
    */

    public bool mValidState;
    /// <summary>
    /// Selects the branch in both LoadPrefab and Logic: which prefab is loaded, which owner array
    /// it hangs under, and which rule ends it.
    /// </summary>
    public int mSortValue_1;
    /// <summary>
    /// Subtype within that branch, for example the blood size in cases 9 to 11, the buff slot in
    /// case 8, or the common effect in case 13.
    /// </summary>
    public int mSortValue_2;
    /// <summary>
    /// Owner slot exactly as passed to Set. getSkillBuffEffectPath and the community effect of case
    /// 13 index Players with this stored value instead of searching for the owner again.
    /// </summary>
    public int mMasterClientIndex;
    /// <summary>
    /// Chooses the InGameManager array that GetMasterClientIndex searches: 1 Players, 2 Npcs, 3
    /// Enemys, 4 Items. Any other value makes the search return -1.
    /// </summary>
    public int mMasterObjectSort;
    /// <summary>
    /// Together with the unique number below, this must match a live entry for the owner to be
    /// found. An entry that has the same object index but a different unique number is not treated
    /// as the owner.
    /// </summary>
    public int mMasterObjectServerIndex;
    public int mMasterObjectUniqueNumber;
    public G_ACTION_INFO mG_ACTION_INFO;
    /// <summary>
    /// Time accumulated from Logic's tTime since the last Set. Set, Initialize and Off reset it to
    /// zero.
    /// </summary>
    public float TimeForMotion;

    /// <summary>
    /// The instantiated effect. It is null when nothing was loaded or after Off, and Logic treats
    /// null as the effect having ended.
    /// </summary>
    private GameObject mObject;

    /// <summary>
    /// Puts the slot into its empty state and creates the G_ACTION_INFO that later Set calls copy
    /// into. It returns true in every case.
    /// </summary>
    public bool Initialize()
    {
        mValidState = false;
        mSortValue_1 = 0;
        mSortValue_2 = 0;
        mMasterObjectSort = 0;
        mMasterObjectServerIndex = 0;
        mMasterObjectUniqueNumber = 0;
        // Set calls Assign on this instance rather than replacing it, so the first Set depends on
        // this allocation having happened.
        mG_ACTION_INFO = new G_ACTION_INFO();
        mG_ACTION_INFO.Initialize();
        TimeForMotion = 0f;
        mObject = null;
        return true;
    }

    /// <summary>
    /// Arms the slot. It marks the slot valid, copies the owner identity and action, restarts the
    /// timer and loads the prefab straight away, so when Set returns mObject is either attached or
    /// null.
    /// </summary>
    public void Set(int tSortValue_1, int tSortValue_2, int tMasterClientIndex, int tMasterObjectSort, int tMasterObjectServerIndex,
                    int tMasterObjectUniqueNumber, G_ACTION_INFO tG_ACTION_INFO)

    {
        mValidState = true;
        mSortValue_1 = tSortValue_1;
        mSortValue_2 = tSortValue_2;
        mMasterClientIndex = tMasterClientIndex;
        mMasterObjectSort = tMasterObjectSort;
        mMasterObjectServerIndex = tMasterObjectServerIndex;
        mMasterObjectUniqueNumber = tMasterObjectUniqueNumber;
        mG_ACTION_INFO.Assign(tG_ACTION_INFO);
        // The timer restarts here, so every duration checked in Logic counts from this Set.
        TimeForMotion = 0f;
        // LoadPrefab reads the fields assigned above, including the owner identity used by
        // GetMasterClientIndex, so it has to come after them.
        LoadPrefab();
    }

    /// <summary>
    /// Clears the slot and releases its effect instance. mMasterClientIndex and mG_ACTION_INFO keep
    /// their values until the next Set overwrites them.
    /// </summary>
    public void Off()
    {
        mValidState = false;
        mSortValue_1 = 0;
        mSortValue_2 = 0;
        mMasterObjectSort = 0;
        mMasterObjectServerIndex = 0;
        mMasterObjectUniqueNumber = 0;
        TimeForMotion = 0f;

        // On a slot with no instance, Off only resets the fields.
        if (mObject != null)
        {
            // In asset-bundle mode the instance is removed at once with DestroyImmediate, with
            // true allowing assets to be destroyed. Otherwise Destroy defers the removal to the
            // end of the current frame.
            if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                DestroyImmediate(mObject, true);
            else
                Destroy(mObject);

            // Nulling the reference makes a repeated Off skip the destroy step.
            mObject = null;
        }
    }

    /// <summary>
    /// Finds the owner's current slot by scanning the array chosen by mMasterObjectSort for a valid
    /// entry whose ObjectIndex and UniqueNumber both equal the stored pair. The loop breaks with i
    /// on the match; if it runs to the end, i equals the bound and -1 comes back. Example: kind 3,
    /// server index 42 and unique number 7, held at Enemys[5], returns 5. A cleared slot or an
    /// unknown kind also returns -1.
    /// </summary>
    public int GetMasterClientIndex()
    {
        if (mValidState == false)
            return -1;

        int i = 0;

        if (mMasterObjectSort == 1)
        {
            // Players and Enemys are scanned over 300 entries, Npcs and Items over 100. Each bound
            // is repeated in the test after its loop, so changing one means changing both.
            for (i = 0; i < 300; i++)
            {
                if (InGameManager.Instance.Players[i].mValidState == false)
                    continue;

                if (mMasterObjectServerIndex == InGameManager.Instance.Players[i].ObjectIndex && mMasterObjectUniqueNumber == InGameManager.Instance.Players[i].UniqueNumber)
                    break;
            }

            // i reaches 300 only when nothing matched, because a match breaks out earlier.
            if (i == 300)
                return -1;

            return i;
        }
        else if (mMasterObjectSort == 2)
        {
            for (i = 0; i < 100; i++)
            {
                if (InGameManager.Instance.Npcs[i].mValidState == false)
                    continue;

                if (mMasterObjectServerIndex == InGameManager.Instance.Npcs[i].ObjectIndex && mMasterObjectUniqueNumber == InGameManager.Instance.Npcs[i].UniqueNumber)
                    break;
            }

            if (i == 100)
                return -1;

            return i;
        }
        else if (mMasterObjectSort == 3)
        {
            for (i = 0; i < 300; i++)
            {
                if (InGameManager.Instance.Enemys[i].mValidState == false)
                    continue;

                if (mMasterObjectServerIndex == InGameManager.Instance.Enemys[i].ObjectIndex && mMasterObjectUniqueNumber == InGameManager.Instance.Enemys[i].UniqueNumber)
                    break;
            }

            if (i == 300)
                return -1;

            return i;
        }
        else if (mMasterObjectSort == 4)
        {
            for (i = 0; i < 100; i++)
            {
                if (InGameManager.Instance.Items[i].mValidState == false)
                    continue;

                if (mMasterObjectServerIndex == InGameManager.Instance.Items[i].ObjectIndex && mMasterObjectUniqueNumber == InGameManager.Instance.Items[i].UniqueNumber)
                    break;
            }

            if (i == 100)
                return -1;

            return i;
        }

        // Reached only for kinds other than 1 to 4.
        return -1;
    }

    /// <summary>
    /// Translates the stored action index into a character effect number for
    /// CreateCharacterEffectLoad using a fixed table; for example, index 16 gives 4 and index 61
    /// gives 1. Indexes 50 and 97 both give 51. Indexes not listed, such as 19, fall through to 0.
    /// </summary>
    public int GET_CHARACTER_MOTION_EFFECT()
    {
        if (mG_ACTION_INFO.mIndex == 16)
            return 4;
        else if (mG_ACTION_INFO.mIndex == 17)
            return 5;
        else if (mG_ACTION_INFO.mIndex == 18)
            return 6;
        else if (mG_ACTION_INFO.mIndex == 20)
            return 7;
        else if (mG_ACTION_INFO.mIndex == 21)
            return 8;
        else if (mG_ACTION_INFO.mIndex == 22)
            return 9;
        else if (mG_ACTION_INFO.mIndex == 24)
            return 10;
        else if (mG_ACTION_INFO.mIndex == 25)
            return 11;
        else if (mG_ACTION_INFO.mIndex == 26)
            return 12;
        else if (mG_ACTION_INFO.mIndex == 32)
            return 17;
        else if (mG_ACTION_INFO.mIndex == 34)
            return 101;
        else if (mG_ACTION_INFO.mIndex == 35)
            return 102;
        else if (mG_ACTION_INFO.mIndex == 36)
            return 103;
        else if (mG_ACTION_INFO.mIndex == 37)
            return 104;
        else if (mG_ACTION_INFO.mIndex == 38)
            return 105;
        else if (mG_ACTION_INFO.mIndex == 40)
            return 19;
        else if (mG_ACTION_INFO.mIndex == 49)
            return 15;
        else if (mG_ACTION_INFO.mIndex == 50)
            return 50;
        else if (mG_ACTION_INFO.mIndex == 51)
            return 51;
        else if (mG_ACTION_INFO.mIndex == 53)
            return 53;
        else if (mG_ACTION_INFO.mIndex == 56)
            return 16;
        else if (mG_ACTION_INFO.mIndex == 57)
            return 18;
        else if (mG_ACTION_INFO.mIndex == 58)
            return 60;
        else if (mG_ACTION_INFO.mIndex == 59)
            return 61;
        else if (mG_ACTION_INFO.mIndex == 60)
            return 62;
        else if (mG_ACTION_INFO.mIndex == 61)
            return 1;
        else if (mG_ACTION_INFO.mIndex == 62)
            return 21;
        else if (mG_ACTION_INFO.mIndex == 63)
            return 22;
        else if (mG_ACTION_INFO.mIndex == 64)
            return 23;
        else if (mG_ACTION_INFO.mIndex == 65)
            return 24;
        else if (mG_ACTION_INFO.mIndex == 66)
            return 25;
        else if (mG_ACTION_INFO.mIndex == 67)
            return 26;
        else if (mG_ACTION_INFO.mIndex == 68)
            return 27;
        else if (mG_ACTION_INFO.mIndex == 69)
            return 28;
        else if (mG_ACTION_INFO.mIndex == 70)
            return 29;
        else if (mG_ACTION_INFO.mIndex == 71)
            return 66;
        else if (mG_ACTION_INFO.mIndex == 72)
            return 67;
        else if (mG_ACTION_INFO.mIndex == 73)
            return 88;
        else if (mG_ACTION_INFO.mIndex == 74)
            return 91;
        else if (mG_ACTION_INFO.mIndex == 75)
            return 92;
        else if (mG_ACTION_INFO.mIndex == 76)
            return 30;
        else if (mG_ACTION_INFO.mIndex == 77)
            return 31;
        else if (mG_ACTION_INFO.mIndex == 78)
            return 32;
        else if (mG_ACTION_INFO.mIndex == 79)
            return 33;
        else if (mG_ACTION_INFO.mIndex == 80)
            return 34;
        else if (mG_ACTION_INFO.mIndex == 81)
            return 68;
        else if (mG_ACTION_INFO.mIndex == 82)
            return 69;
        else if (mG_ACTION_INFO.mIndex == 83)
            return 89;
        else if (mG_ACTION_INFO.mIndex == 84)
            return 93;
        else if (mG_ACTION_INFO.mIndex == 85)
            return 94;
        else if (mG_ACTION_INFO.mIndex == 86)
            return 35;
        else if (mG_ACTION_INFO.mIndex == 87)
            return 38;
        else if (mG_ACTION_INFO.mIndex == 88)
            return 41;
        else if (mG_ACTION_INFO.mIndex == 89)
            return 42;
        else if (mG_ACTION_INFO.mIndex == 90)
            return 45;
        else if (mG_ACTION_INFO.mIndex == 91)
            return 70;
        else if (mG_ACTION_INFO.mIndex == 92)
            return 73;
        else if (mG_ACTION_INFO.mIndex == 93)
            return 90;
        else if (mG_ACTION_INFO.mIndex == 94)
            return 95;
        else if (mG_ACTION_INFO.mIndex == 95)
            return 98;
        else if (mG_ACTION_INFO.mIndex == 97)
            return 51;
        else if (mG_ACTION_INFO.mIndex == 109)	      // ACTION_PUSH_BUTTON
            return 109;
        else if (mG_ACTION_INFO.mIndex == 110)
            return 110;
        else if (mG_ACTION_INFO.mIndex == 111)
            return 111;

        // Zero is the no-effect result that LoadPrefab's case 1 checks before loading anything.
        return 0;
    }

    public int GET_NPC_MOTION_EFFECT()
    {


        return 0;
    }

    /// <summary>
    /// Monster action indexes 5, 8 and 1 map to the same effect number, and every other index
    /// returns 0. For a zero result, LoadPrefab's case 3 loads nothing unless the monster is a
    /// guard.
    /// </summary>
    public int GET_MONSTER_MOTION_EFFECT()
    {
        if (mG_ACTION_INFO.mIndex == 5)     //Attack_Fire_17
            return 5;
        else if (mG_ACTION_INFO.mIndex == 8) //Death_18
            return 8;
        else if (mG_ACTION_INFO.mIndex == 1) //Hit_Back 108
            return 1;

        return 0;
    }

    public int GET_ITEM_MOTION_EFFECT()
    {


        return 0;
    }

    /// <summary>
    /// Creates the effect instance for the current mSortValue_1 and attaches it. mObject stays null
    /// when the owner cannot be found, no effect number applies, or loading fails. Every branch
    /// first needs GetMasterClientIndex to succeed. Most branches load inside a try with an empty
    /// catch: an exception ends the branch silently and leaves mObject holding whatever was
    /// assigned before the throw.
    /// </summary>
    public void LoadPrefab()
    {
        int tMasterClientIndex;
        int tEffectNumber;
        string path;
        Vector3 tVector;
        string skillIcon;                               // skillBuff에 들어갈 프리팹 파일 이름
        int skillTypeIndex;

        // Values 1 to 14 each have a branch. For any other value nothing is created, and Logic's
        // default clears mValidState on the next tick.
        switch (mSortValue_1)
        {
            case 1:
                // The returned index belongs to the array chosen by mMasterObjectSort, while this
                // branch reads Players with it. It names the right player only when
                // mMasterObjectSort is 1. The same pairing applies to Npcs in case 10 and Enemys
                // in cases 3 and 11.
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                if ((tEffectNumber = GET_CHARACTER_MOTION_EFFECT()) == 0)
                    return;

                try
                {
                    // The first tribe entry of the owner's avatar selects whose effect set is
                    // loaded, and every character load in this method passes 1 as the second
                    // argument.
                    mObject = AssetLoad.CreateCharacterEffectLoad(InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mTribe[0], 1, tEffectNumber);

                    // Inside the try, break leaves the switch directly, so a failed load ends
                    // LoadPrefab with mObject null.
                    if (mObject == null)
                        break;

                    mObject.name = "CHARACTER_EFFECT";

                    // Puts the instance on the layer named EFFECT through S04_UTILITY_OBJECT
                    // before it is parented.
                    S04_UTILITY_OBJECT.Instance.SetChildEffectLayer(mObject, "EFFECT");

                    // Parenting first and then resetting the local position, rotation and scale
                    // places the effect at the owner's origin, aligned with the owner, and keeps
                    // it moving with the owner afterwards.
                    mObject.transform.parent = InGameManager.Instance.Players[tMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            case 2:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                if ((tEffectNumber = GET_NPC_MOTION_EFFECT()) == 0)
                    return;

                break;
            case 3:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                // A guard monster, tested with mSortValue_2, always gets effect 7 whatever the
                // action. Otherwise the monster action table decides.
                if (S03_DATA_OBJECT.Instance.CHECK_GUARD_MONSTER(mSortValue_2) == true)
                    tEffectNumber = 7;
                else
                    tEffectNumber = GET_MONSTER_MOTION_EFFECT();

                if (tEffectNumber == 0)
                    return;

                try
                {
                    // Effect 1 uses a shared production prefab loaded by name instead of the
                    // monster's own set. Asset-bundle mode uses the bare asset name and the other
                    // mode a folder-prefixed path, the same split that every path below follows.
                    if (tEffectNumber == 1)
                    {
                        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                            path = "m_Production";
                        else
                            path = "MONSTER_PRODUTION/m_Production";

                        mObject = AssetLoad.CreateCommonNameEffect(path);
                    }
                    else
                        mObject = AssetLoad.CreateMonsterEffectLoad(S03_DATA_OBJECT.Instance.GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(InGameManager.Instance.Enemys[tMasterClientIndex].MonsterInfo.mIndex), tEffectNumber);

                    if (mObject == null)
                        break;

                    mObject.name = "MONSTER_EFFECT";

                    mObject.transform.parent = InGameManager.Instance.Enemys[tMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;

                    // Only effect 1 is stretched to the monster's radius on X and Z, with the
                    // height kept at 1; a radius of 3 gives a scale of (3, 1, 3). The other
                    // monster effects keep the scale they were created with.
                    if (tEffectNumber == 1)
                        mObject.transform.localScale = new Vector3(S03_DATA_OBJECT.Instance.GetMonsterObjectRadius(InGameManager.Instance.Enemys[tMasterClientIndex].MonsterInfo.mIndex), 1f, S03_DATA_OBJECT.Instance.GetMonsterObjectRadius(InGameManager.Instance.Enemys[tMasterClientIndex].MonsterInfo.mIndex));
                }
                catch (System.Exception)
                {
                }
                break;
            case 4:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                if ((tEffectNumber = GET_ITEM_MOTION_EFFECT()) == 0)
                    return;

                break;
            case 5:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                // Cases 5, 6 and 7 load fixed character effects 2, 3 and 3 instead of using the
                // action table. Case 5 also skips the layer call, and Logic gives the three cases
                // different time limits.
                tEffectNumber = 2;

                try
                {
                    mObject = AssetLoad.CreateCharacterEffectLoad(InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mTribe[0], 1, tEffectNumber);

                    if (mObject == null)
                        break;

                    mObject.name = "CHARACTER_EFFECT";

                    mObject.transform.parent = InGameManager.Instance.Players[tMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            case 6:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                tEffectNumber = 3;

                try
                {
                    mObject = AssetLoad.CreateCharacterEffectLoad(InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mTribe[0], 1, tEffectNumber);

                    if (mObject == null)
                        break;

                    mObject.name = "CHARACTER_EFFECT";

                    S04_UTILITY_OBJECT.Instance.SetChildEffectLayer(mObject, "EFFECT");

                    mObject.transform.parent = InGameManager.Instance.Players[tMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            case 7:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                tEffectNumber = 3;

                try
                {
                    mObject = AssetLoad.CreateCharacterEffectLoad(InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mTribe[0], 1, tEffectNumber);

                    if (mObject == null)
                        break;

                    mObject.name = "CHARACTER_EFFECT";

                    S04_UTILITY_OBJECT.Instance.SetChildEffectLayer(mObject, "EFFECT");

                    mObject.transform.parent = InGameManager.Instance.Players[tMasterClientIndex].transform;
                    mObject.transform.localPosition = Vector3.zero;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            case 8:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                // Default character effect number, used when the buff slot has no named prefab.
                skillTypeIndex = 14;

                try
                {
                    tMasterClientIndex = GetMasterClientIndex();

                    if (tMasterClientIndex == -1)
                        break;

                    // A buff slot with a named prefab, which here is only slot 9, loads that
                    // prefab by name. Every other slot gets character effect 14.
                    skillIcon = getSkillBuffEffectPath(mSortValue_2);

                    if (string.IsNullOrEmpty(skillIcon) == true)
                        mObject = AssetLoad.CreateCharacterEffectLoad(InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mTribe[0], 1, skillTypeIndex);
                    else
                        mObject = AssetLoad.CreateCommonNameEffect(skillIcon);

                    if (mObject == null)
                        break;

                    mObject.name = "CHARACTER_EFFECT";
                    
                    S04_UTILITY_OBJECT.Instance.SetChildEffectLayer(mObject, "EFFECT");

                    mObject.transform.parent = InGameManager.Instance.Players[tMasterClientIndex].transform;

                    // Slot 9 is raised 1.2 units above the owner's origin; other buff effects sit
                    // at the origin.
                    if(mSortValue_2 == 9)
                    {
                        mObject.transform.localPosition = new Vector3(0f, 1.2f, 0f);
                    }
                    else
                    {
                        mObject.transform.localPosition = Vector3.zero;
                    }
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            case 9:
                // Cases 9, 10 and 11 share one recipe. They differ only in the array the owner is
                // read from (Players, Npcs or Enemys) and in the instance name.
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                try
                {
                    //mSortValue_2 1 = small, 2 = medium, otherwise = large

                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                    {
                        if (mSortValue_2 == 1)
                            path = "bloodhit_small";
                        else if (mSortValue_2 == 2)
                            path = "bloodhit_medium";
                        else
                            path = "bloodhit_large";
                    }
                    else
                    {
                        if (mSortValue_2 == 1)
                            path = "03_bloodhit/prefabs/bloodhit_small";
                        else if (mSortValue_2 == 2)
                            path = "03_bloodhit/prefabs/bloodhit_medium";
                        else
                            path = "03_bloodhit/prefabs/bloodhit_large";
					}

                    // Blood prefabs go through CreateCommonEffect, unlike the by-name loads used
                    // for the other common effects.
                    mObject = AssetLoad.CreateCommonEffect(path);

                    if (mObject == null)
                        break;

                    // Random.Range with integer arguments excludes the upper bound, so it yields
                    // -100 to 100 and the factor spans -1 to 1 in steps of 0.01. x therefore falls
                    // within half the owner's radius on either side of centre.
                    tVector.x = UnityEngine.Random.Range(-100, 101) * 0.01f * (InGameManager.Instance.Players[tMasterClientIndex].GetObjectRadius() * 0.5f);
                    // The height is centred at 70 percent of the owner's height with the same
                    // random spread, and z puts the splash just outside the radius. Example:
                    // radius 2 and height 1.8 give x in [-1, 1], y in [0.26, 2.26] and z = 2.1.
                    tVector.y = (InGameManager.Instance.Players[tMasterClientIndex].GetObjectHeight() * 0.7f) + (UnityEngine.Random.Range(-100, 101) * 0.01f * (InGameManager.Instance.Players[tMasterClientIndex].GetObjectRadius() * 0.5f));
                    tVector.z = InGameManager.Instance.Players[tMasterClientIndex].GetObjectRadius() + 0.1f;

                    mObject.name = "CHARACTER_BLOOD_EFFECT";

                    S04_UTILITY_OBJECT.Instance.SetChildEffectLayer(mObject, "EFFECT");

                    mObject.transform.parent = InGameManager.Instance.Players[tMasterClientIndex].transform;
                    // These are local coordinates, so the offset turns with the owner.
                    mObject.transform.localPosition = new Vector3(tVector.x, tVector.y, tVector.z);
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            case 10:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                try
                {
                    //mSortValue_2 1 = small, 2 = medium, otherwise = large

                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                    {
                        if (mSortValue_2 == 1)
                            path = "bloodhit_small";
                        else if (mSortValue_2 == 2)
                            path = "bloodhit_medium";
                        else
                            path = "bloodhit_large";
                    }
                    else
                    {
                        if (mSortValue_2 == 1)
                            path = "03_bloodhit/prefabs/bloodhit_small";
                        else if (mSortValue_2 == 2)
                            path = "03_bloodhit/prefabs/bloodhit_medium";
                        else
                            path = "03_bloodhit/prefabs/bloodhit_large";
					}

                    mObject = AssetLoad.CreateCommonEffect(path);

                    if (mObject == null)
                        break;

                    // Same offsets as the player branch, measured on the NPC.
                    tVector.x = UnityEngine.Random.Range(-100, 101) * 0.01f * (InGameManager.Instance.Npcs[tMasterClientIndex].GetObjectRadius() * 0.5f);
                    tVector.y = (InGameManager.Instance.Npcs[tMasterClientIndex].GetObjectHeight() * 0.7f) + (UnityEngine.Random.Range(-100, 101) * 0.01f * (InGameManager.Instance.Npcs[tMasterClientIndex].GetObjectRadius() * 0.5f));
                    tVector.z = InGameManager.Instance.Npcs[tMasterClientIndex].GetObjectRadius() + 0.1f;

                    mObject.name = "NPC_BLOOD_EFFECT";

                    S04_UTILITY_OBJECT.Instance.SetChildEffectLayer(mObject, "EFFECT");

                    mObject.transform.parent = InGameManager.Instance.Npcs[tMasterClientIndex].transform;
                    mObject.transform.localPosition = new Vector3(tVector.x, tVector.y, tVector.z);
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            case 11:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                try
                {
                    //mSortValue_2 1 = small, 2 = medium, otherwise = large

                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                    {
                        if (mSortValue_2 == 1)
                            path = "bloodhit_small";
                        else if (mSortValue_2 == 2)
                            path = "bloodhit_medium";
                        else
                            path = "bloodhit_large";
                    }
                    else
                    {
                        if (mSortValue_2 == 1)
                            path = "03_bloodhit/prefabs/bloodhit_small";
                        else if (mSortValue_2 == 2)
                            path = "03_bloodhit/prefabs/bloodhit_medium";
                        else
                            path = "03_bloodhit/prefabs/bloodhit_large";
					}

                    mObject = AssetLoad.CreateCommonEffect(path);

                    if (mObject == null)
                        break;

                    // Same offsets again, measured on the enemy.
                    tVector.x = UnityEngine.Random.Range(-100, 101) * 0.01f * (InGameManager.Instance.Enemys[tMasterClientIndex].GetObjectRadius() * 0.5f);
                    tVector.y = (InGameManager.Instance.Enemys[tMasterClientIndex].GetObjectHeight() * 0.7f) + (UnityEngine.Random.Range(-100, 101) * 0.01f * (InGameManager.Instance.Enemys[tMasterClientIndex].GetObjectRadius() * 0.5f));
                    tVector.z = InGameManager.Instance.Enemys[tMasterClientIndex].GetObjectRadius() + 0.1f;

                    mObject.name = "MONSTER_BLOOD_EFFECT";

                    S04_UTILITY_OBJECT.Instance.SetChildEffectLayer(mObject, "EFFECT");

                    mObject.transform.parent = InGameManager.Instance.Enemys[tMasterClientIndex].transform;
                    mObject.transform.localPosition = new Vector3(tVector.x, tVector.y, tVector.z);
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            // Case 12 checks that the owner exists but does not parent the instance. With no
            // parent, the local position acts as a world position, taken from S04_UTILITY_OBJECT
            // for mSortValue_2 and the action. The rotation is mFront degrees about the vertical
            // axis.
            case 12:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                try
                {
                    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                        path = "invincibility_fx_10";
                    else
                        path = "INVINCIBILITY/invincibility_fx_10";

                    mObject = AssetLoad.CreateCommonNameEffect(path);

                    if (mObject == null)
                        break;

                    mObject.name = "PARTY_SKILL_LOCATION";

                    S04_UTILITY_OBJECT.Instance.SetChildEffectLayer(mObject, "EFFECT");

                    mObject.transform.localPosition = S04_UTILITY_OBJECT.Instance.GET_PARTY_SKILL_MEMBER_LOCATION(mSortValue_2, mG_ACTION_INFO);
                    mObject.transform.localRotation = Quaternion.Euler(0f, mG_ACTION_INFO.mFront, 0f);
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            case 13:
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;

                try
                {
                    // Subtypes 1 to 7 each set a path, and subtypes 4 and 5 name the same landing
                    // asset.
                    path = null;

                    switch (mSortValue_2)
                    {
                        case 1:         // TELEPORT
                            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                                path = "teleport_FX";
                            else
                                path = "TELEPORT/teleport_FX";
                            break;
                        case 2:
                            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                                path = "FallWater";
                            else
                                path = "SWIM/FallWater";
                            break;
                        case 3:
                            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                                path = "Swim";
                            else
                                path = "SWIM/Swim";
                            break;
                        case 4:         // AIR_LANDING
                            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                                path = "Landing";
                            else
                                path = "AIR_SKILL_LANDING/Landing";
                            break;
                        case 5:     // AIR_SKILL_LANDING
                            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                                path = "Landing";
                            else
                                path = "AIR_SKILL_LANDING/Landing";
                            break;
                        // Subtype 6 is handled entirely inside this case and returns before the
                        // shared load below.
                        case 6:         // COMMUNITY
                            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                                path = "bimuzonFX";
                            else
                                path = "COMBATZONE/bimuzonFX";

                            mObject = AssetLoad.CreateCommonNameEffect(path);

                            if (mObject == null)
                                return;

                            // Sets CombatMode on the player at the stored mMasterClientIndex.
                            // Logic's case 13 ends this effect once that flag is false again.
                            InGameManager.Instance.Players[mMasterClientIndex].CombatMode = true;
                            mObject.name = "COMMON";

                            // Placed in world space at the avatar's three community coordinates
                            // and not parented, so it stays put while the player moves.
                            mObject.transform.position = new Vector3(InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mCommunityCoordInfo[0], InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mCommunityCoordInfo[1], InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mCommunityCoordInfo[2]);
                            mObject.transform.localRotation = Quaternion.identity;
                            mObject.transform.localScale = Vector3.one;

                            return;
                        case 7:         // DUMMY_AIR_LANDING
                            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                                path = "Skill_Landing";
                            else
                                path = "AIR_SKILL_LANDING/Skill_Landing";
                            break;
                    }

                    mObject = AssetLoad.CreateCommonNameEffect(path);

                    if (mObject == null)
                        break;

                    mObject.name = "COMMON";

                    // The other common effects are placed once at the player's GetCoord1 position
                    // without a parent, so they remain where they started.
                    mObject.transform.position = InGameManager.Instance.Players[tMasterClientIndex].GetCoord1();
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            case 14://무적 이펙트
                // path is cleared before the owner check, and only subtype 1 assigns it.
                path = null;
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1)
                    return;


                try
                {
                    switch (mSortValue_2)
                    {
                        case 1:
                            if(AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
                                path = "invincibility_fx_10";
                            else
                                path = "INVINCIBILITY/invincibility_fx_10";
                            break;
                    }

                    mObject = AssetLoad.CreateCommonNameEffect(path);

                    if (mObject == null)
                        break;

                    mObject.name = "COMMON";
                    // Layer 14 is set directly on the instance itself, rather than through the
                    // EFFECT layer helper used by the other branches.
                    mObject.layer = 14;
                    mObject.transform.parent = InGameManager.Instance.Players[tMasterClientIndex].transform;
                    // The world position is copied after parenting, which lands on the owner's
                    // origin, the same spot the zeroed local positions elsewhere give.
                    mObject.transform.position = InGameManager.Instance.Players[tMasterClientIndex].transform.position;
                    mObject.transform.localRotation = Quaternion.identity;
                    mObject.transform.localScale = Vector3.one;
                }
                catch (System.Exception)
                {
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Advances the effect's timer and decides whether the effect should end; it only clears
    /// mValidState and never destroys anything. Every branch first ends the effect when mObject
    /// compares equal to null, which includes an instance already destroyed, since
    /// UnityEngine.Object overloads equality. Most branches then end it when the owner cannot be
    /// found, and finally apply their own rule.
    /// </summary>
    public void Logic(float tTime)
    {
        // The time is added before any check, so the limits below include this tick.
        TimeForMotion = TimeForMotion + tTime;

        switch (mSortValue_1)
        {
            case 1:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                int tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                // Action-driven effects last only as long as the owner keeps the action they were
                // created for. A different action index on the owner ends them on the next tick.
                if (mG_ACTION_INFO.mIndex != InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mG_ACTION_INFO.mIndex)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 2:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                if (mG_ACTION_INFO.mIndex != InGameManager.Instance.Npcs[tMasterClientIndex].NpcInfo.mG_ACTION_INFO.mIndex)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 3:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                if (mG_ACTION_INFO.mIndex != InGameManager.Instance.Enemys[tMasterClientIndex].MonsterInfo.mG_ACTION_INFO.mIndex)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 4:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                if (mG_ACTION_INFO.mIndex != InGameManager.Instance.Items[tMasterClientIndex].ItemInfo.mG_ACTION_INFO.mIndex)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 5:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                // Case 5 lasts up to 10 seconds; cases 6, 7 and 14 allow 3 seconds, and the blood
                // cases 9 to 11 allow 1. The tests are strictly greater than, so with 0.25 per
                // tick a 1-second effect survives the fourth tick (total 1.0) and ends on the
                // fifth (1.25).
                if (TimeForMotion > 10f)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 6:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                if (TimeForMotion > 3f)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 7:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                if (TimeForMotion > 3f)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 8:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                // Scans the owner's 11 buff slots and ends the effect when the slot numbered
                // mSortValue_2 has a zero first entry. Example: with mSortValue_2 set to 9, the
                // effect ends once mSkillBuffInfo[9, 0] is 0, and a nonzero entry keeps it
                // running. Values outside 0 to 10 never match, so no time limit applies to them.
                for (int i = 0; i < 11; i++)
				{
                    if (InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mSkillBuffInfo[i, 0] != 0)        //Avatar serverIndex가 없으면 프리팹과 이펙트를 제거함
                        continue;

                    if (mSortValue_2 == i)
                    {
                        mValidState = false;

                        // This break only leaves the loop; the outer break then ends Logic with
                        // the slot already cleared.
                        break;
                    }
                }
                break;
            case 9:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                if (TimeForMotion > 1f)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 10:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                if (TimeForMotion > 1f)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 11:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                if (TimeForMotion > 1f)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 12:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;

                    return;
                }

                // The party effect stays only while the owner's current action index is 59; any
                // other action ends it.
                if (InGameManager.Instance.Players[tMasterClientIndex].AvatarInfo.mG_ACTION_INFO.mIndex != 59)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 13:
                if (mObject == null)
                {
                    mValidState = false;

                    return;
                }

                // Subtype 1 is purely timed and ends after 3 seconds. Because this test comes
                // first and the next one skips subtype 1, it also survives its owner disappearing.
                if (mSortValue_2 == 1 && TimeForMotion > 3f)
                {
                    mValidState = false;

                    return;
                }

                // The owner lookup runs for every subtype, but a -1 result is ignored for subtype
                // 1.
                if ((tMasterClientIndex = GetMasterClientIndex()) == -1 && mSortValue_2 != 1)
                {
                    mValidState = false;

                    return;
                }

                // Subtype 6 has no time limit and ends only when CombatMode on the stored player
                // slot is cleared.
                if (mSortValue_2 == 6 && InGameManager.Instance.Players[mMasterClientIndex].CombatMode == false)
                {
                    mValidState = false;

                    return;
                }

                // The remaining subtypes end after 3 seconds once their owner checks pass.
                if (mSortValue_2 != 1 && mSortValue_2 != 6 && TimeForMotion > 3f)
                {
                    mValidState = false;

                    return;
                }
                break;
            case 14:
                if (mObject == null)
                {
                    mValidState = false;
                    return;
                }

                tMasterClientIndex = GetMasterClientIndex();

                if (tMasterClientIndex == -1)
                {
                    mValidState = false;
                    return;
                }

                if (TimeForMotion > 3.0f)
                {
                    mValidState = false;
                    return;
                }
                break;
            default:
                // An unknown kind is ended on its first tick.
                mValidState = false;

                break;
        }
    }

    /// <summary>
    /// Returns a prefab name for a skill buff slot, or an empty string, which LoadPrefab takes as
    /// the signal to use default character effect 14. It first checks the manager, the player
    /// array, the stored mMasterClientIndex and that player's valid flag, and any failure gives an
    /// empty string. Of the listed slots 0 to 10, only slot 9 has a name, chosen by asset-bundle or
    /// folder mode like the other paths.
    /// </summary>
    string getSkillBuffEffectPath(int buffInfoTypeIndex)
    {
        if (null == InGameManager.Instance)
        {
            return string.Empty;
        }

        if (null == InGameManager.Instance.Players)
        {
            return string.Empty;
        }

        // -1 is treated as having no owner. This test uses the index given to Set, not a fresh
        // lookup.
        if (-1 == mMasterClientIndex)
        {
            return string.Empty;
        }


        if (false == InGameManager.Instance.Players[mMasterClientIndex].mValidState)
        {
            return string.Empty;
        }

        // Empty is the default, so every case that only breaks leads LoadPrefab to its default
        // effect.
        string resultPath = string.Empty;
        switch (buffInfoTypeIndex)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                {
                   // Asset-bundle mode loads by bare asset name, and the other mode uses the
                   // folder-prefixed path.
                   if( AssetBundleManager.Instance.ASSETBUNDLE_MODE == true )
                        resultPath = "hosin_skill_02";
                   else
                        resultPath = "16_hosin_skill_buff/hosin_skill_02";
                }
                break;
            case 10:
                break;
                
            default:
                break;
        }

        return resultPath;
    }
}
