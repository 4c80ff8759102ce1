/*
 * Answers lookups against the loaded item table mITEM_INFO and skill table mSKILL_INFO, derives
 * costume and pet stat bonuses from plain integers, and fills the skill table from the SKILL_INFO
 * CSV. Item and skill getters share one pattern: a bounds check, then a check that the slot at ID
 * minus one really holds that ID, then a read of one field. Failure is reported as 0, an empty
 * string or, for the lock flag, -1. Costume bonuses each pull one decimal digit out of a single
 * experience value, and the option count adds up which digits are set. Pet bonuses scale with
 * experience against a per-pet maximum from GetMaxPetExperience. LOAD_SKILL_INFO_FROM_CSV must run
 * before any skill getter, since it is what allocates and fills mSKILL_INFO.
 */
using System;
using System.Linq;
using UnityEngine;

public partial class S03_DATA_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Returns the second element of the item's type pair. The same two-step validation opens every
    /// item getter below, and a 0 result cannot be told apart from a genuine stored 0.
    /// </summary>
    public int GET_TYPE_INFO_2_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        // The table is addressed by ID minus one, so item 1 sits in slot 0. A slot whose stored
        // mIndex differs from the requested ID is treated as holding no row for it.
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }

        // This is the same value that CHECK_EQUIP_ITEM_INDEX switches on to decide whether an item
        // can be equipped.
        return mITEM_INFO[tItemNumber - 1].mTypeInfo[1]; // 해당 아이템의 타입(2)를 리턴한다
    }

    public int GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }

        return mITEM_INFO[tItemNumber - 1].m2DDataNumber; // 해당 아이템의 2D 데이터 번호를 리턴한다
    }

    public int GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }

        return mITEM_INFO[tItemNumber - 1].m3DDataNumber; // 해당 아이템의 3D 데이터 번호를 리턴한다
    }

    public int GET_LEVEL_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mLevel;
    }

    /// <summary>
    /// Returns element 0 of the item's equip pair; the next getter returns element 1 of the same
    /// array.
    /// </summary>
    public int GET_EQUIP_INFO_1_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mEquipInfo[0];
    }

    public int GET_EQUIP_INFO_2_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mEquipInfo[1];
    }

    /// <summary>
    /// Buy and sell cost are separate fields. Each reports 0 for an invalid ID, which looks the
    /// same as a stored cost of 0.
    /// </summary>
    public int GET_BUY_COST_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mBuyCost;
    }


    public int GET_SELL_COST_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mSellCost;
    }

    public int GET_VITALITY_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mVitality;
    }

    public int GET_KI_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mKi;
    }

    public int GET_STRENGTH_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mStrength;
    }

    public int GET_WISDOM_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mWisdom;
    }

    public int GET_LIFE_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }

        // 사용안함 여기에서.
        return 0;
    }

    public int GET_MANA_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }

        // 사용안함 여기에서......
        return 0;
    }

    public int GET_ATTACK_POWER_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mAttackPower;
    }

    public int GET_DEFENSE_POWER_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mDefensePower;
    }

    public int GET_ATTACK_SUCCESS_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mAttackSuccess;
    }

    public int GET_ATTACK_BLOCK_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mAttackBlock;
    }

    public int GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mElementAttackPower;
    }

    public int GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mElementDefensePower;
    }

    public int GET_CRITICAL_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mCritical;
    }

    /// <summary>
    /// If the result is 0, passing it on to a skill getter also yields that getter's failure value,
    /// because 0 is below every skill getter's range.
    /// </summary>
    public int GET_SKILLNUMBER_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mGainSkillNumber;
    }

    /// <summary>
    /// Potion type is also stored as a pair; this returns element 0, and the next getter returns
    /// element 1.
    /// </summary>
    public int GET_POTION_TYPE_1_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mPotionType[0];
    }

    public int GET_POTION_TYPE_2_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mPotionType[1];
    }

    /// <summary>
    /// Accepts an item only when its second type value is 6 through 22 or 27 through 29. Values 23
    /// to 26, anything below 6 or above 29, an out-of-range ID and an unloaded slot all give false.
    /// </summary>
    public bool CHECK_EQUIP_ITEM_INDEX(int tIndex) // 장착 가능한 아이템 ID인지 확인한다
    {
        if (tIndex < 1 || tIndex > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return false; // 실패다
        }
        if (mITEM_INFO[tIndex - 1].mIndex != tIndex) // 데이터에서 아이템ID가 다르면
        {
            return false; // 실패다
        }

        // Example: an item whose mTypeInfo[1] is 17 matches a case and returns true. One with 24
        // falls to default, leaves the switch and reaches the false return.
        switch (mITEM_INFO[tIndex - 1].mTypeInfo[1]) // 타입값(2)을 얻는다
        {
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 17:
            case 16:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 27:
            case 28:
            case 29:
                {
                    return true;
                }

            default:
                {

                }
                break;
        }

        return false; // 실패다
    }

    public int GET_UPGRADE_LEVEL_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mUpgradeLevel;
    }

    /// <summary>
    /// Returns the stored mUpgradeIndex. Because failure also gives 0, feeding a failed result back
    /// into these getters just yields 0 again, since ID 0 fails the range check.
    /// </summary>
    public int GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mUpgradeIndex;
    }

    /// <summary>
    /// The melt, improve and monster-drop getters return their stored flag as an int, with 0 also
    /// standing for an invalid ID.
    /// </summary>
    public int GET_CHECK_MELT_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mCheckMelt;
    }

    public int GET_CHECK_IMPROVE_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mCheckImprove;
    }

    public int GET_MONSTER_DROP_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mCheckMonsterDrop;
    }

    /// <summary>
    /// Applies only to item IDs 6181 through 6192 inclusive; any other ID gives 0 from every
    /// costume bonus method.
    /// </summary>
    public float GetCostumeAttackPowerUp(int tItemIndex, int tItemExperience)
    {
        // 알맞는 아이템일 경우에만 리턴한다
        if (tItemIndex < 6181 || tItemIndex > 6192)
            return 0f;

        // 공격력 증가 값. 예시 123456789012
        float value = (tItemExperience % 1000000000) / 100000000;

        // The modulo and division are integer operations done before conversion to float, so the
        // value is the single digit in the hundred-millions place, 0 to 9 for non-negative input.
        // For 123456789: 123456789 % 1000000000 is 123456789, and dividing by 100000000 gives 1.
        return value;
    }

    public float GetCostumeDefensePowerUp(int tItemIndex, int tItemExperience)
    {
        // 알맞는 아이템일 경우에만 리턴한다
        if (tItemIndex < 6181 || tItemIndex > 6192)
            return 0f;

        // 방어력 증가 값. 예시 123456789012
        float value = (tItemExperience % 100000000) / 10000000;

        // Reads the ten-millions digit: 123456789 % 100000000 is 23456789, and dividing by
        // 10000000 gives 2.
        return value;
    }
    public float GetCostumeLifeUp(int tItemIndex, int tItemExperience)
    {
        // 알맞는 아이템일 경우에만 리턴한다
        if (tItemIndex < 6181 || tItemIndex > 6192)
            return 0f;

        // 생명력 증가 값. 예시 123456789012
        float value = (tItemExperience % 10000000) / 1000000;

        // Reads the millions digit: for 123456789 the remainder is 3456789, and dividing by
        // 1000000 gives 3.
        return value;
    }
    public float GetCostumeManaUp(int tItemIndex, int tItemExperience)
    {
        // 알맞는 아이템일 경우에만 리턴한다
        if (tItemIndex < 6181 || tItemIndex > 6192)
            return 0f;

        // 마나 증가 값. 예시 123456789012
        float value = (tItemExperience % 1000000) / 100000;

        // Reads the hundred-thousands digit: for 123456789 the remainder is 456789, and dividing
        // by 100000 gives 4.
        return value;
    }
    public float GetCostumeAttackSuccessUp(int tItemIndex, int tItemExperience)
    {
        // 알맞는 아이템일 경우에만 리턴한다
        if (tItemIndex < 6181 || tItemIndex > 6192)
            return 0f;

        // 명중 증가 값. 예시 123456789012
        float value = (tItemExperience % 100000) / 10000;

        // Reads the ten-thousands digit: for 123456789 the remainder is 56789, and dividing by
        // 10000 gives 5.
        return value;
    }

    public float GetCostumeAttackBlockUp(int tItemIndex, int tItemExperience)
    {
        // 알맞는 아이템일 경우에만 리턴한다
        if (tItemIndex < 6181 || tItemIndex > 6192)
            return 0f;

        // 회피 증가 값. 예시 123456789012
        float value = (tItemExperience % 10000) / 1000;

        // Reads the thousands digit: for 123456789 the remainder is 6789, and dividing by 1000
        // gives 6.
        return value;
    }
    public float GetCostumeElementAttackPowerUp(int tItemIndex, int tItemExperience)
    {
        // 알맞는 아이템일 경우에만 리턴한다
        if (tItemIndex < 6181 || tItemIndex > 6192)
            return 0f;

        // 속성공격력 증가 값. 예시 123456789012
        float value = (tItemExperience % 1000) / 100;

        // Reads the hundreds digit: for 123456789 the remainder is 789, and dividing by 100 gives
        // 7.
        return value;
    }
    public float GetCostumeElementDefensePowerUp(int tItemIndex, int tItemExperience)
    {
        // 알맞는 아이템일 경우에만 리턴한다
        if (tItemIndex < 6181 || tItemIndex > 6192)
            return 0f;

        // 속성방어력 증가 값. 예시 123456789012
        float value = (tItemExperience % 100) / 10;

        // Reads the tens digit: for 123456789 the remainder is 89, and dividing by 10 gives 8.
        // None of these methods reads the units digit. A negative experience makes the C#
        // remainder negative, giving a digit of 0 or below, which the option count ignores.
        return value;
    }

    // 해당 코스튬이 제대로 할당될 경우, 최대 몇 개의 옵션이 붙을 수 있는가?
    public int GET_MAX_COSTUME_OptionCount(int tItemIndex, int tItemExperience)
    {
        // Life and mana count differently from the other digits: they add options only when they
        // are exactly 1 or 2, adding that many, while 3 to 9 add nothing. Tracing 123456789:
        // attack 1, defense 2, success 5, block 6, element attack 7 and element defense 8 each add
        // one. Life 3 and mana 4 add none, so the result is 6. An ID outside 6181 to 6192 gives 0.
        int Result = 0;
            
        // 공격력이 0 이상일 경우
        if (GetCostumeAttackPowerUp(tItemIndex, tItemExperience) > 0)
            Result++;

        // 방어력이 0 이상일 경우
        if (GetCostumeDefensePowerUp(tItemIndex, tItemExperience) > 0)
            Result++;

        // 생명력. 생명력의 경우 1당 맥시멈으로 한 개의 옵션이 붙는다
        if (GetCostumeLifeUp(tItemIndex, tItemExperience) == 1)
            Result++;

        // 생명력. 생명력의 경우 2당 맥시멈으로 두 개의 옵션이 붙는다
        if (GetCostumeLifeUp(tItemIndex, tItemExperience) == 2)
            Result = Result + 2;

        // 마나. 마나의 경우 1당 맥시멈으로 한 개의 옵션이 붙는다
        if (GetCostumeManaUp(tItemIndex, tItemExperience) == 1)
            Result++;

        // 마나. 마나의 경우 2당 맥시멈으로 두 개의 옵션이 붙는다
        if (GetCostumeManaUp(tItemIndex, tItemExperience) == 2)
            Result = Result + 2;

        // 명중이 0 이상일 경우.
        if (GetCostumeAttackSuccessUp(tItemIndex, tItemExperience) > 0)
            Result++;

        // 회피가 0 이상일 경우
        if (GetCostumeAttackBlockUp(tItemIndex, tItemExperience) > 0)
            Result++;

        // 속성공격력이 0 이상일 경우
        if (GetCostumeElementAttackPowerUp(tItemIndex, tItemExperience) > 0)
            Result++;

        // 속성방어력이 0 이상일 경우
        if (GetCostumeElementDefensePowerUp(tItemIndex, tItemExperience) > 0)
            Result++;

        // The result ranges from 0 to 10: six digits at one option each, plus life and mana at up
        // to two each.
        return Result;
    }

    // 펫 관련 - 해당 펫의 최대 경험치
    public int GetMaxPetExperience(int tItemIndex)
    {
        // Maxima double from tier to tier: 40000000 for 1002 and 1005, 80000000 for 1006 to 1009,
        // 160000000 for 1012 to 1015, and 320000000 for 1016.
        switch(tItemIndex)
        {
            case 1002:
            case 1005:
                return 40000000;

            case 1006:
            case 1007:
            case 1008:
            case 1009:
                return 80000000;

            case 1012:
            case 1013:
            case 1014:
            case 1015:
                return 160000000;

            case 1016:
                return 320000000;
        }
        // Any other ID returns 0. Every pet method below tests MAX < 1 against this and reports no
        // bonus.
        return 0;
    }

    /// <summary>
    /// Returns growth as a percentage from 0 to 100. Example: pet 1006 with 20000000 experience
    /// gives 20000000 / 80000000 * 100 = 25.
    /// </summary>
    public float GetPetGrowth(int tItemIndex, int tPetExperience)
    {
        // Zero or negative experience returns before the maximum is even looked up.
        if (tPetExperience < 1)
        {
            return 0;
        }

        int MAX = GetMaxPetExperience(tItemIndex); // 해당 펫의 최대 경험치

        if (MAX < 1)
        {
            return 0;
        }

        // Clamps at 100, so experience beyond the maximum never reports more than full growth.
        if (tPetExperience >= MAX)
        {
            return 100f; // 100% 성장완료
        }

        return ((float)tPetExperience / (float)MAX) * 100f;
    }

    // 공격력 증가 수치
    public float GetPetAttackPowerUp(int tItemIndex, int tPetExperience)
    {
        // Three groups decide the path. 1005, 1009 and 1015 never gain attack, the eight IDs in
        // the middle group go on to the formula, and any unknown ID also returns 0.
        switch(tItemIndex)
        {
            case 1005:
            case 1009:
            case 1015:
                {
                    return 0f;
                }

            case 1002:
            case 1006:
            case 1007:
            case 1008:
            case 1012:
            case 1013:
            case 1014:
            case 1016:
                {

                }
                break;

            default:
                {
                    return 0f;
                }

        }


        if (tPetExperience < 1)
        {
            return 0f;
        }

        int MAX = GetMaxPetExperience(tItemIndex); // 해당 펫의 최대 경험치

        if (MAX < 1)
        {
            return 0f;
        }

        // At or above the maximum the bonus is 1100, or 1320 for pet 1016. That is ten percent
        // above the 1000 (or 1200) that the linear formula approaches just below the maximum, so
        // reaching full growth adds a step.
        if (tItemIndex != 1016)
        {
            if (tPetExperience >= MAX)
            {
                return 1100f; // 100% 성장완료
            }
        }
        else
        {
            if (tPetExperience >= MAX)
            {
                return 1320f; // 100% 성장완료
            }
        }
        

        // Below the maximum the bonus rises linearly. Pet 1002 with 20000000 of 40000000
        // experience gives 0.5 * 1000 = 500. Pet 1016 with 160000000 of 320000000 gives 0.5 * 1200
        // = 600.
        if (tItemIndex != 1016)
        {
            return ((float)tPetExperience / (float)MAX) * 1000f;
        }
        else
        {
            return ((float)tPetExperience / (float)MAX) * 1200f;
        }
    }

    // 방어력 증가 수치
    public float GetPetDefensePowerUp(int tItemIndex, int tPetExperience)
    {
        // Defense applies to 1006, 1009, 1012, 1013, 1015 and 1016. IDs 1002, 1005, 1007, 1008,
        // 1014 and unknown IDs give 0.
        switch (tItemIndex)
        {
            case 1002:
            case 1005:
            case 1007:
            case 1008:
            case 1014:
                {
                    return 0f;
                }

            case 1006:
            case 1009:
            case 1012:
            case 1013:
            case 1015:
            case 1016:
                {

                }
                break;

            default:
                {
                    return 0f;
                }

        }

        if (tPetExperience < 1)
        {
            return 0f;
        }

        int MAX = GetMaxPetExperience(tItemIndex); // 해당 펫의 최대 경험치

        if (MAX < 1)
        {
            return 0f;
        }

        // Full growth gives 2200, or 2640 for 1016, again ten percent above the linear ceilings of
        // 2000 and 2400.
        if (tItemIndex != 1016)
        {
            if (tPetExperience >= MAX)
            {
                return 2200f; // 100% 성장완료
            }
        }
        else
        {
            if (tPetExperience >= MAX)
            {
                return 2640f; // 100% 성장완료
            }
        }

        // Example: pet 1009 with 40000000 of 80000000 experience gives 0.5 * 2000 = 1000.
        if (tItemIndex != 1016)
        {
            return ((float)tPetExperience / (float)MAX) * 2000f;
        }
        else
        {
            return ((float)tPetExperience / (float)MAX) * 2400f;
        }
    }

    // 생명력 증가 수치
    public float GetPetLifeUp(int tItemIndex, int tPetExperience)
    {
        // Life applies to 1005, 1007, 1009, 1012, 1014, 1015 and 1016, and uses the same scales as
        // defense.
        switch (tItemIndex)
        {
            case 1002:
            case 1006:
            case 1008:
            case 1013:
                {
                    return 0f;
                }

            case 1005:
            case 1007:
            case 1009:
            case 1012:
            case 1014:
            case 1015:
            case 1016:
                {

                }
                break;

            default:
                {
                    return 0f;
                }

        }

        if (tPetExperience < 1)
        {
            return 0f;
        }

        int MAX = GetMaxPetExperience(tItemIndex); // 해당 펫의 최대 경험치

        if (MAX < 1)
        {
            return 0f;
        }

        // Same ceilings as defense: 2200 at full growth, or 2640 for 1016.
        if (tItemIndex != 1016)
        {
            if (tPetExperience >= MAX)
            {
                return 2200f; // 100% 성장완료
            }
        }
        else
        {
            if (tPetExperience >= MAX)
            {
                return 2640f; // 100% 성장완료
            }
        }

        // Example: pet 1005 with 10000000 of 40000000 experience gives 0.25 * 2000 = 500.
        if (tItemIndex != 1016)
        {
            return ((float)tPetExperience / (float)MAX) * 2000f;
        }
        else
        {
            return ((float)tPetExperience / (float)MAX) * 2400f;
        }
    }

    // 마나 증가 수치
    public float GetPetManaUp(int tItemIndex, int tPetExperience)
    {
        // Mana applies to 1005, 1008, 1013, 1014, 1015 and 1016. Pet 1016 is the only ID that
        // gains all four pet bonuses.
        switch (tItemIndex)
        {
            case 1002:
            case 1006:
            case 1007:
            case 1009:
            case 1012:
                {
                    return 0f;
                }

            case 1005:
            case 1008:
            case 1013:
            case 1014:
            case 1015:
            case 1016:
                {

                }
                break;

            default:
                {
                    return 0f;
                }

        }

        if (tPetExperience < 1)
        {
            return 0f;
        }

        int MAX = GetMaxPetExperience(tItemIndex); // 해당 펫의 최대 경험치

        if (MAX < 1)
        {
            return 0f;
        }

        // Full growth gives 1980, or 2376 for 1016, ten percent above the linear ceilings of 1800
        // and 2160.
        if (tItemIndex != 1016)
        {
            if (tPetExperience >= MAX)
            {
                return 1980f; // 100% 성장완료
            }
        }
        else
        {
            if (tPetExperience >= MAX)
            {
                return 2376f; // 100% 성장완료
            }
        }

        // Example: pet 1013 with 40000000 of 160000000 experience gives 0.25 * 1800 = 450.
        if (tItemIndex != 1016)
        {
            return ((float)tPetExperience / (float)MAX) * 1800f;
        }
        else
        {
            return ((float)tPetExperience / (float)MAX) * 2160f;
        }
    }

    /// <summary>
    /// 인벤토리 데이터 정보를 이용하며, 사용가능한 칸의 정보를 반환한다
    /// </summary>
    /// <returns>비워진 슬롯에 대한 정보를 반환</returns>
    public int GET_INVENTORY_EMPTY_SLOT_SIZE()
    {
        // 유효한 ID가 아닌 슬롯을 찾는 LINQ 함수
        return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.ToList().FindAll(x => x.mIndex == 0).Count;
    }

    /// <summary>
    /// Unlike the other item getters, this one fails with -1. That keeps a stored lock value of 0
    /// distinguishable from an invalid or unloaded ID.
    /// </summary>
    public int GET_ITEM_CHECK_LOCK(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 99999) // 아이템ID가 정상 범위가 아니면
        {
            return 0 - 1; // 실패다
        }
        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber) // 데이터에서 아이템ID가 다르면
        {
            return 0 - 1; // 실패다
        }


        return mITEM_INFO[tItemNumber - 1].mCheckLock;
    }


    /// <summary>
    /// Parsing runs through shared cursor fields. GET_ONE_VALUE_FORM_CSV reads the next cell into
    /// mCSV_STRING_ONE_DATA, and a nonzero return is treated as the end. GET_ONE_VALUE_FORM_STRING
    /// is then called repeatedly for the sub-values of that cell, so the number of calls per cell
    /// must match the CSV layout.
    /// </summary>
    public void LOAD_SKILL_INFO_FROM_CSV() // CSV파일로 부터 데이터를 읽는다
    {
        int Index;

        int Index2;

        int Index3;

        // Both cursors are reset after the text is stored, so parsing starts at the top of this
        // text rather than wherever an earlier parse stopped.
        TextAsset CSV_FILE = AssetLoad.CSVLoad("SKILL_INFO");

        mCSV_STRING_TOTAL_DATA = CSV_FILE.ToString();

        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;

        mCSV_STRING_ONE_DATA_INDEX = 0;


        // A fresh array replaces any previously loaded skills. Every slot is initialized before
        // parsing, and the duplicate check below treats a nonzero mIndex as a slot that is already
        // filled.
        mSKILL_INFO = new SKILL_DATA[MONSTER_MOTION_SORT_NUM];


        for (Index = 0; Index < MONSTER_MOTION_SORT_NUM; Index++)
        {
            mSKILL_INFO[Index].Initialize();
        }

        // The loop skips 27 cells, matching the 27 cells that each skill row below consumes, from
        // the index cell through the destroy-shield cell.
        for (Index = 0; Index < 27; Index++) // 헤더 값을 건너뛴다
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            }
        }

        // If the text ends within those 27 cells, Index stays below 27 and the table is left
        // initialized but empty.
        if (Index < 27)
        {
            return;
        }

        // Rows are read until the index cell cannot be read, or until an out-of-range or repeated
        // index stops the load; no later rows are read after that point.
        while (true)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            }

            // A non-numeric index cell makes Convert.ToInt32 throw a FormatException out of this
            // method. A valid ID n goes to slot n - 1, so ID 1 fills slot 0.
            Index3 = Convert.ToInt32(mCSV_STRING_ONE_DATA) - 1;

            // IDs 1 to 300 pass this check.
            if (Index3 < 0 || Index3 > 299)
            {
                break;
            }

            // A second row with an already used ID ends the load instead of overwriting the first
            // row.
            if (mSKILL_INFO[Index3].mIndex != 0)
            {
                break;
            }

            // Writing mIndex marks the slot as loaded, which both the duplicate check above and
            // every skill getter's mIndex test rely on.
            mSKILL_INFO[Index3].mIndex = Index3 + 1;


            // From here on the read results are not checked; only the index cell decides whether a
            // row is processed.
            GET_ONE_VALUE_FORM_CSV();

            mSKILL_INFO[Index3].mName = mCSV_STRING_ONE_DATA;


            GET_ONE_VALUE_FORM_CSV();

            // The description cell yields ten lines, stored at positions 0 to 9 and read back
            // through GET_DESCRIPTION_WITH_SKILL_DATA with line numbers 1 to 10.
            for (Index = 0; Index < 10; Index++)
            {
                mSKILL_INFO[Index3].mDescription[Index] = GET_ONE_VALUE_FORM_STRING();
            }


            GET_ONE_VALUE_FORM_CSV();

            // The type cell yields two numbers, which the TYPE_INFO_1 and TYPE_INFO_2 skill
            // getters return.
            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mTypeInfo[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            mSKILL_INFO[Index3].m2DDataNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);


            GET_ONE_VALUE_FORM_CSV();

            // The tribe cell yields two numbers, which the TRIBE_INFO_1 and TRIBE_INFO_2 getters
            // return.
            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mTribeInfo[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            mSKILL_INFO[Index3].mNeedLearnPoint = Convert.ToInt32(mCSV_STRING_ONE_DATA);


            GET_ONE_VALUE_FORM_CSV();

            mSKILL_INFO[Index3].mMaxUpgradePoint = Convert.ToInt32(mCSV_STRING_ONE_DATA);


            GET_ONE_VALUE_FORM_CSV();

            mSKILL_INFO[Index3].mRadius = Convert.ToInt32(mCSV_STRING_ONE_DATA);


            GET_ONE_VALUE_FORM_CSV();

            // This cell and most of the later ones hold two numbers each, stored in element 0 and
            // then element 1.
            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mMana[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            // The recover cell yields four numbers, filled row by row: [0,0], [0,1], [1,0], [1,1].
            for (Index = 0; Index < 2; Index++)
            {
                for (Index2 = 0; Index2 < 2; Index2++)
                {
                    mSKILL_INFO[Index3].mRecoverInfo[Index, Index2] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
                }
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mFastRunSpeed[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mStunAttack[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mStunDefense[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            // The attack cell yields six numbers: [0,0] to [0,2] first, then [1,0] to [1,2].
            for (Index = 0; Index < 2; Index++)
            {
                for (Index2 = 0; Index2 < 3; Index2++)
                {
                    mSKILL_INFO[Index3].mAttackInfo[Index, Index2] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
                }
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mBuffTime[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mChargingDamageUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mAttackPowerUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mDefensePowerUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mAttackSuccessUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mAttackBlockUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mElementAttackPowerUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mElementDefensePowerUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mCriticalUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mMoveSpeedUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mShieldLifeUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }


            // The destroy-shield cell is the 27th and last cell of the row; the loop then goes
            // back to read the next row's index cell.
            GET_ONE_VALUE_FORM_CSV();

            for (Index = 0; Index < 2; Index++)
            {
                mSKILL_INFO[Index3].mDestroyShieldUp[Index] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }
        }
    }

    /// <summary>
    /// Skill getters bound IDs by MONSTER_MOTION_SORT_NUM, the length given to mSKILL_INFO when it
    /// was loaded. The string getters report failure as an empty string.
    /// </summary>
    public string GET_NAME_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM) // 스킬ID가 정상 범위가 아니면
        {
            return string.Empty;
        }
        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber) // 데이터에서 스킬ID가 다르면
        {
            return string.Empty;
        }

        return mSKILL_INFO[tSkillNumber - 1].mName;
    }

    public string GET_DESCRIPTION_WITH_SKILL_DATA(int tSkillNumber, int tLineNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM) // 스킬ID가 정상 범위가 아니면
        {
            return string.Empty;
        }
        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber) // 데이터에서 스킬ID가 다르면
        {
            return string.Empty;
        }

        // Line numbers are 1-based, from 1 to 10, matching the ten description values loaded per
        // skill.
        if (tLineNumber < 1 || tLineNumber > 10) // 라인번호가 정상 범위가 아니면
        {
            return string.Empty;
        }

        return mSKILL_INFO[tSkillNumber - 1].mDescription[tLineNumber - 1];
    }

    /// <summary>
    /// Type info 1 and 2 are elements 0 and 1 of the pair loaded from the type cell, with 0
    /// returned on failure.
    /// </summary>
    public int GET_TYPE_INFO_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM) // 스킬ID가 정상 범위가 아니면
        {
            return 0;
        }
        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber) // 데이터에서 스킬ID가 다르면
        {
            return 0;
        }


        return mSKILL_INFO[tSkillNumber - 1].mTypeInfo[0];
    }

    public int GET_TYPE_INFO_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM) // 스킬ID가 정상 범위가 아니면
        {
            return 0;
        }
        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber) // 데이터에서 스킬ID가 다르면
        {
            return 0;
        }


        return mSKILL_INFO[tSkillNumber - 1].mTypeInfo[1];
    }

    /// <summary>
    /// Returns the single value from the 2D data cell, or 0 for an invalid or unloaded ID.
    /// </summary>
    public int GET_2D_DATA_NUMBER_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
        {
            return 0;
        }
        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0;
        }

        return mSKILL_INFO[tSkillNumber - 1].m2DDataNumber;
    }

    /// <summary>
    /// Returns element 0 of the tribe pair; element 1 comes from the next getter.
    /// </summary>
    public int GET_TRIBE_INFO_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM) // 스킬ID가 정상 범위가 아니면
        {
            return 0;
        }
        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber) // 데이터에서 스킬ID가 다르면
        {
            return 0;
        }


        return mSKILL_INFO[tSkillNumber - 1].mTribeInfo[0];
    }

    public int GET_TRIBE_INFO_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM) // 스킬ID가 정상 범위가 아니면
        {
            return 0;
        }
        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber) // 데이터에서 스킬ID가 다르면
        {
            return 0;
        }


        return mSKILL_INFO[tSkillNumber - 1].mTribeInfo[1];
    }

    /// <summary>
    /// Returns the value loaded from the seventh cell of the skill's row.
    /// </summary>
    public int GET_NEED_LEARN_POINT_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM) // 스킬ID가 정상 범위가 아니면
        {
            return 0;
        }
        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber) // 데이터에서 스킬ID가 다르면
        {
            return 0;
        }


        return mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint;
    }

    /// <summary>
    /// Returns the value loaded from the eighth cell, or 0 for an invalid or unloaded ID.
    /// </summary>
    public int GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM) // 스킬ID가 정상 범위가 아니면
        {
            return 0;
        }
        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber) // 데이터에서 스킬ID가 다르면
        {
            return 0; // 실패다
        }


        return mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint;
    }
}
