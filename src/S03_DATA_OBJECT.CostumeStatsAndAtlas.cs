/*
 * Derives five costume stat bonuses from per-item base values scaled by an improvement level, and
 * picks the UI atlas used to draw an item's icon from its equip classification. Each stat getter
 * multiplies the matching base value from the costume data by a limit-to-maximum-improvement ratio
 * and by the level, then truncates to an int. The atlas lookup maps classification codes onto
 * slots of ArrItemAtlas.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class S03_DATA_OBJECT : MonoBehaviour
{

    /////////////////////////////////////////////////////////
    // ¹æ¾î·Â
    public int Get_CostumeDefense(int itemIndex, int tItemExperience, int improve)
    {
		// The result is base * (limit / max improve) * improve, truncated toward zero by the int
		// cast. For example, base 10, ratio 0.25 and improve 3 give 7.5, returned as 7, and
		// improve 0 gives 0.
		float value = 0;

        value = this.GetCostumeDefensePowerUp(itemIndex, tItemExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_DEF_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE) * improve;

        return (int)value;
    }

    /////////////////////////////////////////////////////////
    // µµÆ®°¨Áö
    public int Get_CostumeAttackSuccess(int itemIndex, int tItemExperience, int improve)
    {
		float value = 0;

        // This uses the same formula as the defense getter, with the attack-success limit as the
        // numerator of the ratio.
        value = this.GetCostumeAttackSuccessUp(itemIndex, tItemExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_ATK_SUCCESS_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE) * improve;

        return (int)value;
    }

    /////////////////////////////////////////////////////////
    // È¸ÇÇÀ²
    public int Get_CostumeAttackBlock(int itemIndex, int tItemExperience, int improve)
    {
		float value = 0;

        value = this.GetCostumeAttackBlockUp(itemIndex, tItemExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_ATK_BLOCK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE) * improve;

        return (int)value;
    }

    /////////////////////////////////////////////////////////
    // ¼Ó¼º°ø°Ý·Â
    public int Get_CostumeElementAttackPower(int itemIndex, int tItemExperience, int improve)
    {
		float value = 0;

        value = this.GetCostumeElementAttackPowerUp(itemIndex, tItemExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_ELE_ATK_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE) * improve;

        return (int)value;
    }

    /////////////////////////////////////////////////////////
    // ¼Ó¼º¹æ¾î·Â
    public int Get_CostumeElementDefensePower(int itemIndex, int tItemExperience, int improve)
    {
		float value = 0;
        
        value = this.GetCostumeElementDefensePowerUp(itemIndex, tItemExperience) * (UtilitySetting.LIMIT_COSTUME_OPTION_ELE_DEF_POWER / UtilitySetting.MAX_IMPROVE_LIMIT_COSTUME_VALUE) * improve;

        return (int)value;
    }

    //////////////////////////////////////////////////////////////////////////////
    // ¿ë´ÔÀÇ °¡¹æ ÀÌ¹ÌÁö¸¦ ¼¼ÆÃÇÏ±â À§ÇÑ ¾ÆÆ²¶÷À» ¼¼ÆÃÇÔ //
    public UIAtlas GetItemAtlas(int itemIndex)
    {
        // Codes below 1 return null before the switch, and 8 or anything above 15 falls to the
        // default and also returns null, so callers must handle a missing atlas.
        int classify = this.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);

        if( classify < 1 )
        {
            return null;
        }

        switch (classify)
        {
            case 1:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
                // Classification 1 and 10 to 15 share slot 6, so ArrItemAtlas needs at least seven
                // entries for this lookup to stay in range.
                return this.ArrItemAtlas[6];

            case 2:
            case 6:
                return this.ArrItemAtlas[4];

            case 3:
                return this.ArrItemAtlas[5];

            case 4:
                return this.ArrItemAtlas[1];

            case 5:
                return this.ArrItemAtlas[2];

            case 7:
                return this.ArrItemAtlas[3];

            case 9:
                return this.ArrItemAtlas[0];

            default:
                return null;
        }
    }

    //////////////////////////////////////////////////////////////////////////////
    // ¿ë´ÔÀÇ ¾×¼Ç¿¡ ÇØ´çÇÏ´Â ¾Ö´Ï¸ÞÀÌ¼ÇÀ» ÀúÀåÇÏ°í ÀÖ½À´Ï´Ù //        
    public static Dictionary<int, AnimationClip> Dic_ActorAni = new Dictionary<int, AnimationClip>();
}
