/*
 * Computes derived character numbers from an avatar's stored stats and its twelve equipment
 * entries: a combined fighting-power score, life and mana totals, and two level remappings. The
 * three stat methods share one pattern. A set check runs over six slots, then per-slot sums are
 * gated by the character level against each item's required level. Some slots get improve and melt
 * scaling, a 1.05 multiplier applies when the set is complete, and costume terms from entry 9 and
 * pet terms from entry 0 are added afterwards. Item figures come from the GET_..._WITH_ITEM_DATA
 * lookups keyed by each entry's mIndex, and the level mappings are plain integer functions with no
 * shared state.
 */
using UnityEngine;



public partial class S03_DATA_OBJECT : MonoBehaviour{
    //----------------------------------------------------------------------------------------


    //----------------------------------------------------------------------------------------
    public int GET_CHARACTER_FIGHTING_POWER( G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR )
    {
        // Sums the base stats, the potion counts and every equipment-derived stat category into
        // one integer. Each float category is truncated to int on its own before being added, so
        // fractions are lost per category rather than once at the end. mEquipInfo must hold at
        // least twelve entries, because every loop reads indices 0 to 11.
        int     tI;

        int     tBonusSet   = 0;
        // The while(true) loop runs at most once and serves as an early-exit block: the first slot
        // that fails breaks out with tBonusSet still 0. The set counts only when slots 2, 3, 4, 5,
        // 6 and 8 all report type info 4 and an improve value of exactly 50. Slots 0, 1, 7, 9, 10
        // and 11 are not checked.
        while( true )
        {
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 2 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 2 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 3 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 3 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 4 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 4 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 5 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 5 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 6 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 6 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 8 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 8 ].mImprove != 50 )
            {
                break;
            }
            //----------------------------------------------------------------
            // 세트 효과
            tBonusSet   = 1;
            //----------------------------------------------------------------
            break;
        }
        //----------------------------------------------------------------------------------------
        int     tFightPower;
        // The score starts at zero and only grows by the additions below; nothing in this method
        // subtracts from it.
        tFightPower     = 0;
        // Base stats and potion counts enter the score at one point each. Unlike the life and mana
        // methods, no per-point weights such as 20, 25 or 15.31 are applied here.
        tFightPower     += tG_AVATAR_INFO.mStatPoint + tG_AVATAR_INFO.mVitality + tG_AVATAR_INFO.mKi + tG_AVATAR_INFO.mStrength + tG_AVATAR_INFO.mWisdom;
        tFightPower     += tG_AVATAR_INFO.mLifePotion + tG_AVATAR_INFO.mManaPotion + tG_AVATAR_INFO.mStrengthPotion + tG_AVATAR_INFO.mWisdomPotion;

        // 체력
        for( tI = 0; tI < 12; ++tI )
        {
            // An entry contributes only when the character level is at least the item's required
            // level minus one. For an item of level 30, a level-29 character still counts it while
            // a level-28 character does not. The same gate is repeated in every per-slot loop in
            // these methods, so a change to it has to be made in each loop.
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            // The four primary-stat loops add raw item values, with no improve, melt or set
            // scaling.
            tFightPower     += GET_VITALITY_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        // 기
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tFightPower     += GET_KI_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        // 힘
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tFightPower     += GET_STRENGTH_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        // 지력
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tFightPower     += GET_WISDOM_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        
        // 생명치
        float     tBonusLife;
        // Life, mana, attack and defence are gathered as floats, so the set multiplier and the
        // percentage bonuses keep their fractions until each category is truncated.
        tBonusLife  = 0;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusLife  += GET_LIFE_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        //----------------------------------------------------------------
        if( tBonusSet == 1 )
        {
            // The 5 percent set bonus scales only the item totals gathered so far. The costume and
            // pet terms added next are not multiplied.
            tBonusLife  *= 1.05f;
        }
        //----------------------------------------------------------------
        // 코스츔
        tBonusLife  += GetCostumeLifeUp( tG_AVATAR_INFO.mEquipInfo[ 9 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 9 ].mExperience ) * ( UtilitySetting.LIMIT_COSTUME_OPTION_HP_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE ) * tG_AVATAR_INFO.mEquipInfo[ 9 ].mImprove;
        // Entry 0's index and experience feed the pet lookup. Here the pet value is added in full,
        // whereas GET_LIFE_WITH_MY_CHARACTER caps it.
        tBonusLife  += GetPetLifeUp( tG_AVATAR_INFO.mEquipInfo[ 0 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 0 ].mExperience );
        // Truncation drops the fraction of this category alone; a life bonus of 1234.9 adds 1234.
        tFightPower += (int)( tBonusLife );
        float     tBonusMana;
        tBonusMana  = 0;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusMana      += GET_MANA_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        //----------------------------------------------------------------
        if( tBonusSet == 1 )
        {
            tBonusMana  *= 1.05f;
        }
        //----------------------------------------------------------------
        // 코스츔
        tBonusMana  += GetCostumeManaUp( tG_AVATAR_INFO.mEquipInfo[ 9 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 9 ].mExperience ) * ( UtilitySetting.LIMIT_COSTUME_OPTION_MP_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE ) * tG_AVATAR_INFO.mEquipInfo[ 9 ].mImprove;
        tBonusMana  += GetPetManaUp( tG_AVATAR_INFO.mEquipInfo[ 0 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 0 ].mExperience );
        // Mana follows the same order as life: item sum, then set multiplier, then costume and pet
        // terms, then truncation.
        tFightPower += (int)( tBonusMana );
        // 공격력
        float tBonusAttack;
        tBonusAttack    = 0;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusAttack    += GET_ATTACK_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
            // Entry 5 alone gets extra attack on top of its base: 3 percent of the base per
            // improve level and 0.42 percent per melt level.
            if( tI == 5 )
            {
                // Example: base 100, improve 10 and melt 20 give 100 + 30 + 8.4 = 138.4. If this
                // were the only attack item and the set were complete, the result would be 145.32.
                tBonusAttack    += GET_ATTACK_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.03f );
                tBonusAttack    += GET_ATTACK_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0042f );
            }
        }
        //----------------------------------------------------------------
        if( tBonusSet == 1 )
        {
            tBonusAttack    *= 1.05f;
        }
        //----------------------------------------------------------------
        // 코스츔
        tBonusAttack    += GetCostumeAttackPowerUp( tG_AVATAR_INFO.mEquipInfo[ 9 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 9 ].mExperience ) * ( UtilitySetting.LIMIT_COSTUME_OPTION_ATK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE ) * tG_AVATAR_INFO.mEquipInfo[ 9 ].mImprove;
        tBonusAttack    += GetPetAttackPowerUp( tG_AVATAR_INFO.mEquipInfo[ 0 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 0 ].mExperience );
        // The costume and pet attack terms are added after the set multiplier, so they are never
        // scaled by 1.05.
        tFightPower     += (int)( tBonusAttack );
        // 방어력
        float tBonusDefence;
        tBonusDefence   = 0;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusDefence   += GET_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
            // Entries 1, 2, 4 and 6 get 2.5 percent of their base defence per improve level and
            // 0.84 percent per melt level; other entries add only their base. Example: base 80,
            // improve 20 and melt 10 give 80 + 40 + 6.72 = 126.72.
            if( tI == 1 )
            {
                tBonusDefence   += GET_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusDefence   += GET_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
            else if( tI == 2 )
            {
                tBonusDefence   += GET_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusDefence   += GET_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
            else if( tI == 4 )
            {
                tBonusDefence   += GET_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusDefence   += GET_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
            else if( tI == 6 )
            {
                tBonusDefence   += GET_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusDefence   += GET_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
            else
            {
            }
        }
        //----------------------------------------------------------------
        if( tBonusSet == 1 )
        {
            tBonusDefence   *= 1.05f;
        }
        //----------------------------------------------------------------
        // 코스츔
        tBonusDefence   += GetCostumeDefensePowerUp( tG_AVATAR_INFO.mEquipInfo[ 9 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 9 ].mExperience ) * ( UtilitySetting.LIMIT_COSTUME_OPTION_DEF_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE ) * tG_AVATAR_INFO.mEquipInfo[ 9 ].mImprove;
        tBonusDefence   += GetPetDefensePowerUp( tG_AVATAR_INFO.mEquipInfo[ 0 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 0 ].mExperience );
        // Defence is the last category that receives both the set multiplier and a pet term.
        tFightPower     += (int)( tBonusDefence );
        
        // 명중치
        float tBonusAttackSuccess;
        tBonusAttackSuccess = 0;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusAttackSuccess += GET_ATTACK_SUCCESS_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
            // Hit rate scales entries 4 and 5 with the same 2.5 and 0.84 percent rates. This
            // category and the three after it get no set multiplier and no pet term, only the
            // costume addition.
            if( tI == 4 )
            {
                tBonusAttackSuccess += GET_ATTACK_SUCCESS_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusAttackSuccess += GET_ATTACK_SUCCESS_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
            else if( tI == 5 )
            {
                tBonusAttackSuccess += GET_ATTACK_SUCCESS_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusAttackSuccess += GET_ATTACK_SUCCESS_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
            else
            {
            }
        }
        // 코스츔
        tBonusAttackSuccess += GetCostumeAttackSuccessUp( tG_AVATAR_INFO.mEquipInfo[ 9 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 9 ].mExperience ) * ( UtilitySetting.LIMIT_COSTUME_OPTION_ATK_SUCCESS_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE ) * tG_AVATAR_INFO.mEquipInfo[ 9 ].mImprove;
        // Hit rate is truncated and added on its own, like every other category.
        tFightPower     += (int)( tBonusAttackSuccess );
        // 회피율
        float tBonusAttackBlock;
        tBonusAttackBlock   = 0;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusAttackBlock   += GET_ATTACK_BLOCK_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
            // For evasion the scaled entries are 2 and 6, again at 2.5 percent per improve level
            // and 0.84 percent per melt level.
            if( tI == 2 )
            {
                tBonusAttackBlock   += GET_ATTACK_BLOCK_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusAttackBlock   += GET_ATTACK_BLOCK_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
            else if( tI == 6 )
            {
                tBonusAttackBlock   += GET_ATTACK_BLOCK_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusAttackBlock   += GET_ATTACK_BLOCK_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
            else
            {
            }
        }
        // 코스츔
        tBonusAttackBlock   += GetCostumeAttackBlockUp( tG_AVATAR_INFO.mEquipInfo[ 9 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 9 ].mExperience ) * ( UtilitySetting.LIMIT_COSTUME_OPTION_ATK_BLOCK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE ) * tG_AVATAR_INFO.mEquipInfo[ 9 ].mImprove;
        tFightPower     += (int)( tBonusAttackBlock );
        // 속성 공격력
        float tBonusElementAttack;
        tBonusElementAttack = 0;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusElementAttack += GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
            // Element attack gives the extra scaling only to entry 8; every other qualifying entry
            // adds its base value alone.
            if( tI == 8 )
            {
                tBonusElementAttack += GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusElementAttack += GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
        }
        // 코스츔
        tBonusElementAttack += GetCostumeElementAttackPowerUp( tG_AVATAR_INFO.mEquipInfo[ 9 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 9 ].mExperience ) * ( UtilitySetting.LIMIT_COSTUME_OPTION_ELE_ATK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE ) * tG_AVATAR_INFO.mEquipInfo[ 9 ].mImprove;
        tFightPower     += (int)( tBonusElementAttack );
        // 속성 방어력
        float tBonusElementDefence;
        tBonusElementDefence    = 0;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusElementDefence    += GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
            
            // Element defence gives the extra scaling to entries 1 and 3.
            if( tI == 1 )
            {
                tBonusElementDefence    += GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusElementDefence    += GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
            else if( tI == 3 )
            {
                tBonusElementDefence    += GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mImprove * 0.025f );
                tBonusElementDefence    += GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) * ( tG_AVATAR_INFO.mEquipInfo[ tI ].mMelt * 0.0084f );
            }
            else
            {
            }
        }
        // 코스츔
        tBonusElementDefence    += GetCostumeElementDefensePowerUp( tG_AVATAR_INFO.mEquipInfo[ 9 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 9 ].mExperience ) * ( UtilitySetting.LIMIT_COSTUME_OPTION_ELE_DEF_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE ) * tG_AVATAR_INFO.mEquipInfo[ 9 ].mImprove;
        tFightPower     += (int)( tBonusElementDefence );
        // 치명타
        float tBonusCritical;
        // Critical starts from a base of 3 rather than 0. With no qualifying items and no set,
        // this category still adds 3 to the score.
        tBonusCritical  = 3;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusCritical  += GET_CRITICAL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        //----------------------------------------------------------------
        if( tBonusSet == 1 )
        {
            // For critical, the set adds a flat 1 instead of a 5 percent multiplier, and no
            // costume or pet term follows.
            tBonusCritical  += 1;
        }
        //----------------------------------------------------------------
        tFightPower     += (int)( tBonusCritical );
        return tFightPower;
    }
    /// <summary>
    /// Maps a character level to a fight level through fixed ranges and a table. It reads no avatar
    /// or item data.
    /// </summary>
    public int GET_CHARACTER_FIGHT_LEVEL( int tCharacterLevel )
    {
        // Levels below 1, including 0 and negatives, map to 1.
        if( tCharacterLevel < 1 )
        {
            return 1;
        }
        // Levels 1 to 99 are returned unchanged.
        if( tCharacterLevel >= 1 && tCharacterLevel <= 99 )
        {
            return tCharacterLevel;
        }
        // Above 99 the mapping grows in stages. From 102, levels 100 to 112 rise by 3; from 143,
        // levels 113 to 145 rise by 6; from 355, levels 146 to 149 rise by 20. Levels 150 to 153
        // rise by 40 from 455, levels 154 to 157 rise by 60 from 635, and every level from 157 to
        // 169 returns 815. Example: 105 gives 102 + 5 × 3 = 117.
        switch( tCharacterLevel )
        {
            // 1차 전직
            case 100:
                return 102;
            case 101:
                return 105;
            case 102:
                return 108;
            case 103:
                return 111;
            case 104:
                return 114;
            case 105:
                return 117;
            case 106:
                return 120;
            case 107:
                return 123;
            case 108:
                return 126;
            case 109:
                return 129;
            case 110:
                return 132;
            case 111:
                return 135;
            case 112:
                return 138;
            // 2차 전직
            case 113:
                return 143;
            case 114:
                return 149;
            case 115:
                return 155;
            case 116:
                return 161;
            case 117:
                return 167;
            case 118:
                return 173;
            case 119:
                return 179;
            case 120:
                return 185;
            case 121:
                return 191;
            case 122:
                return 197;
            case 123:
                return 203;
            case 124:
                return 209;
            case 125:
                return 215;
            case 126:
                return 221;
            case 127:
                return 227;
            case 128:
                return 233;
            case 129:
                return 239;
            case 130:
                return 245;
            case 131:
                return 251;
            case 132:
                return 257;
            case 133:
                return 263;
            case 134:
                return 269;
            case 135:
                return 275;
            case 136:
                return 281;
            case 137:
                return 287;
            case 138:
                return 293;
            case 139:
                return 299;
            case 140:
                return 305;
            case 141:
                return 311;
            case 142:
                return 317;
            case 143:
                return 323;
            case 144:
                return 329;
            case 145:
                return 335;
            // 3차 전직
            case 146:
                return 355;
            case 147:
                return 375;
            case 148:
                return 395;
            case 149:
                return 415;
            case 150:
                return 455;
            case 151:
                return 495;
            case 152:
                return 535;
            case 153:
                return 575;
            case 154:
                return 635;
            case 155:
                return 695;
            case 156:
                return 755;
            case 157:
                return 815;
            case 158:
                return 815;
            case 159:
                return 815;
            case 160:
                return 815;
            case 161:
                return 815;
            case 162:
                return 815;
            case 163:
                return 815;
            case 164:
                return 815;
            case 165:
                return 815;
            case 166:
                return 815;
            case 167:
                return 815;
            case 168:
                return 815;
            case 169:
                return 815;
            default:
                break;
        }
        // Any level above 169 falls out of the switch and gets 1, the same value as levels below
        // 1.
        return 1;
    }
    /// <summary>
    /// Clamps a level into the range 1 to 157. For example, 200 yields 157, -5 yields 1, and 80 is
    /// returned as is.
    /// </summary>
    public int GET_CHARACTER_ITEM_LEVEL( int tCharacterLevel )
    {
        if( tCharacterLevel < 1 )
        {
            return 1;
        }
        if( tCharacterLevel > 157 )
        {
            return 157;
        }
        return tCharacterLevel;
    }

    /// <summary>
    /// Builds a life total from the level table, weighted vitality, item life, costume, potions and
    /// the pet. The result is truncated to int.
    /// </summary>
    public int GET_LIFE_WITH_MY_CHARACTER( G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR )
    {
        int     tI;

        int     tBonusSet   = 0;
        // This set check repeats the one in GET_CHARACTER_FIGHTING_POWER slot for slot, with the
        // same type value of 4 and improve value of 50. The copies must agree, or the multiplier
        // would apply in one method and not the other.
        while( true )
        {
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 2 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 2 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 3 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 3 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 4 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 4 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 5 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 5 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 6 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 6 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 8 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 8 ].mImprove != 50 )
            {
                break;
            }
            //----------------------------------------------------------------
            // 세트 효과
            tBonusSet   = 1;
            //----------------------------------------------------------------
            break;
        }
        float     tLifePower;
        tLifePower  = 0;
        // Life starts from the level-based table value before any equipment is considered.
        tLifePower  += GET_LIFE_WITH_LEVEL_DATA( tG_AVATAR_INFO.mLevel );
        int tBonusVit;
        // The avatar's own vitality is combined with the qualifying item vitality first, so the
        // sum can be weighted once.
        tBonusVit   = tG_AVATAR_INFO.mVitality;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusVit   += GET_VITALITY_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        // Each point of vitality is worth 20 life. Example: 50 base vitality plus 30 from items
        // gives 80 × 20 = 1600.
        tLifePower  += tBonusVit * 20f;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tLifePower  += GET_LIFE_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        //----------------------------------------------------------------
        if( tBonusSet == 1 )
        {
            // Here the multiplier covers the level value, the weighted vitality and the item life.
            // It does not cover the costume, potion or pet terms added afterwards.
            tLifePower  *= 1.05f;
        }
        //----------------------------------------------------------------
        // 코스츔
        tLifePower  += GetCostumeLifeUp( tG_AVATAR_INFO.mEquipInfo[ 9 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 9 ].mExperience ) * ( UtilitySetting.LIMIT_COSTUME_OPTION_HP_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE ) * tG_AVATAR_INFO.mEquipInfo[ 9 ].mImprove;
        
        // Each life potion is worth 20 life and is added outside the set multiplier.
        tLifePower  += tG_AVATAR_INFO.mLifePotion * 20f;
        // 펫
        if( tLifePower < GetPetLifeUp( tG_AVATAR_INFO.mEquipInfo[ 0 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 0 ].mExperience ) )
        {
            tLifePower  += tLifePower;
        }
        else
        {
            tLifePower  += GetPetLifeUp( tG_AVATAR_INFO.mEquipInfo[ 0 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 0 ].mExperience );
        }
        // The float total is truncated toward zero, so 1499.9 becomes 1499.
        return (int)( tLifePower );
    }
    /// <summary>
    /// Builds a mana total in the same order as the life method. Ki is weighted by 15.31 instead of
    /// vitality by 20, and mana potions are worth 25.
    /// </summary>
    public int GET_MANA_WITH_MY_CHARACTER( G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR )
    {
        int     tI;

        int     tBonusSet   = 0;
        while( true )
        {
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 2 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 2 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 3 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 3 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 4 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 4 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 5 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 5 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 6 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 6 ].mImprove != 50 )
            {
                break;
            }
            if( GET_TYPE_INFO_1_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ 8 ].mIndex ) != 4 || tG_AVATAR_INFO.mEquipInfo[ 8 ].mImprove != 50 )
            {
                break;
            }
            //----------------------------------------------------------------
            // 세트 효과
            tBonusSet   = 1;
            //----------------------------------------------------------------
            break;
        }
        float     tManaPower;
        tManaPower  = 0;
        // Mana starts from the level-based table value. Ki from the avatar and from qualifying
        // items is then summed and weighted.
        tManaPower  += GET_MANA_WITH_LEVEL_DATA( tG_AVATAR_INFO.mLevel );
        int tBonusKi;
        tBonusKi    = tG_AVATAR_INFO.mKi;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tBonusKi    += GET_KI_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        // Example: 40 ki in total gives 40 × 15.31 = 612.4 mana before item mana is added.
        tManaPower  += tBonusKi * 15.31f;
        for( tI = 0; tI < 12; ++tI )
        {
            if( tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex ) - 1 )
            {
                continue;
            }
            
            tManaPower      += GET_MANA_WITH_ITEM_DATA( tG_AVATAR_INFO.mEquipInfo[ tI ].mIndex );
        }
        //----------------------------------------------------------------
        if( tBonusSet == 1 )
        {
            // As with life, the set multiplier covers only the level value, the weighted ki and
            // the item mana.
            tManaPower  *= 1.05f;
        }
        //----------------------------------------------------------------
        // 코스츔
        tManaPower  += GetCostumeManaUp( tG_AVATAR_INFO.mEquipInfo[ 9 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 9 ].mExperience ) * ( UtilitySetting.LIMIT_COSTUME_OPTION_MP_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE ) * tG_AVATAR_INFO.mEquipInfo[ 9 ].mImprove;

        // Each mana potion is worth 25, outside the set multiplier.
        tManaPower  += tG_AVATAR_INFO.mManaPotion * 25f;
        // 펫
        if( tManaPower < GetPetManaUp( tG_AVATAR_INFO.mEquipInfo[ 0 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 0 ].mExperience ) )
        {
            tManaPower  += tManaPower;
        }
        else
        {
            tManaPower  += GetPetManaUp( tG_AVATAR_INFO.mEquipInfo[ 0 ].mIndex, tG_AVATAR_INFO.mEquipInfo[ 0 ].mExperience );
        }
        // The float total is truncated toward zero before it is returned.
        return (int)( tManaPower );
    }
}
