/*
 * Computes a character's combat stats (attack, defense, hit, evasion, elemental attack, elemental
 * defense, critical) from a G_AVATAR_INFO and a G_OBJECT_FOR_AVATAR, returning each truncated to
 * int. Most methods follow the same path: start from a level-table value, add base stats plus
 * stats granted by the twelve equipment slots scaled by fixed coefficients, add per-item values
 * with improve and melt bonuses on certain slots, then add the costume bonus from slot 9. Next
 * they add potions where used and multiply by one row of mSkillBuffInfo; critical adds only flat
 * item values before its buff. Attack, defense and critical also check a six-slot enhance set.
 * Attack and defense finish by adding a pet bonus that is capped at the running total.
 */
using UnityEngine;

public partial class S03_DATA_OBJECT : MonoBehaviour
{


	/// <summary>
	/// 캐릭터의 공격력을 계산해서 값을 넘긴다
	/// </summary>
	public int GET_ATTACK_POWER_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
	{
		int i;

		// Becomes 1 only when slots 2, 3, 4, 5, 6 and 8 all hold a type-4 item at improve 50; the
		// while(true) below is a breakable block, so the first slot that fails breaks out and
		// leaves this at 0.
		int setEffect_equipSet_Enhance_6 = 0;

		//6강화 세트 이팩트
		while (true)
		{
			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[2].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[2].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[3].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[3].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[4].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[4].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[5].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[5].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[6].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[6].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[8].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[8].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			// Reached only when all six slot checks passed; the break ends the one-pass loop.
			setEffect_equipSet_Enhance_6 = 1;
			break;
		}
		// Float accumulator; fractions from coefficients survive until the final int cast.
		float buf = 0.0f;

		buf += GET_ATTACK_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);

		int strength = tG_AVATAR_INFO.mStrength;
		int ki = tG_AVATAR_INFO.mKi;

		// Level gate shared by every item loop here: slot i counts only when mLevel >= item level
		// - 1, so a level 9 avatar still gets stats from a level 10 item but not from a level 11
		// one. The loops read slots 0 to 11, so mEquipInfo needs at least 12 entries.
		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			strength += GET_STRENGTH_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
			ki += GET_KI_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
		}

		// Weapon type picks the coefficients; any mWeapon other than 1 or 2 falls to the last
		// branch. Example: strength 100, ki 50, mWeapon 2 gives 280 + 75.5 = 355.5.
		if (tG_AVATAR_INFO.mWeapon == 1)
		{
			buf += strength * 2.65f;
			buf += ki * 1.43f;
		}
		else if (tG_AVATAR_INFO.mWeapon == 2)
		{
			buf += strength * 2.8f;
			buf += ki * 1.51f;
		}
		else
		{
			buf += strength * 2.51f;
			buf += ki * 1.35f;
		}

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			// Every slot adds its flat item attack; only slot 5 also scales with improve and melt.
			buf += GET_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
			if (5 == i)
			{
				// Slot 5 gets 3% of its item attack per improve level and 0.42% per melt. Example:
				// item attack 200, improve 10, melt 5 adds 60 + 4.2.
				buf += GET_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.03f));
				buf += GET_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0042f));
			}
		}
		//6강화 세트 이팩트
		if (1 == setEffect_equipSet_Enhance_6)
		{
			// The 5% set bonus scales only what has been summed so far (level, stats, items); the
			// costume, potion, buff and pet values added later are not scaled by it.
			buf *= 1.05f;
		}

		// Costume bonus from slot 9 grows linearly with its improve level, scaled by the ratio of
		// two UtilitySetting constants.
		buf += GetCostumeAttackPowerUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience)
			* (UtilitySetting.LIMIT_COSTUME_OPTION_ATK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)
			* tG_AVATAR_INFO.mEquipInfo[9].mImprove;

		// Each strength potion adds a flat 3 attack before the skill buff, so the buff multiplies
		// it too.
		buf += tG_AVATAR_INFO.mStrengthPotion * 3;
		// Row 1 of mSkillBuffInfo is a percent bonus: 20 turns 500 into 600. The other stats use
		// rows 2 to 7.
		buf *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[1, 0] * 0.01F));

		// When the pet bonus exceeds the running total, the total is only doubled, so the pet
		// never adds more than the character already has. Example: 100 with pet 150 gives 200; 300
		// with pet 150 gives 450.
		if (buf < GetPetAttackPowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience))
		{
			buf += buf;
		}
		else
		{
			buf += GetPetAttackPowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience);
		}

		// The cast truncates toward zero, so 355.9 returns 355.
		return (int)buf;
	}

	/// <summary>
	/// 캐릭터의 방어력을 계산해서 값을 넘긴다
	/// </summary>
	public int GET_DEFENSE_POWER_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
	{
		int i;

		// Same six-slot set check as for attack, with identical slot list and thresholds.
		int setEffect_equipSet_Enhance_6 = 0;

		//6강화 세트 이팩트
		while (true)
		{
			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[2].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[2].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[3].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[3].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[4].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[4].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[5].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[5].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[6].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[6].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[8].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[8].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			setEffect_equipSet_Enhance_6 = 1;
			break;
		}


		float buf = 0.0f;

		// Defense starts from its own level-table value.
		buf += GET_DEFENSE_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);

		int wisdom = tG_AVATAR_INFO.mWisdom;

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			wisdom += GET_WISDOM_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
		}

		// Only wisdom, base plus item wisdom from gated slots, feeds defense, at 1.63 per point.
		buf += wisdom * 1.63f;

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			buf += GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);

			// Slots 1, 2, 4 and 6 get 2.5% of item defense per improve level and 0.84% per melt;
			// other slots add only their flat value. Example: item defense 100, improve 20, melt
			// 10 adds 100 + 50 + 8.4.
			if (1 == i)
			{
				buf += GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
			else if (2 == i)
			{
				buf += GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
			else if (4 == i)
			{
				buf += GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
			else if (6 == i)
			{
				buf += GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
			else
			{

			}
		}
		//6강화 세트 이팩트
		if (1 == setEffect_equipSet_Enhance_6)
		{
			// Scales only level, wisdom and item defense; the costume value added next stays
			// outside the 5%.
			buf *= 1.05f;
		}

		buf += GetCostumeDefensePowerUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience)
			* (UtilitySetting.LIMIT_COSTUME_OPTION_DEF_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)
			* tG_AVATAR_INFO.mEquipInfo[9].mImprove;

		// Row 2 of the skill buff table; defense has no potion term before it.
		buf *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[2, 0] * 0.01F));

		// Same pet cap as attack: the total at most doubles.
		if (buf < GetPetDefensePowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience))
		{
			buf += buf;
		}
		else
		{
			buf += GetPetDefensePowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience);
		}

		return (int)buf;
	}

	/// <summary>
	/// 캐릭터의 명중을 계산해서 값을 넘긴다
	/// </summary>
	public int GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
	{
		int i;

		// Hit has no set-effect check and no pet term.
		float buf = 0.0f;

		buf += GET_ATTACK_SUCCESS_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);

		int strength = tG_AVATAR_INFO.mStrength;

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			strength += GET_STRENGTH_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
		}

		// Hit uses only strength, at 1.71 per point, a different weight than attack uses.
		buf += strength * 1.71f;

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			buf += GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
			// Slots 4 and 5 get the improve and melt bonuses for hit, at the same 2.5% and 0.84%
			// rates as defense.
			if(4 == i)
			{
				buf += GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
			else if (5 == i)
			{
				buf += GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
			else
			{

			}
		}

		buf += GetCostumeAttackSuccessUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience)
			* (UtilitySetting.LIMIT_COSTUME_OPTION_ATK_SUCCESS_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)
			* tG_AVATAR_INFO.mEquipInfo[9].mImprove;

		// Wisdom potions add 2 each here, even though hit's stat term uses strength.
		buf += tG_AVATAR_INFO.mWisdomPotion * 2;
		// Row 3 of mSkillBuffInfo scales hit, including the potion value.
		buf *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[3, 0] * 0.01F));

		return (int)buf;
	}

	/// <summary>
	/// 캐릭터의 회피을 계산해서 값을 넘긴다
	/// </summary>
	public int GET_ATTACK_BLOCK_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
	{
		int i;

		float buf = 0.0f;

		// Evasion has no set-effect check and no pet term.
		buf += GET_ATTACK_BLOCK_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);

		int wisdom = tG_AVATAR_INFO.mWisdom;
		int vitality = tG_AVATAR_INFO.mVitality;

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			wisdom += GET_WISDOM_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
			vitality += GET_VITALITY_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
		}

		// Evasion combines two stats: wisdom 1.67 and vitality 0.9 per point. Example: wisdom 50,
		// vitality 40 gives 83.5 + 36.
		buf += wisdom * 1.67f;
		buf += vitality * 0.9f;

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			buf += GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);

			// Only slots 2 and 6 scale their evasion with improve and melt.
			if (2 == i)
			{
				buf += GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
			else if (6 == i)
			{
				buf += GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
			else
			{

			}
		}

		buf += GetCostumeAttackBlockUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience)
			* (UtilitySetting.LIMIT_COSTUME_OPTION_ATK_BLOCK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)
			* tG_AVATAR_INFO.mEquipInfo[9].mImprove;

		// The same wisdom potion count used for hit also adds 2 each to evasion.
		buf += tG_AVATAR_INFO.mWisdomPotion * 2;
		// Row 4 of the skill buff table.
		buf *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[4, 0] * 0.01F));

		return (int)buf;
	}

	/// <summary>
	/// 캐릭터의 원소공격력을 계산해서 값을 넘긴다
	/// </summary>
	public int GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
	{
		int i;

		float buf = 0.0f;

		// Elemental attack has no base-stat term; it comes only from level, items and costume.
		buf += GET_ELEMENT_ATTACK_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			buf += GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
			// Slot 8 is the only one whose elemental attack scales with improve and melt.
			if (8 == i)
			{
				buf += GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
		}

		buf += GetCostumeElementAttackPowerUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience)
			* (UtilitySetting.LIMIT_COSTUME_OPTION_ELE_ATK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)
			* tG_AVATAR_INFO.mEquipInfo[9].mImprove;

		// Row 5 of mSkillBuffInfo.
		buf *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[5, 0] * 0.01F));

		return (int)buf;
	}

	/// <summary>
	/// 캐릭터의 원소방어력을 계산해서 값을 넘긴다
	/// </summary>
	public int GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
	{
		int i;

		float buf = 0.0f;

		// Like elemental attack, no stat term and no potion.
		buf += GET_ELEMENT_DEFENSE_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			buf += GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
			// Slots 1 and 3 carry the improve and melt bonus for elemental defense.
			if (1 == i)
			{
				buf += GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
			else if (3 == i)
			{
				buf += GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
				buf += GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
			}
			else
			{

			}
		}

		buf += GetCostumeElementDefensePowerUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience)
			* (UtilitySetting.LIMIT_COSTUME_OPTION_ELE_DEF_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)
			* tG_AVATAR_INFO.mEquipInfo[9].mImprove;

		// Row 6 of the skill buff table.
		buf *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[6, 0] * 0.01F));

		return (int)buf;
	}

	/// <summary>
	/// 캐릭터의 크리티컬를 계산해서 값을 넘긴다
	/// </summary>
	public int GET_CRITICAL_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
	{
		int i;

		// Same six-slot set check again; here it adds a flat point rather than a percentage.
		int setEffect_equipSet_Enhance_6 = 0;

		//6강화 세트 이팩트
		while (true)
		{
			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[2].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[2].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[3].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[3].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[4].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[4].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[5].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[5].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[6].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[6].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[8].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[8].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			setEffect_equipSet_Enhance_6 = 1;
			break;
		}
		// Critical starts from a fixed 3 before the level value is added.
		float buf = 3.0f;

		buf += GET_CRITICAL_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			// Items add only their flat critical value; no slot gets an improve or melt bonus and
			// there is no costume term.
			buf += GET_CRITICAL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
		}

		//6강화 세트 이팩트
		if (1 == setEffect_equipSet_Enhance_6)
		{
			// Set bonus adds exactly 1 critical instead of multiplying.
			buf += 1.0f;
		}

		// Row 7 scales critical; with small totals truncation can erase it, e.g. 7 with a 10% buff
		// is 7.7 and returns 7.
		buf *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[7, 0] * 0.01F));

		return (int)buf;
	}




	/// <summary>
	/// 캐릭터의 공격력을 계산해서 값을 넘긴다 스킬 증뎀 이팩트 제외
	/// </summary>
	public int GET_ATTACK_POWER_WITH_MY_CHARACTER_NoneBuf(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
	{
		int i;

		// Repeats the attack calculation step by step up to the potion, with the same set check,
		// weapon coefficients and slot 5 bonuses.
		int setEffect_equipSet_Enhance_6 = 0;

		//6강화 세트 이팩트
		while (true)
		{
			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[2].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[2].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[3].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[3].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[4].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[4].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[5].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[5].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[6].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[6].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			if (GET_TYPE_INFO_1_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[8].mIndex) == 4 && tG_AVATAR_INFO.mEquipInfo[8].mImprove == 50)
			{
			}
			else
			{
				break;
			}

			setEffect_equipSet_Enhance_6 = 1;
			break;
		}
		float buf = 0.0f;

		buf += GET_ATTACK_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel);

		int strength = tG_AVATAR_INFO.mStrength;
		int ki = tG_AVATAR_INFO.mKi;

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			strength += GET_STRENGTH_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
			ki += GET_KI_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
		}

		if (tG_AVATAR_INFO.mWeapon == 1)
		{
			buf += strength * 2.65f;
			buf += ki * 1.43f;
		}
		else if (tG_AVATAR_INFO.mWeapon == 2)
		{
			buf += strength * 2.8f;
			buf += ki * 1.51f;
		}
		else
		{
			buf += strength * 2.51f;
			buf += ki * 1.35f;
		}

		for (i = 0; i < 12; i++)
		{
			if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
			{
				continue;
			}

			buf += GET_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex);
			if (5 == i)
			{
				buf += GET_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.03f));
				buf += GET_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (((float)tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0042f));
			}
		}
		//6강화 세트 이팩트
		if (1 == setEffect_equipSet_Enhance_6)
		{
			buf *= 1.05f;
		}

		buf += GetCostumeAttackPowerUp(tG_AVATAR_INFO.mEquipInfo[9].mIndex, tG_AVATAR_INFO.mEquipInfo[9].mExperience)
			* (UtilitySetting.LIMIT_COSTUME_OPTION_ATK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE)
			* tG_AVATAR_INFO.mEquipInfo[9].mImprove;

		// No mSkillBuffInfo multiplier follows this potion step, so the pet cap below compares
		// against the unbuffed total. The result can therefore differ from
		// GET_ATTACK_POWER_WITH_MY_CHARACTER by more than the buff factor alone.
		buf += tG_AVATAR_INFO.mStrengthPotion * 3;

		// Same cap: a pet bonus larger than the unbuffed total only doubles it.
		if (buf < GetPetAttackPowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience))
		{
			buf += buf;
		}
		else
		{
			buf += GetPetAttackPowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience);
		}

		return (int)buf;
	}
}
