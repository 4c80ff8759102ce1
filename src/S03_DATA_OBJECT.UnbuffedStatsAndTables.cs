/*
 * Works out a character's combat stats before buffs, caches motion objects in arrays indexed from
 * 1, and fills shop and recipe tables from CSV text. Each stat method follows the same path: level
 * table value, then weighted stat points from the avatar plus those of usable equipment, then item
 * values with upgrade scaling on certain slots, then a costume term and sometimes a pet or potion
 * term, and finally truncation to int. The CSV loaders share one read cursor
 * (mCSV_STRING_TOTAL_DATA with its indices), which each loader resets before calling
 * GET_ONE_VALUE_FORM_CSV repeatedly. Each call leaves the next field in mCSV_STRING_ONE_DATA.
 */
using UnityEngine;

public partial class S03_DATA_OBJECT : MonoBehaviour
{
    // int -> DWORD
     public int GET_DEFENSE_POWER_WITH_MY_CHARACTER_NoneBuf(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    {
        // Returns unbuffed defense built from the level table, wisdom, item defense, a six-slot
        // set bonus, costume and pet, in that order; the set bonus is applied before costume and
        // pet, so those two are not scaled by it.
        int i;

        // Set-bonus flag: stays 0 unless every checked slot passes below, and later multiplies
        // defense by 1.05.
        int tSuccess = 0;


        //// --- 2013 05 02 서버에 장비 상태 추가
        while (true)
        {
            // Slots 2, 3, 4, 5, 6 and 8 must each hold an item whose type-info-1 value is 4 and
            // whose mImprove is exactly 50; the first slot that fails breaks out of the loop with
            // tSuccess still 0.
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[2].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[2].mImprove == 50) { } else { break; } } else { break; }
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[3].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[3].mImprove == 50) { } else { break; } } else { break; }
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[4].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[4].mImprove == 50) { } else { break; } } else { break; }
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[5].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[5].mImprove == 50) { } else { break; } } else { break; }
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[6].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[6].mImprove == 50) { } else { break; } } else { break; }
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[8].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[8].mImprove == 50) { } else { break; } } else { break; }


            // Reached only when all six checks pass; the loop exists just so a failed check can
            // break out.
            tSuccess = 1;
            break;
        }
        // 갑옷 50, 두건 50, 신발 50, 망토 50, 장갑 50, 방패 50 이상일 때 셋트 효과 
        //// --------------




        // 결과 값 저장 결과 
        float tDEF_RESULT = 0;

        // 1. 기본 레벨에 주어진 방어력 값 
        tDEF_RESULT = tDEF_RESULT + GET_DEFENSE_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);


        // 1-1. 방어력 계산 - 지력
        int tAMOUNT_WISDOM = tG_AVATAR_INFO.mWisdom;

        // Gathers wisdom from the avatar and from all 12 equip slots; an item counts when the
        // character's level is at least the item's level minus one, so a level 30 item already
        // counts at character level 29.
        for (i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel >= GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
                tAMOUNT_WISDOM = tAMOUNT_WISDOM + GET_WISDOM_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
        }


        // Example: 40 total wisdom adds 40 × 1.63 = 65.2 defense, kept as float until the final
        // cast.
        tDEF_RESULT = tDEF_RESULT + (tAMOUNT_WISDOM * 1.63f);



        // Second pass over the same 12 slots with the same level gate; every usable item adds its
        // base defense once, and only the slots handled below also get upgrade scaling.
        for (i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
                continue;

            //// 2. 아이템에 주어진 방어력 값
            tDEF_RESULT = tDEF_RESULT + GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);




            // For slots 1, 2, 4 and 6 the base value is added again scaled by mImprove × 0.025 and
            // by mMelt × 0.0084; with base 100, improve 10 and melt 5 that is 100 + 25 + 4.2 =
            // 129.2.
            if (i == 1) // 갑옷
            {
                // 아이템 방어력 계산 식
                tDEF_RESULT = tDEF_RESULT + (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tDEF_RESULT = tDEF_RESULT + (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else if (i == 2) // 두건
            {
                // 아이템 방어력 계산 식
                tDEF_RESULT = tDEF_RESULT + (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tDEF_RESULT = tDEF_RESULT + (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else if (i == 4) // 신발
            {
                // 아이템 방어력 계산 식
                tDEF_RESULT = tDEF_RESULT + (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tDEF_RESULT = tDEF_RESULT + (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else if (i == 6) // 방패
            {
                // 아이템 방어력 계산 식
                tDEF_RESULT = tDEF_RESULT + (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tDEF_RESULT = tDEF_RESULT + (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else
            {
            }
        }



        //// --- 2013 05 02 서버에 장비 상태 추가
        //// --- 기존 1갑 1두 1신발 1망토 1장갑 1방패 에서  1갑 1두 1신발 1망토 1장갑 1방패로 변경
        if (tSuccess == 1)
            tDEF_RESULT = tDEF_RESULT * 1.05f;





        //// --- 3. 코스츔 사용에 따른 능력치 반영
        tDEF_RESULT = tDEF_RESULT + (GetCostumeDefensePowerUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_DEF_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)) * tG_AVATAR_INFO.mEquipInfo[9].mImprove;



        //// --- 4. 펫 사용에 따른 능력치 반영
        if (tDEF_RESULT < GetPetDefensePowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience))
        {
            // When the running total is below the pet's bonus the total is doubled, otherwise the
            // bonus is added, so the pet adds the smaller of the two: total 80 with pet 200 gives
            // 160, total 300 with pet 200 gives 500.
            tDEF_RESULT = tDEF_RESULT + tDEF_RESULT;
        }
        else
        {
            tDEF_RESULT = tDEF_RESULT + GetPetDefensePowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience);
        }


        // The cast truncates toward zero, so 129.9 becomes 129.
        return (int)tDEF_RESULT;
    }






    // int -> DWORD
    // 공격 성공 - 지력 끝
     public int GET_ATTACK_SUCCESS_WITH_MY_CHARACTER_NoneBuf(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    {
        // Returns unbuffed attack success from the level table, strength, item values with upgrade
        // scaling on slots 4 and 5, costume, and mWisdomPotion; the pet object is not read.
        int i;

        // 결과 값 저장 결과 
        float tASS_RESULT = 0;

        // 1. 기본 레벨에 주어진 방어력 값 
        tASS_RESULT = tASS_RESULT + GET_ATTACK_SUCCESS_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);



        // 1-1. 공격 성공 - 지력
        int tAMOUNT_STRENGTH = tG_AVATAR_INFO.mStrength;
        // Uses the same level gate as the defense method, so the strength here matches the set of
        // items counted in the item loop below.
        for (i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel >= GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
                tAMOUNT_STRENGTH = tAMOUNT_STRENGTH + GET_STRENGTH_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
        }


        // Example: 50 total strength adds 50 × 1.71 = 85.5.
        tASS_RESULT = tASS_RESULT + (tAMOUNT_STRENGTH * 1.71f);


        for (i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
                continue;

            //// 2. 아이템에 주어진 방어력 값
            tASS_RESULT = tASS_RESULT + GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);


            // Only slots 4 and 5 get the extra mImprove × 0.025 and mMelt × 0.0084 terms; the
            // other slots add just their base attack success.
            if (i == 4) // 장갑
            {
                // 아이템 방어력 계산 식
                tASS_RESULT = tASS_RESULT + (GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tASS_RESULT = tASS_RESULT + (GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else if (i == 5) // 무기
            {
                // 아이템 방어력 계산 식
                tASS_RESULT = tASS_RESULT + (GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tASS_RESULT = tASS_RESULT + (GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else
            {
            }
        }



        //// --- 3. 코스츔 사용에 따른 능력치 반영
        tASS_RESULT = tASS_RESULT + ((GetCostumeAttackSuccessUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_ATK_SUCCESS_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)) * tG_AVATAR_INFO.mEquipInfo[9].mImprove);



        //// --- 4. 펫 사용에 따른 능력치 반영


        tASS_RESULT = tASS_RESULT + (tG_AVATAR_INFO.mWisdomPotion * 2f);




        // Each point of mWisdomPotion, added just above, gives 2 regardless of equipment; the sum
        // is then truncated to int.
        return (int)tASS_RESULT;
    }




    // int -> DWORD
    // 공격 막기 - 지력 50 8%  순수체력 90 6%    
    public int GET_ATTACK_BLOCK_WITH_MY_CHARACTER_NoneBuf(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    {
        // Returns unbuffed attack block from the level table, wisdom and vitality, item block
        // values with upgrade scaling on slots 2 and 6, costume, and mWisdomPotion.
        int i;
        // 결과 값 저장 결과 
        float tATB_RESULT = 0f;

        // 1. 기본 레벨에 주어진 방어력 값 
        tATB_RESULT = tATB_RESULT + GET_ATTACK_BLOCK_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);


        // 1-1. 공격 막기 - 지력
        int tAMOUNT_WISDOM = tG_AVATAR_INFO.mWisdom;
        // Vitality is gathered in the same loop and under the same level gate as wisdom.
        int tAMOUNT_VITALITY = tG_AVATAR_INFO.mVitality;
        for (i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel >= GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                tAMOUNT_WISDOM = tAMOUNT_WISDOM + GET_WISDOM_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
                tAMOUNT_VITALITY = tAMOUNT_VITALITY + GET_VITALITY_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
            }
        }


        // Example: 50 wisdom and 90 vitality add 83.5 + 81 = 164.5 before any item value.
        tATB_RESULT = tATB_RESULT + (tAMOUNT_WISDOM * 1.67f);
        tATB_RESULT = tATB_RESULT + (tAMOUNT_VITALITY * 0.9f);




        for (i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
                continue;

            //// 2. 아이템에 주어진 방어력 값
            tATB_RESULT = tATB_RESULT + GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);


            // Slots 2 and 6 alone get the improve and melt scaling of their base block value.
            if (i == 2) // 두건
            {
                // 아이템 방어력 계산 식
                tATB_RESULT = tATB_RESULT + (GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tATB_RESULT = tATB_RESULT + (GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else if (i == 6) // 방패
            {
                // 아이템 방어력 계산 식
                tATB_RESULT = tATB_RESULT + (GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tATB_RESULT = tATB_RESULT + (GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else
            {
            }
        }


        //// --- 3. 코스츔 사용에 따른 능력치 반영
        tATB_RESULT = tATB_RESULT + ((GetCostumeAttackBlockUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_ATK_BLOCK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)) * tG_AVATAR_INFO.mEquipInfo[9].mImprove);


        //// --- 4. 펫 사용에 따른 능력치 반영

        tATB_RESULT = tATB_RESULT + (tG_AVATAR_INFO.mWisdomPotion * 2f);




        return (int)tATB_RESULT;
    }







    // int -> DWORD
     public int GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER_NoneBuf(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    {
        // Returns unbuffed elemental attack from the level table, item values and costume; no stat
        // points are involved, and the pet object is not read.
        int i;
        // 결과 값 저장 결과 
        float tEAP_RESULT = 0f;

        // 1. 기본 레벨에 주어진 방어력 값 
        tEAP_RESULT = tEAP_RESULT + GET_ELEMENT_ATTACK_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);



        for (i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
                continue;

            //// 2. 아이템에 주어진 방어력 값
            tEAP_RESULT = tEAP_RESULT + GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);


            // Only slot 8 gets the mImprove × 0.025 and mMelt × 0.0084 scaling; a ring with base
            // 40, improve 20 and melt 0 contributes 40 + 20 = 60.
            if (i == 8) // 반지
            {
                // 아이템 방어력 계산 식
                tEAP_RESULT = tEAP_RESULT + (GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tEAP_RESULT = tEAP_RESULT + (GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else
            {
            }
        }

        //// --- 3. 코스츔 사용에 따른 능력치 반영
        tEAP_RESULT = tEAP_RESULT + (GetCostumeElementAttackPowerUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_ELE_ATK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)) * tG_AVATAR_INFO.mEquipInfo[9].mImprove;


        // The costume term uses slot 9's index, experience and mImprove, as in the other stat
        // methods.
        return (int)tEAP_RESULT;
    }









    // int -> DWORD
    // 방어 방어력 끝
     public int GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER_NoneBuf(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    {
        // Returns unbuffed elemental defense from the level table, item values with upgrade
        // scaling on slots 1 and 3, and costume.
        int i;

        // 결과 값 저장 결과 
        float tEDP_RESULT = 0;

        // 1. 기본 레벨에 주어진 방어력 값 
        tEDP_RESULT = tEDP_RESULT + GET_ELEMENT_DEFENSE_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);


        for (i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
                continue;

            //// 2. 아이템에 주어진 방어력 값
            tEDP_RESULT = tEDP_RESULT + GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);


            // Slots 1 and 3 get the extra improve and melt terms; every other usable slot adds its
            // base elemental defense once.
            if (i == 1) // 갑옷
            {
                // 아이템 방어력 계산 식
                tEDP_RESULT = tEDP_RESULT + (GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tEDP_RESULT = tEDP_RESULT + (GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else if (i == 3)
            {
                // 아이템 방어력 계산 식
                tEDP_RESULT = tEDP_RESULT + (GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));	// 장비의 최대 레벨 체크
                tEDP_RESULT = tEDP_RESULT + (GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));	// 장비의 개조 레벨 체크
            }
            else
            {
            }
        }


        //// --- 3. 코스츔 사용에 따른 능력치 반영
        tEDP_RESULT = tEDP_RESULT + (GetCostumeElementDefensePowerUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_ELE_DEF_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)) * tG_AVATAR_INFO.mEquipInfo[9].mImprove;

        // Truncated to int like the other stat methods.
        return (int)tEDP_RESULT;
    }









    // 크리티컬 - 기본 + 레벨 + 아이템
    //// byte -> DWORD
     public int GET_CRITICAL_WITH_MY_CHARACTER_NoneBuf(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    {
        // Returns unbuffed critical: a base of 3, the level table value, each usable item's
        // critical, and +1 when the same six-slot set check as in the defense method passes.
        int i;

        //// --- 2013 05 02 서버에 장비 상태 추가
        int tSuccess = 0;
        // Same set test as in the defense method: slots 2, 3, 4, 5, 6 and 8 with type-info-1 value
        // 4 and mImprove exactly 50.
        while (true)
        {
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[2].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[2].mImprove == 50) { } else { break; } } else { break; }
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[3].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[3].mImprove == 50) { } else { break; } } else { break; }
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[4].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[4].mImprove == 50) { } else { break; } } else { break; }
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[5].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[5].mImprove == 50) { } else { break; } } else { break; }
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[6].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[6].mImprove == 50) { } else { break; } } else { break; }
            if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[8].mIndex) == 4) { if (tG_AVATAR_INFO.mEquipInfo[8].mImprove == 50) { } else { break; } } else { break; }


            tSuccess = 1;
            break;
        }
        // 갑옷 50, 두건 50, 신발 50, 망토 50, 장갑 50, 방패 50 이상일 때 셋트 효과 
        //// --------------



        // 결과 값 저장 결과 
        float tCRITICAL = 3;



        // 1. 기본 레벨에 주어진 방어력 값 
        tCRITICAL = tCRITICAL + GET_CRITICAL_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);



        // Critical has no upgrade scaling; usable items only add their table value.
        for (i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel >= GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                //// 2. 아이템에 주어진 방어력 값
                tCRITICAL = tCRITICAL + GET_CRITICAL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
            }
        }

        // 두건 50 갑옷 50 신발 50 망토 50 장갑 50 방패 50 이상일때
        if (tSuccess == 1)
            tCRITICAL = tCRITICAL + 1;


        // Example: base 3, level value 2, items 4 and the set bonus give 10.
        return (int)tCRITICAL;
    }






    // CHARACTER_MOTION_OBJECT 로드하기
    public void LOAD_CHARACTER_MOTION_OBJECT(int tTribe, int tGender, int tData)
    {
        // Tribe, gender and data are 1-based and are shifted to 0-based array indices; a value of
        // 0 or one above the array bounds throws IndexOutOfRangeException.
        if (mLOAD_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1] == true)
            return;


        //// -- 유니티 오브젝트 로딩하기  
        mUNITY_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1] = AssetLoad.CharacterAnimationLoad(tTribe, tGender, tData);


    }




    // CHARACTER_MOTION_OBJECT 값 받아오기
    public Object GET_CHARACTER_MOTION_OBJECT(int tTribe, int tGender, int tData)
    {
        // Returns whatever the cache slot holds, which is null until LOAD_CHARACTER_MOTION_OBJECT
        // has filled it or after ClearSavedDataSet.
        return mUNITY_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1];
    }



    // NPC_MOTION_OBJECT 로드하기
    public void LOAD_NPC_MOTION_OBJECT(int tSort, int tData)
    {
        // Sort and data are 1-based here too; the result of AssetLoad.NPCAnimationLoad is stored
        // in the NPC cache.
        if (mLOAD_NPC_MOTION_OBJECT[tSort - 1, tData - 1] == true)
            return;


        //// -- 유니티 오브젝트 로딩하기  
        mUNITY_NPC_MOTION_OBJECT[tSort - 1, tData - 1] = AssetLoad.NPCAnimationLoad(tSort, tData);
    }




    // NPC_MOTION_OBJECT 값 받아오기
    public Object GET_NPC_MOTION_OBJECT(int tSort, int tData)
    {
        // Null until the matching LOAD_NPC_MOTION_OBJECT call has stored an object.
        return mUNITY_NPC_MOTION_OBJECT[tSort - 1, tData - 1];
    }




    // MONSTER_MOTION_OBJECT 로드하기
    public void LOAD_MONSTER_MOTION_OBJECT(int tSort, int tData)
    {
        // Same 1-based indexing and caching pattern as the character and NPC loaders.
        if (mLOAD_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1] == true)
            return;


        //// -- 유니티 오브젝트 로딩하기  
        mUNITY_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1] = AssetLoad.MonsterAnimationLoad(tSort, tData);
    }




    // MONSTER_MOTION_OBJECT 값 받아오기
    public Object GET_MONSTER_MOTION_OBJECT(int tSort, int tData)
    {
        // Null until LOAD_MONSTER_MOTION_OBJECT has stored an object for this sort and data pair.
        return mUNITY_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1];
    }



    ///// --- 2013 02 20, 클라 메모리 저장 값 초기화 기능 추가
    ///// 클라쪽 인게임 정보 로드 초기화
    public void ClearSavedDataSet()
    {
        // Resets every flag and object slot of the three motion caches so later LOAD calls fetch
        // fresh objects; the loop bounds (3 tribes × 2 genders × CHARACTER_MOTION_DATA_NUM, NPC
        // sorts × 3, monster sorts × 9) must match the array dimensions.
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < CHARACTER_MOTION_DATA_NUM; k++)
                {
                    mLOAD_CHARACTER_MOTION_OBJECT[i, j, k] = false;
                    mUNITY_CHARACTER_MOTION_OBJECT[i, j, k] = null;
                }
            }
        }


        for (int i = 0; i < NPC_MOTION_SORT_NUM; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                mLOAD_NPC_MOTION_OBJECT[i, j] = false;
                mUNITY_NPC_MOTION_OBJECT[i, j] = null;
            }
        }


        for (int i = 0; i < MONSTER_MOTION_SORT_NUM; i++)
        {
            for (int j = 0; j < 9; j++)
            {
                mLOAD_MONSTER_MOTION_OBJECT[i, j] = false;
                mUNITY_MONSTER_MOTION_OBJECT[i, j] = null;
            }
        }
    }




    // 골드상점 - csv 읽어오기
    // 2013 09 24 - 골드상점 csv 에서 읽어오기
    public void LOAD_GOLDSHOP_INFO_FROM_CSV()
    {
        // Fills a 99999-entry gold shop table keyed by the value in each row's first column,
        // reading only the cost and description columns.
        int i, j;

        // 1. 데이터 로드
        // 일단 크기가 작으면 놔둠
        TextAsset m_CSV_DATA1 = AssetLoad.CSVLoad("SHOP_GOLD_INFO");

        // 1-1. 데이터 읽어들이기
        mCSV_STRING_TOTAL_DATA = m_CSV_DATA1.ToString();

        //// (1) 데이터 인데스 준비하기
        mCSV_STRING_TOTAL_DATA_INDEX = 0;
        // The shared CSV cursor must be reset before the first read, or parsing would continue
        // from where a previous loader stopped.
        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;


        // 2. 골드샵 데이터
        mGOLDSHOP_DATA = new GOLD_SHOP_DATA[99999];
        // Every entry is initialised first, so lookups of indices missing from the CSV see
        // initialised values.
        for (i = 0; i < 99999; i++)
            mGOLDSHOP_DATA[i].Initialize();

        // 3. 타이틀 제거
        for (i = 0; i < 10; i++) { if (GET_ONE_VALUE_FORM_CSV() != 0) break; }
        // The title row is taken as 10 fields; if any of those reads fails, the method returns
        // with the table left empty.
        if (i < 10) return;


        // 4-1. 전체 행 갯수만큼 돌리기
        while (true)
        {
            // GET_ONE_VALUE_FORM_CSV returning non-zero ends the load, which is how the end of the
            // data stops the loop.
            if (GET_ONE_VALUE_FORM_CSV() != 0)
                break;

            // A row index outside 0..99998, or one whose slot already has a non-zero mShopIndex,
            // stops loading, so every later row is ignored; non-numeric text makes Convert.ToInt32
            // throw.
            j = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            if (j < 0 || j > 99998) break;
            if (mGOLDSHOP_DATA[j].mShopIndex != 0) break;

            mGOLDSHOP_DATA[j].mShopIndex = j;

            // Five reads skip columns, and the sixth leaves the cost column in
            // mCSV_STRING_ONE_DATA.
            GET_ONE_VALUE_FORM_CSV();
            GET_ONE_VALUE_FORM_CSV();
            GET_ONE_VALUE_FORM_CSV();
            GET_ONE_VALUE_FORM_CSV();
            GET_ONE_VALUE_FORM_CSV();
            GET_ONE_VALUE_FORM_CSV();
            mGOLDSHOP_DATA[j].mBuyCost = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // Two more columns are skipped and the third becomes the description, making each row
            // 10 fields wide.
            GET_ONE_VALUE_FORM_CSV();
            GET_ONE_VALUE_FORM_CSV();
            GET_ONE_VALUE_FORM_CSV();
            mGOLDSHOP_DATA[j].mDescription = mCSV_STRING_ONE_DATA;
        }

    }


    // 2013 09 25 - 골드상점 csv 에서 읽어오기
    // 비용 가져옴
    public int GET_COST_FROM_GOLDSHOP_INFO(int itemIndex)
    {
        // Indices outside 0..99998 return -1; valid indices return the cost loaded by
        // LOAD_GOLDSHOP_INFO_FROM_CSV, which must run first.
        if (itemIndex < 0) return -1;
        if (itemIndex >= 99999) return -1;

        return mGOLDSHOP_DATA[itemIndex].mBuyCost;
    }








    // 길드포인트상점 - csv 읽어오기
    ////////////////////// 2010 09 10 - 길드포인트 상점 csv 읽기
    public void LOAD_GUILDSHOP_INFO_FROM_CSV()
    {
        // Fills a fixed 20-entry guild shop table in file order rather than by index, reading 11
        // fields per row.
        int i, j;
        int tMAX_SHOP;

        // 1. 데이터 로드
        // 일단 크기가 작으면 놔둠
        TextAsset m_BADCHAR = AssetLoad.CSVLoad("SHOP_GUILD_INFO");

        // 1-1. 데이터 읽어들이기
        mCSV_STRING_TOTAL_DATA = m_BADCHAR.ToString();

        //// (1) 데이터 인데스 준비하기
        mCSV_STRING_TOTAL_DATA_INDEX = 0;
        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        //// (2) 상점 수 정해주기
        tMAX_SHOP = 20;

        //// (3) 오브젝트
        mGUILDSHOP_DATA = new GUILD_SHOP_DATA[tMAX_SHOP];
        // Every entry is initialised, so rows the CSV does not supply keep their initial values.
        for (i = 0; i < tMAX_SHOP; i++)
            mGUILDSHOP_DATA[i].Initialize();

        // 3. 타이틀 제거
        for (i = 0; i < 11; i++) { if (GET_ONE_VALUE_FORM_CSV() != 0) break; }
        // Up to 11 title fields are read, and the method returns only if fewer than 10 of those
        // reads succeed.
        if (i < 10) return;



        // 13. 길드포인트상점 받아오기  
        j = 0;
        while (true)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
                break;

            // Rows past the 20th are dropped; j counts rows, while mShopIndex keeps the value from
            // the file.
            if (j >= tMAX_SHOP) break;

            // Fields are assigned in column order: shop index, name, 2D data number, shop type,
            // item index, buy count, cost type, cost, date type, date count and description.
            mGUILDSHOP_DATA[j].mShopIndex = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            GET_ONE_VALUE_FORM_CSV();
            mGUILDSHOP_DATA[j].mName = mCSV_STRING_ONE_DATA;
            GET_ONE_VALUE_FORM_CSV();
            mGUILDSHOP_DATA[j].m2DDataNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            GET_ONE_VALUE_FORM_CSV();
            mGUILDSHOP_DATA[j].mShopType = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            GET_ONE_VALUE_FORM_CSV();
            mGUILDSHOP_DATA[j].mItemIndex = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            GET_ONE_VALUE_FORM_CSV();
            mGUILDSHOP_DATA[j].mBuyCount = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            GET_ONE_VALUE_FORM_CSV();
            mGUILDSHOP_DATA[j].mBuyCostType = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            GET_ONE_VALUE_FORM_CSV();
            mGUILDSHOP_DATA[j].mBuyCost = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            GET_ONE_VALUE_FORM_CSV();
            mGUILDSHOP_DATA[j].mBuyDateType = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            GET_ONE_VALUE_FORM_CSV();
            mGUILDSHOP_DATA[j].mBuyDateCount = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            GET_ONE_VALUE_FORM_CSV();
            mGUILDSHOP_DATA[j].mDescription = mCSV_STRING_ONE_DATA;

            // Advances to the next free slot only after a row has been read in full.
            j++;
        }
    }
    ////////////////////// --- 길드포인트상점

    ////////////////////////////////////////
    ////// 2013 09 26 - RECIPE_INFO 에서 읽어오기
    public void LOAD_RECIPE_INFO_FROM_CSV()
    {

        // Fills a 99999-entry recipe table keyed by each row's index, with 7 ingredient id/count
        // pairs, a rate and a result item.
        int i, j;
        int tMAX_COLUMN;
        int tMAX_ROW;

        // 1. 
        // 일단 크기가 작으면 놔둠
        TextAsset m_DATA1 = AssetLoad.CSVLoad("RECIPE_INFO");

        // 1-1. 데이터 읽어들이기
        mCSV_STRING_TOTAL_DATA = m_DATA1.ToString();

        //// (1) 열 수 / 행 수 정해주기
        tMAX_COLUMN = 18; // 컬럼 수 - IDX, REF, 7종 x 2, Rate, EXT
        // The row limit bounds the valid index range to 0..99998.
        tMAX_ROW = 99999;

        //// (2) 데이터 인데스 준비하기
        mCSV_STRING_TOTAL_DATA_INDEX = 0;
        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        //// (3) 오브젝트
        mRECIPE_INFO = new RECIPE_INFO[tMAX_ROW];
        // Every entry is initialised so mIndex starts at the value the duplicate check below
        // compares against.
        for (i = 0; i < tMAX_ROW; i++)
            mRECIPE_INFO[i].Initialize();

        // 3. 타이틀 제거
        // 예는 탭 구분으로 넘어감
        for (i = 0; i < tMAX_COLUMN; i++) { if (GET_ONE_VALUE_FORM_CSV() != 0) break; }

        // Fewer than 18 readable title fields means the file is too short, and the table stays
        // empty.
        if (i < tMAX_COLUMN) return;


        
        // 6. 레시피 받아오기
        while (true)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
                break;

            //// [2] INDEX
            j = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
            // An out-of-range index, or one already used by an earlier row, stops the whole load.
            if (j < 0 || j > tMAX_ROW - 1) break;
            if (mRECIPE_INFO[j].mIndex != 0) break;

            mRECIPE_INFO[j].mIndex = j;


            //// [1] REF
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRef = mCSV_STRING_ONE_DATA;


            //// [4] RECIPE_ID1	
            GET_ONE_VALUE_FORM_CSV();
            // Ingredient ids and counts alternate, filling mRecipeRes[k] and mRecipeResCount[k]
            // for k from 0 to 6.
            mRECIPE_INFO[j].mRecipeRes[0] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // [5] RECIPE_COUNT1	
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeResCount[0] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);


            //// [6] RECIPE_ID2	
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeRes[1] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // [7] RECIPE_COUNT2	
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeResCount[1] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);


            //// [8] RECIPE_ID3	
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeRes[2] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // [9] RECIPE_COUNT3	
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeResCount[2] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);


            //// [10] RECIPE_ID4	
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeRes[3] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // [11] RECIPE_COUNT4	
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeResCount[3] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);


            //// [12] RECIPE_ID5
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeRes[4] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // [13] RECIPE_COUNT5
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeResCount[4] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);


            //// [14] RECIPE_ID6
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeRes[5] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // [15] RECIPE_COUNT6
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeResCount[5] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);


            //// [16] RECIPE_ID7
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeRes[6] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // [17] RECIPE_COUNT7
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mRecipeResCount[6] = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);


            // [18] RATE	
            GET_ONE_VALUE_FORM_CSV();
            // Rate and result item are the last two fields, so each row is 18 fields: index, ref,
            // 14 ingredient values, rate and item.
            mRECIPE_INFO[j].mRate = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);


            // [19] ITEM_ID	
            GET_ONE_VALUE_FORM_CSV();
            mRECIPE_INFO[j].mItemIndex = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

        }

    }
    ////////////////////////////////////////




    /// <summary>
    /// 2013 12 18 - 데이터테이블 정리
    /// 코스츔 관련 내구도나 능력치 제수정 함수. 서버/클라에서 사용
    /// </summary>
    public int Get_CostumeLife(int itemIndex, int tItemExperience, int improve)
    {
        // Costume HP bonus: the costume's life value × (LIMIT_COSTUME_OPTION_HP_POWER /
        // MAX_IMPROVE_LIMIT_COSTUME_VALUE) × improve, truncated to int; the stat methods above use
        // the same shape of formula.
        float tDefPower = 0;

        tDefPower = (GetCostumeLifeUp(itemIndex, tItemExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_HP_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)) * improve;

        return (int)tDefPower;
    }

    /// <summary>
    /// Same formula as Get_CostumeLife, using the mana value and LIMIT_COSTUME_OPTION_MP_POWER.
    /// </summary>
    public int Get_CostumeMana(int itemIndex, int tItemExperience, int improve)
    {
        float tDefPower = 0;

        tDefPower = (GetCostumeManaUp(itemIndex, tItemExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_MP_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)) * improve;

        return (int)tDefPower;
    }

    /// <summary>
    /// Same formula with the costume's attack power value and LIMIT_COSTUME_OPTION_ATK_POWER; an
    /// improve of 0 gives 0.
    /// </summary>
    public int Get_CostumeAttackPower(int itemIndex, int tItemExperience, int improve)
    {
        float tDefPower = 0;

        tDefPower = (GetCostumeAttackPowerUp(itemIndex, tItemExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_ATK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)) * improve;

        return (int)tDefPower;
    }

}
