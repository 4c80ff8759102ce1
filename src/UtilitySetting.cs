/*
 * Collects game-wide tuning values, mutable timers and stateless helper functions in one static
 * partial class that UI and gameplay code call directly. Most helpers read the active character
 * from S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO at the slot given by CURR_AVATAR_INDEX, and look
 * up item, skill, message and costume tables through S03_DATA_OBJECT.Instance. CURR_AVATAR_INDEX
 * is rebuilt from PlayerPrefs on every read, using id as the key prefix. So id, the stored slot
 * and the global avatar array must be in place before any avatar-based helper runs. The small UI
 * setters skip null targets, while most other helpers index arrays without range checks and throw
 * on out-of-range input.
 */
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine;


public static partial class UtilitySetting
{
    public static float GLOBAL_DELTA_T = 1f;
    public static int RECOMMAND_SERVER_USER_CNT = 1000;
    public static int PLUS_STAT_LIMIT_POINT = 5;
    public static int LIMIT_FRIENDS_LIST = 30;
    public static int LIMIT_PARTY_LIST = 5;
    public static int LIMIT_CHANNEL_DEVIDE_CONST = 5;
    /// <summary>
    /// Two billion stays just below int.MaxValue (2,147,483,647), so a silver total held in an int
    /// can reach this cap without overflowing.
    /// </summary>
    public static int LIMIT_SILVER_AMOUNT = 2000000000;
    public static int MAX_MONSTER_UIINFO_RENDER_CNT = 10;
    public static bool IsNetWorkSocketNull = false;
    public static int MAX_CHAT_LENGTH = 50;
    public static bool IS_RELEASE_VER = false;
    /// <summary>
    /// Upper bound for one inventory stack. GetEmptyInventoryIndex_ConsumeItem only merges a
    /// purchase into an existing stack when the stack plus the new amount stays at or below this
    /// value.
    /// </summary>
    public static int LIMIT_ITEM_MAX_DUPLICATION_AMOUNT = 999;
    public static int LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT = 1;
    /// <summary>
    /// IsPossibleToUseStatPotion compares each per-stat potion counter against this value with a
    /// strict greater-than. A counter of 99 still allows one more use and a counter of 100 blocks
    /// it.
    /// </summary>
    public static int LIMIT_MAX_STAT_POTIONITEM_VALUE = 100;
    public static int MAX_BATTLE_HUD_CNT = 5;
    public static float MAX_PICKING_MENU_LIMIT_DISTANCE = 50f;
    /// <summary>
    /// Multiplier applied to an item's improve value before the weapon material and effect-index
    /// helpers test their ranges. With 3, improve 10 becomes 30, the lowest product that yields any
    /// enhancement material.
    /// </summary>
    public static int EHANCE_MULTIPLE_VALUE = 3;
    public static float MAX_DISTANCE_SHOW_ENABLE_REACH = 15f;
    /// <summary>
    /// The helpers GetCharLv, GetObjectLv, GetAvatarLevelDesc and Get_LevelCombatIndex write 112 as
    /// a literal rather than reading this field, so changing the field alone does not move their
    /// thresholds.
    /// </summary>
    public static int MAX_SEONG_LV = 112;
    /// <summary>
    /// Equals MAXLV minus MAX_SEONG_LV (145 - 112 = 33), which is also the largest value GetCharLv
    /// returns for a level-145 character.
    /// </summary>
    public static int MAX_GAP_LV = 33;
    public static int MAXLV = 145;
    /// <summary>
    /// Member caps returned by Get_GuildMemberMaxAmount: grade 1 gets the DAN value, grade 2 the
    /// HOE value, and every other grade the MOON value.
    /// </summary>
    public static int GUILD_DAN_MEMBERAMOUNT = 10;
    public static int GUILD_HOE_MEMBERAMOUNT = 30;
    public static int GUILD_MOON_MEMBERAMOUNT = 50;
    public static int GUILD_CREATE_LV = 51;
    public static int GUILD_CREATE_SILVER = 100000;
    public static int GUILD_TO_HOE_SCORE = 100;
    public static int GUILD_TO_HOE_SILVER = 1000000;
    public static int GUILD_TO_MOON_SCORE = 500;
    public static int GUILD_TO_MOON_SILVER = 3000000;
    public static int GUILD_WAR_MEMBER_LIMIT = 10;
    public static int GUILD_SEARCH_COUNT = 5;
    public static bool AVATAR_IS_BATTLE_STATE = false;
    public static float BATTLE_STATE_CHANNEL_MOVE_DELAY_T = 5f;
    public static float BATTLE_STATE_CHANNEL_MOVE_DELAY_DELTA_T = 0f;
    /// <summary>
    /// Prefix for the PlayerPrefs key that CURR_AVATAR_INDEX reads, so the stored slot index is
    /// looked up per account value held here.
    /// </summary>
    public static string id = string.Empty;
    public static string pw = string.Empty;
    /// <summary>
    /// Chat tint values kept as hexadecimal text, one per chat channel name.
    /// </summary>
    public static string CHAT_NORMAL_CLOLOR = "FFFFFFFF";
    public static string CHAT_PARTY_CLOLOR = "41E2FFFF";
    public static string CHAT_GUILD_CLOLOR = "9FFF74FF";
    public static string CHAT_WISPER_CLOLOR = "FF5494FF";
    public static string CHAT_SYSTEN_CLOLOR = "7884FFFF";
    public static string CHAT_ALARM_CLOLOR = "FF3C3CFF";
    public static string CHAT_TRADE_CLOLOR = "FFAD31FF";
    public static string CHAT_TRIBE_CLOLOR = "D065FFFF";
    /// <summary>
    /// Name prefixes for the weapon enhancement materials. The builders append an enum number and a
    /// three-digit suffix to them. HIGH and MAX hold the same text, so the top two tiers share one
    /// prefix.
    /// </summary>
    public static string LOW_ENHANCE_EF_NAME = "Mat_weapon_Blue_";
    public static string MEDIUM_ENHANCE_EF_NAME = "Mat_weapon_Purple_";
    public static string HIGH_ENHANCE_EF_NAME = "Mat_weapon_Red_";
    public static string MAX_ENHANCE_EF_NAME = "Mat_weapon_Red_";
    public static float LIMIT_CHANNEL_CHNANGE_DELTAY_T = 60f;
    public static float DELTA_CHANNEL_CHANGE_T = 0f;
    public static bool USE_HOSIN_SKILL_DELAY_T_INITIATE = false;
    public static float LIMIT_HOSIN_USE_DELAY_T = 60f;
    public static float DELTA_HOSIN_USE_T = 0f;
    public static float HOSIN_UI_AMOUNT = 0f;
    public static float BATTLE_AUTO_COMBAT_DELAY = 0.5f;
    /// <summary>
    /// IsActiveSuperPower requires each of its six checked equipment slots to reach at least this
    /// improve value.
    /// </summary>
    public static float MAX_IMPROVE_LIMIT_VALUE = 50f;
    public static Color32 NameColor_Jung = new Color32(75, 136, 221, 0xff);
    public static Color32 NameColor_Sa = new Color32(107, 76, 206, 0xff);
    public static Color32 NameColor_Ma = new Color32(233, 138, 138, 0xff);
    public static bool LIVE_CONNECT_EDITOR = false;
    public static string LIVE_CONNECT_GMAIL = "tester@mail.example";
    public static string LIVE_CONNECT_GID = "GOOGLE_PLAYER_ID_PLACEHOLDER";
    public static int COSTUME_COMBINE_COST = 2000;
    public static float MAX_IMPROVE_LIMIT_COSTUME_VALUE = 40f;
    public static float LIMIT_COSTUME_OPTION_ATK_POWER = 440f;
    public static float LIMIT_COSTUME_OPTION_DEF_POWER = 880f;
    public static float LIMIT_COSTUME_OPTION_HP_POWER = 880f;
    public static float LIMIT_COSTUME_OPTION_MP_POWER = 800f;
    public static float LIMIT_COSTUME_OPTION_ATK_SUCCESS_POWER = 750f;
    public static float LIMIT_COSTUME_OPTION_ATK_BLOCK_POWER = 750f;
    public static float LIMIT_COSTUME_OPTION_ELE_ATK_POWER = 500f;
    public static float LIMIT_COSTUME_OPTION_ELE_DEF_POWER = 500f;
    #region Enum
    /// <summary>
    /// GetUIPath turns a member of this enum into the first folder of a UI prefab path through
    /// ToString(), so renaming a member changes the path it builds.
    /// </summary>
    public enum E_SCENE_TYPE
    {
        NONE = 0,
        CI,
        PATCH,
        TITLE,
        PLAY,
        MAX
    }


    public enum E_TITLESCENE_UI_TYPE
    {
        NONE = 0,
        BG,
        LOGIN,
        TITLE,
        CHAR_SELECT,
        CHAR_CREATE,
        COMMON,
        MAX
    }
    
    public enum E_PLAYSCENE_STATE
    {
        NONE = 0,
        PLAY,
        RESUME,
        MAX,
    }

    /// <summary>
    /// Values run from eNONE = 0 to _MAX = 20. eMission and eSchedule come after _MAX and take 21
    /// and 22. The alias names at the end reuse earlier values, for example INVENTORY equals
    /// eInven, 2, so they add no new numbers.
    /// </summary>
    public enum eMainMenu_TYPE
    {
        eNONE = 0,
        eCharacter,
        eInven,
        eSkill,
        eFriends,
        eParty,
        eRanking,
        eGuild,
        eShop,
        eMarket,
        eSystemOption,
        eQuestList,
        eMiniMap,
        eTradeInven,
        eCombat,
        eEventPage,
        eMailBox,
        eRaidCombine,
        eRaidAuction,
        eCombineCostume,
        _MAX,
        eMission,
        eSchedule,
        CHARACTER_INFO = eCharacter,
        INVENTORY = eInven,
        SKILL = eSkill,
        PREMIUM_SHOP = eShop,
        QUEST = eQuestList,
        MINI_MAP = eMiniMap,
        TRADE_REGIST = eTradeInven
    }
    #endregion
    
    #region UI Column & Row
    /// <summary>
    /// Two-step PlayerPrefs lookup. The string stored under id + "mI_ID" becomes the prefix of the
    /// int key "mAVATAR_SLOT". The stored slot is 1-based, so it is reduced by one. Stored 3 yields
    /// index 2.
    /// </summary>
    public static int CURR_AVATAR_INDEX
    {
        get
        {
            // A missing key gives the default 0, and 0 - 1 = -1, which the clamp below turns into
            // index 0. Each read costs two PlayerPrefs lookups, and many helpers read it several
            // times per call.
            var index = UnityEngine.PlayerPrefs.GetInt(UnityEngine.PlayerPrefs.GetString(UtilitySetting.id + "mI_ID") + "mAVATAR_SLOT", 0) - 1;

            if (index < 0)
                index = 0;
            
            return index;
        }
    }

    #endregion
    #region Setting ScenePath For AssetLoad

    /// <summary>
    /// Builds "&lt;scene&gt;/&lt;name&gt;Panel" from the enum name. PLAY with prefab name "Inven"
    /// gives "PLAY/InvenPanel".
    /// </summary>
    public static string GetUIPath(UtilitySetting.E_SCENE_TYPE type, string prefabsName)
    {
        StringBuilder sbuilder = new StringBuilder();
        sbuilder.AppendFormat(type.ToString());
        sbuilder.AppendFormat(string.Format("/{0}Panel", prefabsName));

        if (string.IsNullOrEmpty(sbuilder.ToString()))
        {
            UnityEngine.Debug.LogError("!!!!! UtilitySetting - GetSceneUIPath() - Not Find PrefabsName Error : " + prefabsName.ToString());
            return string.Empty;
        }

        return sbuilder.ToString();
    }


    /// <summary>
    /// Same path layout as the enum overload, but the caller supplies the scene folder text
    /// directly.
    /// </summary>
    public static string GetUIPath(string sceneName, string prefabsName)
    {
        StringBuilder sbuilder = new StringBuilder();
        sbuilder.AppendFormat(sceneName);
        sbuilder.AppendFormat(string.Format("/{0}Panel", prefabsName));

        if (string.IsNullOrEmpty(sbuilder.ToString()))
        {
            UnityEngine.Debug.LogError("!!!!! UtilitySetting - GetSceneUIPath() - Not Find PrefabsName Error : " + prefabsName.ToString());
            return string.Empty;
        }

        return sbuilder.ToString();
    }

    /// <summary>
    /// UILabel에 텍스트 및 색상 설정
    /// </summary>
    public static void SET_LABEL(UILabel label, string text, Color32 color)
    {
        // A null label is ignored silently, so callers can pass optional widgets without their own
        // checks.
        if (null != label)
        {
            label.text = text;
            label.color = color;
        }
    }

    /// <summary>
    /// Changes only the text, so the label keeps whatever color it already has.
    /// </summary>
    public static void SET_LABEL_FIXCOLOR(UILabel label,string text)
    {
        if (null != label)
        {
            label.text = text;
        }
    }

    /// <summary>
    /// BoxCollider 활성화 유무 
    /// </summary>
    /// <param name="isActive"> true : enable, false : unenable </param>
    /// <param name="coll"> control object </param>
    public static void SET_ENABLE_BOXCOLLIDER(bool isActive, UnityEngine.BoxCollider coll)
    {
        if (null != coll)
        {
            // The early return skips the write when the collider is already in the requested
            // state.
            if (coll.enabled == isActive)
                return;

            coll.enabled = isActive;            
        }
    }

    /// <summary>
    /// GameObject Active 컨트롤
    /// </summary>
    /// <param name="isactive"> true : enable, false : unenable </param>
    /// <param name="go"> control game object </param>
    public static void SET_ACTIVE_GAMEOBJECT(bool isactive, UnityEngine.GameObject go)
    {
        if (null != go)
        {
            // activeSelf reads only the object's own flag. An object hidden through an inactive
            // parent still counts as active here and is left untouched.
            if (go.activeSelf == isactive)
                return;

            go.SetActive(isactive);
        }
    }

    /// <summary>
    /// Each element goes through the single-object overload, so null entries are skipped, but the
    /// array itself must not be null.
    /// </summary>
    public static void SET_ACTIVE_GAMEOBJECT(bool isactive, UnityEngine.GameObject[] gos)
    {
        foreach (UnityEngine.GameObject go in gos)
            SET_ACTIVE_GAMEOBJECT(isactive, go);
    }
    #endregion

    #region UI SpriteAnimation
    /// <summary>
    /// 아이템 2D File Name 설정
    /// </summary>
    /// <param name="sprIndex"> 아이템 2D Sprite Number </param>
    /// <returns> 002_00000.IMG 형식의 문자열 반환 </returns>
    public static string GET_ITEM_2DSPR_NAME(int sprIndex)
    {
        string sprName = string.Empty;

        // D5 pads to five digits. Sprite 42 gives "002_00042.IMG". Values above 99999 print all
        // their digits.
        sprName = string.Format("002_{0:D5}.IMG", sprIndex);

        return sprName;
    }

    /// <summary>
    /// 스킬 2D File Name 설정
    /// </summary>
    /// <param name="sprIndex"> 스킬 2D Sprite Number </param>
    /// <returns> 003_00000.IMG 형식의 문자열 반환 </returns>
    public static string GET_SKILL_2DSPR_NAME(int sprIndex)
    {
        string sprName = string.Empty;

        // Same padding as the item version with the "003_" prefix. Sprite 7 gives "003_00007.IMG".
        sprName = string.Format("003_{0:D5}.IMG", sprIndex);

        return sprName;
    }
    #endregion

    #region UI Data Processing for Item, Skill, Party Member
    /// <summary>
    /// 현재 스킬 구매 가능한지 유무 체크 함수
    /// </summary>
    /// <param name="type">
    /// type 0  해당 종족에서만 사용할 수 있는 여부 
    /// tyep 1  원하는 무기로만 이루어진 스킬인지 여부
    /// </param>
    /// <param name="skillDatasIndex"> 스킬 인덱스 </param>
    /// <returns> 종족 조건 또는 무기 조건에 해당하는 값 반환 </returns>

    public static int FindCurrCharacterSkillTribeCondition(int type, int skillDatasIndex)
    {
        // Type 0 maps the character's first tribe value to a condition code: tribe 1 to 2, 2 to 3,
        // 3 to 4, and anything else to 2. Any other type, not only 1, falls through to the weapon
        // mapping below.
        int retIndex = -1;

        if (type == 0)
        {
            switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0])
            {
                case 1:
                    retIndex = 2;
                    break;

                case 2:
                    retIndex = 3;
                    break;

                case 3:
                    retIndex = 4;
                    break;

                default:
                    retIndex = 2;
                    break;
            }

            return retIndex;
        }

        int weaponIndex = -1;

        // Weapon mapping per tribe. Tribe 1 and unknown tribes use weapon + 1, so weapon 1 gives
        // 2. Tribe 2 maps weapon 1, 2, 3 to 6, 5, 7 and leaves -1 for other weapons. Tribe 3 uses
        // weapon + 7, so weapon 1 gives 8.
        switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0])
        {
            case 1:
                weaponIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon + 1;
                break;

            case 2:
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon == 1)
                    weaponIndex = 6;
                else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon == 2)
                    weaponIndex = 5;
                else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon == 3)
                    weaponIndex = 7;

                break;

            case 3:
                weaponIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon + 7;
                break;

            default:
                weaponIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon + 1;
                break;
        }

        return weaponIndex;
    }

    /// <summary>
    /// 인벤토리에 있는 해당 아이템의 전체 수량 반환 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> 해당 아이템의 중복 수량 합계 </returns>
    public static int GetMAXAmountPotionItem(int itemIndex)
    {
        // Sums mDuplication over every usable slot, below mInventoryInfoSize, that holds
        // itemIndex. Stacks of 999 and 5 give 1004. Empty slots, index 0 or less, are skipped, so
        // a non-positive itemIndex always totals 0.
        G_AVATAR_INFO data = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX];
        int totalAmount = 0;

        for (int i = 0; i < data.mInventoryInfoSize; i++)
        {
            if (data.mInventoryInfo[i].mIndex <= 0)
                continue;

            if (data.mInventoryInfo[i].mIndex == itemIndex)
            {
                totalAmount += data.mInventoryInfo[i].mDuplication;
            }
        }

        return totalAmount;
    }

    /// <summary>
    /// 아이템 등급에 해당하는 슬롯 배경 스프라이트 이름 반환 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> 슬롯 배경 스프라이트 이름 </returns>
    public static string GetItemGradeBGName(int itemIndex)
    {
        // The literal "0" sits before the grade, so grade 3 gives "UI_SLOT_ITEM03", while a
        // two-digit grade would give three digits.
        int grade = GetItemGrade(itemIndex);
        return string.Format("UI_SLOT_ITEM0{0}", grade);
    }

    /// <summary>
    /// 아이템 등급 반환 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> 아이템 등급 </returns>
    public static int GetItemGrade(int itemIndex)
    {
        // The grade is the item table's type-info-1 value. GetItemGradeColor, the shop color
        // helpers, the hex tag helper and the background helpers all key off it.
        return S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex);
    }

    /// <summary>
    /// 특정 인벤토리 아이템 슬롯 중복 설정 초기화
    /// </summary>
    /// <param name="itemInfoSlotIndex"> 인벤토리 슬롯 인덱스 </param>
    public static void ForceToEmptyItem(int itemInfoSlotIndex)
    {
        // Clears every field of one slot of the current character. mIndex 0 is what
        // GetEmptyInventoryIndex treats as empty and what GetOccupiedInventorySize stops counting.
        // No range check is made on the slot index.
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mDuplication = 0;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mIndex = 0;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mExperience = 0;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mImprove = 0;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mMelt = 0;
        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mSocketNumber = 0;

        // The socket array keeps its length and is zeroed element by element rather than replaced.
        for (int j = 0; j < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mSocketInfo.Length; j++)
        {
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[itemInfoSlotIndex].mSocketInfo[j] = 0;
        }
    }

    /// <summary>
    /// 현재 소지하고 있는 인벤토리에 해당 아이템인지 유무 체크 함수
    /// </summary>
    /// <param name="itemIndex"> 현재 선택한 아이템 인덱스 </param>
    /// <param name="invenIndex">
    /// invenIndex 사이즈를 지닐 경우(0) 전체 인벤토리 체크
    /// invenIndex 사이즈를 지니지 않을 경우(1 이상)  특정 슬롯에 해당 아이템이 존재하는 있는지 유무 체크
    /// </param>
    /// <returns>
    /// 존재할 경우(true)
    /// 존재하지 않을 경우(false)
    /// </returns>
    public static bool IsContainInventoryInfo(int itemIndex, int invenIndex = 0)
    {
        // invenIndex 0 means scan every usable slot. Any other value tests only that one slot, so
        // slot 0 cannot be tested on its own. Passing itemIndex 0 matches empty slots.
        bool isContain = false;

        if (invenIndex == 0)
        {
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
            {
                // Array positions at or beyond mInventoryInfoSize are skipped, so only the usable
                // part of the inventory array is searched.
                if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfoSize)
                    continue;
                
                if (itemIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex)
                {
                    isContain = true;
                    break;
                }
            }
        }

        else
        {
            if (itemIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[invenIndex].mIndex)
                isContain = true;
        }

        return isContain;
    }

    /// <summary>
    /// 인벤토리 슬롯에서 해당 아이템이 소지하고 있는 번호 반환 함수
    /// </summary>
    /// <param name="itemIndex"> 서버에서 판단한 해당 아이템 인덱스 </param>
    /// <returns>
    ///  존재하지 않을 경우  (-1)
    ///  존재할 경우         해당 인벤토리 최소단위 슬롯 번호 반환
    /// </returns>
    public static int GetInventoryInfoSlotIndex(int itemIndex)
    {
        // Returns the first usable slot that holds itemIndex and whose item-table equip-info-2
        // value is 1. An item present only with another equip-info-2 value still yields -1.
        int retIndex = -1;

        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
        {
            if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfoSize)
                continue;

            if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) == 1 &&
                itemIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex)
            {
                retIndex = i;
                break;
            }
        }
        
        return retIndex;
    }

    /// <summary>
    /// 인벤토리 슬롯에서 비어있는 인덱스 반환 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> 비어 있는 슬롯 번호 반환 (-1) 일경우 비어있는 값이 존재하지 않음을 의미 </returns>
    public static int GetEmptyInventoryIndex(int itemIndex = 0)
    {
        // Returns the first usable slot whose mIndex is 0, or -1 when every usable slot is filled.
        // The itemIndex argument does not affect the result.
        int retIndex = -1;
        G_AVATAR_INFO data = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX];

        for (int i = 0; i < data.mInventoryInfoSize; i++)
        {
            if (data.mInventoryInfo[i].mIndex == 0)
            {
                retIndex = i;
                break;
            }
        }

        return retIndex;
    }

    /// <summary>
    /// 아이템을 구매할 때 해당 사이즈와 맞는 빈 공간 위치를 반환할 수 있도록 하는 함수
    /// </summary>
    /// <param name="itemIndex"> 중복 아이템인지 비교 및 다음 빈 공간에 넣을지 결정 </param>
    /// <param name="_amount"> 아이템 중복 사이즈가 최대 중복 사이즈를 초과하지 않게 검사하기 위함 </param>
    /// <returns>
    /// 비어있는 슬롯 번호 반환 (-1) 일경우 비어있는 값이 존재하지 않음을 의미
    /// </returns>
    public static int GetEmptyInventoryIndex_ConsumeItem(int itemIndex, int _amount)
    {
        // Prefers merging into an existing stack. A stack of 990 accepts a purchase of 9 (990 + 9
        // = 999) but not 10, and then the first empty slot is used instead. When no stack fits and
        // no slot is empty, the result is -1.
        int retIndex = -1;
        bool objectActive = false;
        int tempEmptyIndex = -1;
        G_AVATAR_INFO data = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX];

        for (int i = 0; i < data.mInventoryInfoSize; i++)
        {
            // Only the first stack that can take the whole amount is chosen. The amount is never
            // split across stacks.
            if (data.mInventoryInfo[i].mIndex == itemIndex && data.mInventoryInfo[i].mDuplication + _amount <= LIMIT_ITEM_MAX_DUPLICATION_AMOUNT)
            {
                objectActive = true;
                tempEmptyIndex = i;
                break;
            }
        }

        if (!objectActive)
        {
            tempEmptyIndex = UtilitySetting.GetEmptyInventoryIndex(itemIndex);
            retIndex = tempEmptyIndex;

            return retIndex;
        }
        else
        {
            retIndex = tempEmptyIndex;
            return retIndex;
        }
    }

    /// <summary>
    /// 기본 스탠딩 모션인지 체크하기 위함
    /// </summary>
    /// <returns> 기본 스탠딩 모션(true) : 기본 스탠딩이 아닌 상태 (false)</returns>
    public static bool isCheckAnimationIdle()
    {
        bool isTrue = false;
        // Matches the first player's current action index against a fixed set of action codes. Any
        // listed code counts as idle. The scan is linear, so the order of the list does not
        // matter.
        int[] idleTypes = { 2, 3, 4, 5, 6, 7, 8, 9, 28, 29, 30, 50, 100, 101, 103, 104, 108 };

        for (int i = 0; i < idleTypes.Length; i++)
        {
            if (idleTypes[i] == InGameManager.Instance.Players[0].AvatarInfo.mG_ACTION_INFO.mIndex)
            {
                isTrue = true;
                break;
            }
        }
        return isTrue;
    }

    /// <summary>
    /// 아이템 설명 중 등급 설명 string 반환 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> string 반환 일치 안할 시 '일반'으로 반환됨 </returns>
    public static string GetItemGradeLocalMessage(int itemIndex)
    {
        string message = string.Empty;
        
        // Grades 1 to 4 map to messages 176 to 179. Any other grade, including 0, falls back to
        // the grade-1 message 176.
        switch (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex))
        {
            case 1:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(176);
                break;

            case 2:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(177);
                break;

            case 3:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(178);
                break;

            case 4:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(179);
                break;

            default:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(176);
                break;
        }

        return message;
    }
    /// <summary>
    /// 아이템 설명 중 해당 아이템의 종류의 string 반환 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> string 반환 일치 안할 시 '무기'으로 반환됨 </returns>
    public static string GetItemTypeLocalMessage(int itemIndex)
    {
        string message = string.Empty;

        // Uses the item table's type-info-2 code. Codes 2 and 3 share message 191, code 31 returns
        // a literal text instead of a table message, and unlisted codes get message 181, the same
        // as code 13.
        switch (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex))
        {
            case 1:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(190);
                break;

            case 2:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(191);
                break;

            case 3:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(191);
                break;

            case 4:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(192);
                break;

            case 5:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(193);
                break;

            case 6:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(139);
                break;

            case 7:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(132);
                break;

            case 8:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(130);
                break;

            case 9:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(131);
                break;

            case 10:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(133);
                break;

            case 11:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(137);
                break;

            case 12:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(135);
                break;

            case 13:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(181);
                break;

            case 14:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(182);
                break;

            case 15:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(183);
                break;

            case 16:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(185);
                break;

            case 17:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(184);
                break;

            case 18:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(186);
                break;

            case 19:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(187);
                break;

            case 20:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(188);
                break;

            case 21:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(189);
                break;

            case 22:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(129);
                break;

            case 29:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(575);
                break;

            case 31:
                message = "뽑기 상자";
                break;

            default:
                message = S03_DATA_OBJECT.Instance.GET_MESSAGE(181);
                break;
        }
        return message;
    }

    /// <summary>
    /// 아이템 설명 중 해당 아이템의 종류의 Type 반환 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> int 값 반환 한다 </returns>
    public static int GetItemType(int itemIndex)
    {
        // Reads equip-info-2, a different column from the type-info-2 value behind
        // GetItemTypeLocalMessage and GetItemEquipmentSlotIndex, so the numbers from these helpers
        // are not interchangeable.
        return S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);
    }

    /// <summary>
    /// 현재 스킬 인덱스가 공격 타입인지 유무 반환 함수
    /// </summary>
    /// <param name="skillIDX"> 스킬 인덱스 </param>
    /// <returns> 공격타입의 스킬일 경우 (true) :  버프 및 기타 타입(false)</returns>
    public static bool IsCurrSkillTypeAttack(int skillIDX)
    {
        // Skill 82 counts as an attack before any table lookup. After that, a skill is not an
        // attack when it equals the tribe's recovery, run, jump, damage, tribe buff or weapon buff
        // skill, or is flagged as a party or common buff. Everything else counts as an attack.
        if (skillIDX == 82)
            return true;

        // 기본 스킬 설정 시
        if (S03_DATA_OBJECT.Instance.GetRecoverySkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetRecoverySkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetRecoverySkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX)
        {
            return false;
        }
        if (S03_DATA_OBJECT.Instance.GetRunSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetRunSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetRunSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX)
        {
            return false;
        }
        if (S03_DATA_OBJECT.Instance.GetJumpSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetJumpSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetJumpSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX)
        {
            return false;
        }
        if (S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX)
        {
            return false;
        }

        // 버프 및 기타 설정 시
        if (S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0]) == skillIDX)
        {
            return false;
        }

        // The weapon buff lookup takes both the first tribe value and the current weapon, so the
        // excluded buff changes when the character switches weapons.
        if (S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon) == skillIDX)
        {
            return false;
        }

        if (S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon) == skillIDX)
        {
            return false;
        }

        if (S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon) == skillIDX ||
            S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon) == skillIDX)
        {
            return false;
        }

        // Both table checks treat a return of exactly 1 as membership. Any other return value
        // leaves the skill classified as an attack.
        if (S03_DATA_OBJECT.Instance.CheckPartySkillIndex(skillIDX) == 1)
            return false;

        if (S03_DATA_OBJECT.Instance.CheckCommonBuffSkillIndex(skillIDX) == 1)
            return false;

        return true;
    }

    /// <summary>
    /// 스킬 옵션 Label 처리 함수
    /// </summary>
    /// <param name="label"> issue list Label </param>
    /// <param name="message"> label 설정 </param>
    /// <param name="isActive"> label 활성 유무 </param>
    /// <param name="col"> 색상 설정 </param>
    public static void SetSkillOptionData(UILabel label, string message, bool isActive, UnityEngine.Color col)
    {
        // Applies text and color before setting the active state, so a label that is switched on
        // shows its new content immediately.
        if (null != label)
        {
            SET_LABEL(label, message, col);
            SET_ACTIVE_GAMEOBJECT(isActive, label.gameObject);
        }
    }

    /// <summary>
    /// Passes the label's own current color back into SET_LABEL, so only the text and the active
    /// state change.
    /// </summary>
    public static void SetSkillOptionData_FixColor(UILabel label, string message, bool isActive, UnityEngine.Color col)
    {
        if (null != label)
        {
            SET_LABEL(label, message, label.color);
            SET_ACTIVE_GAMEOBJECT(isActive, label.gameObject);
        }
    }

    /// <summary>
    /// 스킬 레벨 반환 함수
    /// </summary>
    /// <param name="skillIndex"> 해당 스킬 인덱스 </param>
    /// <returns> 해당 스킬 레벨 값 반환 </returns>
    public static int GetCurrSkillLv(int skillIndex)
    {
        // mSkillInfo is a two-dimensional array of [row, 2]. Length counts every element, so
        // halving it gives the row count: 40 elements means 20 rows. Column 0 holds the skill
        // index and column 1 its level.
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mSkillInfo.Length / 2; i++)
        {
            if (skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mSkillInfo[i, 0])
            {
                return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mSkillInfo[i, 1];
            }
        }

        // -1 marks a skill the character has not learned, which lets callers tell it apart from a
        // learned skill at level 0.
        return -1;
    }

    /// <summary>
    /// 현재 스킬을 소지하고 있는지 체크하기 위함
    /// </summary>
    /// <param name="skillIndex">스킬 인덱스 </param>
    /// <returns> 소지하고 있다면 (true), 아니면 (false) </returns>
    public static bool IsContainNetSkillInfo(int skillIndex)
    {
        bool retbool = false;
        // Same row scan as GetCurrSkillLv, but it reports only whether the skill index appears in
        // column 0.
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mSkillInfo.Length / 2; i++)
        {
            if (skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mSkillInfo[i, 0])
            {
                retbool = true;
                break;
            }
        }

        return retbool;
    }

    /// <summary>
    /// 현재 스킬을 퀵 슬롯에 저장되어 있는지 조사하는 함수
    /// </summary>
    /// <param name="skillIndex"> 현재 스킬 인덱스 </param>
    /// <returns> 소지하고 있는 경우(true), 소지하고 있지 않는 경우(false) </returns>
    public static bool IsContainHotkeySkillInfo(int skillIndex)
    {
        bool retbool = false;

        // Each weapon owns four consecutive hotkey slots: weapon 1 uses 0-3, weapon 2 uses 4-7 and
        // weapon 3 uses 8-11. Any other weapon value returns false without scanning.
        switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWeapon)
        {
            case 1:
                for (int i = 0; i <= 3; i++)
                {
                    if (skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mSkillHotkeyInfo[i])
                    {
                        retbool = true;
                        break;
                    }
                }
                break;

            case 2:
                for (int i = 4; i <= 7; i++)
                {
                    if (skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mSkillHotkeyInfo[i])
                    {
                        retbool = true;
                        break;
                    }
                }

                break;

            case 3:
                for (int i = 8; i <= 11; i++)
                {
                    if (skillIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mSkillHotkeyInfo[i])
                    {
                        retbool = true;
                        break;
                    }
                }

                break;
        }

        return retbool;
    }

    /// <summary>
    /// 특정 스킬은 핫키 설정이 불가능에 대한 연산 함수
    /// </summary>
    /// <param name="skillIndex"> 특정 스킬 인덱스 </param>
    /// <returns> 설정 가능할 경우(true), 설정 불가능할 경우(false) </returns>
    public static bool IsPossibleToReservationHotSKill(int skillIndex)
    {
        // Tribe 1 blocks skills 1-3, tribe 2 blocks 20-22 and tribe 3 blocks 39-41. The checks
        // after the switch also block skills 1, 2 and 3 for every tribe, so a tribe-2 character
        // cannot set 1, 2, 3, 20, 21 or 22.
        bool retBool = true;

            switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0])
            {
                case 1:
                    if ((skillIndex == 1) ||
                        (skillIndex == 2) ||
                        (skillIndex == 3))
                    {
                        retBool = false;
                    }
                    break;
                case 2:
                    if ((skillIndex == 20) ||
                        (skillIndex == 21) ||
                        (skillIndex == 22))
                    {
                        retBool = false;
                    }
                    break;
                case 3:
                    if ((skillIndex == 39) ||
                        (skillIndex == 40) ||
                        (skillIndex == 41))
                    {
                        retBool = false;
                    }
                    break;
            }

            if (skillIndex == 1)
            {
                retBool = false;
            }

            if (skillIndex == 2)
            {
                retBool = false;
            }

            if (skillIndex == 3)
            {    
                retBool = false;
            }

            return retBool;
    }

    /// <summary>
    /// 다음 레벨업을 위한 경험치 비율을 반환
    /// </summary>
    /// <returns>범위는 [0.0f, 1.0f], 계산 시 값이 Nan이 아닌지 체크한다.</returns>
    public static float GetCurrLevelUpExperiencePercent()
    {
        // Divides the current experience by the experience the level table requires for the
        // current level. 300 of 1200 gives 0.25. Both values are floats, so a table value of 0
        // yields Infinity or NaN instead of throwing.
        float currExperience = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mExperience * 1.0f;
        float maxExperience = S03_DATA_OBJECT.Instance.GET_LEVEL_UP_EXPERIENCE_WITH_LEVEL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mLevel) * 1.0f;

        float retPercent = currExperience / maxExperience;

        return retPercent;
    }
    #endregion

    #region Equip Item Setting UI
    /// <summary>
    /// 현재 무기를 착용하기 위함으로 이를 0 ~ 5 번중 하나를 반환 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> (-1) 값을 반환 할 경우 실패 (착용할 수 있는 슬롯 번호 반환) </returns>
    public static int GetItemEquipmentSlotIndex(int itemIndex)
    {
        // Maps the item table's type-info-2 code to an equipment slot. Codes 13 through 21 all
        // share the weapon slot, and any unlisted code returns -1.
        int retIndex = -1;
        
        switch (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex))
        {
            case 7:
                retIndex = (int)E_EQUIP_INDEX.E_EQUIP_INDEX_BOOTS;
                break;

            case 8:
                retIndex = (int)E_EQUIP_INDEX.E_EQUIP_INDEX_GLOVE;
                break;

            case 9:
                retIndex = (int)E_EQUIP_INDEX.E_EQUIP_INDEX_SHERD;
                break;

            case 10:
                retIndex = (int)E_EQUIP_INDEX.E_EQUIP_INDEX_ARMOR;
                break;

            case 11:
                retIndex = (int)E_EQUIP_INDEX.E_EQUIP_INDEX_NECKLACE;
                break;

            case 12:
                retIndex = (int)E_EQUIP_INDEX.E_EQUIP_INDEX_CLOAK;
                break;

            case 6:
                retIndex = (int)E_EQUIP_INDEX.E_EQUIP_INDEX_RING;
                break;

            case 13: 
            case 14: 
            case 15: 
            case 16: 
            case 17: 
            case 18: 
            case 19:
            case 20:
            case 21:
                retIndex = (int)E_EQUIP_INDEX.E_EQUIP_INDEX_WEAPON;
                break;

            case 22:
                retIndex = (int)E_EQUIP_INDEX.E_EQUIP_INDEX_AMBLEM;
                break;

            case 29:
                retIndex = (int)E_EQUIP_INDEX.E_EQUIP_INDEX_COSTUME;
                break;
        }

        return retIndex;
    }
    #endregion

    /// <summary>
    /// 그룹 설명에 해당하는 문자열 반환 시키는 함수
    /// </summary>
    /// <param name="lv"> 레벨 </param>
    /// <returns> 레벨에 해당하는 그룹의 문자열 반환 </returns>
    public static string GetAvatarLevelDesc(int lv)
    {
        // Levels at or below 112, including 0 and negatives, give message 198. Any level above 112
        // gives message 404.
        string retMessage = string.Empty;
        if (lv - 112 <= 0)
        {
            retMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(198);
        }
        else if (lv - 112 > 0)
        {
            retMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(404);
        }
        else if (lv - 145 > 0)
        {
            retMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(405);
        }
        else
        {
            retMessage = S03_DATA_OBJECT.Instance.GET_MESSAGE(406);
        }

        return retMessage;
    }

    #region Set Transform and Object Position Func
    /// <summary>
    /// 아이템 등급에 따른 백분율 색상 설정 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> 백분율에 맞는 Color rgb 반환 </returns>
    public static Color GetItemGradeColor(int itemIndex)
    {
        // Grades 1 to 3 use Unity's built-in colors. Grade 4 converts byte values to the 0-1 float
        // range, for example 176 / 255 ≈ 0.69 for red. Unknown grades fall back to white.
        int grade = GetItemGrade(itemIndex);
        Color retColor;
        retColor = new Color();

        switch (grade)
        {
            case 1:
                retColor = Color.white;
                break;

            case 2:
                retColor = Color.magenta;
                break;

            case 3:
                retColor = Color.yellow;
                break;

            case 4:
                retColor.r = 176.0f / 255.0f;
                retColor.g = 162.0f / 255.0f;
                retColor.b = 199.0f / 255.0f;
                retColor.a = 1.0f;
                break;

            default:
                retColor = Color.white;
                break;
        }

        return retColor;
    }

    /// <summary>
    /// 아이템 등급에 따른 백분율 작은 백분율 색상 설정 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> 백분율에 맞는 스프라이트 리소스 이미지 이름 반환 </returns>
    public static string GetSmallItemGradeColor_New(int itemIndex)
    {
        // Returns a slot sprite name rather than a color. Grades 1 to 4 map to ITEM01 to ITEM04,
        // and any other grade gives an empty string.
        int grade = GetItemGrade(itemIndex);

        Color retColor = Color.white;
        switch (grade)
        {
            case 1:
                return "UI_SLOT_ITEM01";

            case 2:
                return "UI_SLOT_ITEM02";

            case 3:
                return "UI_SLOT_ITEM03";

            case 4:
                return "UI_SLOT_ITEM04";

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 아이템 백분율에 맞는 색상 반환을 위함
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <param name="sp_smoke"> 곽스 처리를 위함 </param>
    /// <returns> 폐스를 제어하기 위해 색상 rgb값 반환 </returns>
    public static Color32 GetShopItemGradeColor_New(int itemIndex, UISprite sp_smoke)
    {
        // The smoke sprite is shown only for grades 3 and 4. When present, it is always tinted
        // with the same color the method returns.
        int grade = GetItemGrade(itemIndex);
        Color retColor = Color.white;
        bool isOn = true;
        switch (grade)
        {
            case 1:
                isOn = false;
                retColor = new Color32(116, 116, 116, 0xff);
                break;

            case 2:
                isOn = false;
                retColor = new Color32(75, 181, 0, 0xff);
                break;

            case 3:
                retColor = new Color32(181, 121, 0, 0xff);
                break;

            case 4:
                retColor = new Color32(227, 0, 197, 0xff);
                break;

            default:
                isOn = false;
                retColor = Color.white;
                break;
        }

        // A null sprite skips only the visual update, and the grade color is still returned.
        if (sp_smoke != null)
        {
            sp_smoke.gameObject.SetActive(isOn);
            sp_smoke.color = retColor;
        }

        return retColor;
    }

    /// <summary>
    /// 아이템 백분율에 맞는 색상 반환을 위함
    /// </summary>
    /// <param name="grade"> 아이템 등급 </param>
    /// <param name="sp_smoke"> 곽스 처리를 위함 </param>
    /// <returns> 폐스를 제어하기 위해 색상 rgb값 반환 </returns>
    public static Color32 GetShopItemGradeColor_ForCostume(int grade, UISprite sp_smoke)
    {
        // Same color table as GetShopItemGradeColor_New, but it takes the grade directly instead
        // of looking it up from an item. SetCostumeGradeSmokeBgColor uses it with a grade derived
        // from the costume option count.
        Color retColor = Color.white;
        bool isOn = true;
        switch (grade)
        {
            case 1:
                isOn = false;
                retColor = new Color32(116, 116, 116, 0xff);
                break;

            case 2:
                isOn = false;
                retColor = new Color32(75, 181, 0, 0xff);
                break;

            case 3:
                retColor = new Color32(181, 121, 0, 0xff);
                break;

            case 4:
                retColor = new Color32(227, 0, 197, 0xff);
                break;

            default:
                isOn = false;
                retColor = Color.white;
                break;
        }

        if (sp_smoke != null)
        {
            sp_smoke.gameObject.SetActive(isOn);
            sp_smoke.color = retColor;
        }

        return retColor;
    }

    /// <summary>
    /// 아이템 백분율에 맞는 색상 반환을 위함
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> 백분율에 맞게 알파벳 값 반환 </returns>
    public static string GetItemGradeColor_Hex(int itemIndex)
    {
        // Returns an NGUI inline color tag whose hex digits match the RGB bytes of the shop
        // colors: 747474 is (116, 116, 116). Unknown grades get the grade-1 gray here, while the
        // shop color helper uses white.
        int grade = GetItemGrade(itemIndex);

        switch (grade)
        {
            case 1:
                return "[747474]";
            case 2:
                return "[4BB500]";
            case 3:
                return "[B57900]";
            case 4:
                return "[E300C5]";
            default:
                return "[747474]";
        }
        
    }
    #endregion

    #region Character Stat UI Setting
    /// <summary>
    /// 현재 인벤토리의 공간을 색칠하기 위한 인자
    /// </summary>
    /// <returns> 현재 해당 인벤토리가 채워진 개수를 반환 </returns>
    public static int GetOccupiedInventorySize()
    {
        // Counts slots with a positive item index across the whole array length, not only the
        // usable part below mInventoryInfoSize that the slot-search helpers limit themselves to.
        int retCnt = 0;

        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex > 0)
            {
                ++retCnt;
            }
        }

        return retCnt;
    }

    /// <summary>
    /// 레이드킬 허용 여부에 대한 항목의 map Table zone Index 검사하는 함수
    /// </summary>
    /// <param name="zoneNumber"> 현재 존 번호 </param>
    /// <returns> 선행 조건에 해당할 경우(true), 아닌 경우(false) 반환 </returns>
    public static bool CurrentMapIsDungeon(int zoneNumber)
    {
        // Returns false for every zone in the list and true for every other zone number, including
        // 0 and negative values.
        bool retBool = true;
        int[] dungeonZoneIndex = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 22, 23, 24, 25, 29, 30, 31, 35, 36, 37 };

        for (int i = 0; i < dungeonZoneIndex.Length; i++)
        {
            if (zoneNumber == dungeonZoneIndex[i])
            {
                retBool = false;
                break;
            }
        }

        return retBool;
    }
    #endregion

    #region Character Stat UI  
    /// <summary>
    /// 현재 아이템 정보가 흡정약 인지 조사하기 위함
    /// </summary>
    /// <param name="itemIndex"> 현재 대상으로 선택한 아이템 인덱스 정보 </param>
    /// <returns> 스테이터스 약이 관계된 항목이면(true) 이외 (false) </returns>
    public static bool IsCurrSelectItemIsStatPotion(int itemIndex)
    {
        // Matches four fixed item indices. Any other index returns false.
        bool retBool = false;
        int[] retItemIndexs = new int[] { 1017, 1018, 1092, 1093 };

        for (int i = 0; i < retItemIndexs.Length; i++)
        {
            if (itemIndex == retItemIndexs[i])
            {
                retBool = true;
                break;
            }
        }
        return retBool;
    }

    /// <summary>
    /// 아이템이 흡정약에 해당 되었을 때 이를 사용할 수 있는지 조회하기 위한 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <returns> 이 인자가 타당할 경우(true) </returns>
    public static bool IsPossibleToUseStatPotion(int itemIndex)
    {
        // Each pair of item indices maps to one potion counter: 506/510 life, 507/511 mana,
        // 508/512 wisdom and 509/513 strength. Use is allowed while that counter is below
        // LIMIT_MAX_STAT_POTIONITEM_VALUE, and any other index returns false.
        bool retBool = false;

        if(itemIndex == 506 || itemIndex == 510)
        {
            if(LIMIT_MAX_STAT_POTIONITEM_VALUE > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mLifePotion)
            {
                retBool = true;
            }
        }
        
        else if(itemIndex == 507 || itemIndex == 511)
        {
            if(LIMIT_MAX_STAT_POTIONITEM_VALUE > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mManaPotion)
            {
                retBool = true; 
            }   
        }
        
        else if(itemIndex == 508 || itemIndex == 512)
        {
            if(LIMIT_MAX_STAT_POTIONITEM_VALUE > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mWisdomPotion)
            {
                retBool = true;
            }
        }
        
        else if(itemIndex == 509 || itemIndex == 513)
        {
            if(LIMIT_MAX_STAT_POTIONITEM_VALUE > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mStrengthPotion)
            {
                retBool = true;
            }
        }

        return retBool;
    }

    /// <summary>
    /// 현재 아이템 정보가 스킬북 인지 조사하기 위함
    /// </summary>
    /// <param name="itemIndex"> 현재 대상으로 선택한 아이템 인덱스 정보 </param>
    /// <returns> 스킬북 종류의 아이템(true) 이외 (false) </returns>
    public static bool IsCurrSelectItemSkillBook(int itemIndex)
    {
        bool retBool = false;

        // Depends only on the item table's type-info-2 value matching the skill book inventory
        // type. Character state plays no part.
        if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == (int)INVENTORY_TYPE.INVENTORY_TYPE_SKILLBOOK)
        {
            retBool = true;
        }

        return retBool;
    }

    /// <summary>
    /// 해당 아이템 인덱스가 현재 종족 내의 무기인지 체크하기 위함
    /// </summary>
    /// <param name="itemIndex"> 현재 아이템 인덱스 </param>
    /// <returns> 성공(true), 실패(false) 반환 </returns>
    public static bool IsSkillBookTribeMatch(int itemIndex)
    {
        bool retBool = false;
        // Every tribe accepts items whose equip-info-1 equals the JUNGPA_ALL value, plus the value
        // for its own tribe. Unknown tribe values are treated like tribe 1.
        int EquippointIndex = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(itemIndex);

        switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0])
        {
            case 1: // 정파
                if ((EquippointIndex == (int)CHARACTER_TRIBE_INFO.CHARACTER_TRIBE_INFO_JUNGPA_ALL) ||
                         (EquippointIndex == (int)CHARACTER_TRIBE_INFO.CHARACTER_TRIBE_INFO_JUNGPA))
                {
                    retBool = true;
                }
                break;

            case 2: // 사파
                if ((EquippointIndex == (int)CHARACTER_TRIBE_INFO.CHARACTER_TRIBE_INFO_JUNGPA_ALL) ||
                    (EquippointIndex == (int)CHARACTER_TRIBE_INFO.CHARACTER_TRIBE_INFO_SAPA))
                {
                    retBool = true;
                }
                break;

            case 3: // 마교
                if ((EquippointIndex == (int)CHARACTER_TRIBE_INFO.CHARACTER_TRIBE_INFO_JUNGPA_ALL) ||
                    (EquippointIndex == (int)CHARACTER_TRIBE_INFO.CHARACTER_TRIBE_INFO_MAGYO))
                {
                    retBool = true;
                }
                break;

            default: // 정파
                if ((EquippointIndex == (int)CHARACTER_TRIBE_INFO.CHARACTER_TRIBE_INFO_JUNGPA_ALL) ||
                   (EquippointIndex == (int)CHARACTER_TRIBE_INFO.CHARACTER_TRIBE_INFO_JUNGPA))
                {
                    retBool = true;
                }
                break;
        }
        return retBool;
    }

    /// <summary>
    /// 현재 아이템이 소지할 수 있는 조건인지 체크하는 함수
    /// </summary>
    /// <param name="itemIndex"> 해당 아이템 인덱스 </param>
    /// <returns> 현재 조건을 만족하지 않을 경우(false), 만족 할 경우(true)</returns>
    public static bool IsPossibleToUseSkillBook(int itemIndex)
    {
        bool retBool = false;

        // An item with skill number 0 is never usable. Otherwise the item's skill learn cost is
        // compared with the character's skill points, so equal points are enough.
        if (S03_DATA_OBJECT.Instance.GET_SKILLNUMBER_WITH_ITEM_DATA(itemIndex) == 0)
        {
            retBool = false;
        }
        else
        {
            int temp = S03_DATA_OBJECT.Instance.GET_NEED_LEARN_POINT_WITH_SKILL_DATA(S03_DATA_OBJECT.Instance.GET_SKILLNUMBER_WITH_ITEM_DATA(itemIndex));

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mSkillPoint >= temp)
            {
                retBool = true;
            }
        }

        return retBool;
    }
    #endregion

    #region Pet UI
    /// <summary>
    /// 현재 펫 모델링에 대한 경로
    /// </summary>
    /// <param name="pet3DIndex"> 펫 인덱스 </param>
    /// <param name="modelIndex"> 펫 모델 인덱스 </param>
    /// <returns> 펫 모델에 대한 전체 경로 </returns>
    public static string GetMystic3dDataPath(int pet3DIndex, int modelIndex)
    {
        // Both {0:D3} placeholders use the pet index. Pet 7 with model 2 gives
        // "09_PET/P_007/P_007_G_002".
        return string.Format("09_PET/P_{0:D3}/P_{0:D3}_G_{1:D3}", pet3DIndex, 
                                                                        modelIndex);
    }

    /// <summary>
    /// 현재 펫 경험치를 확인 후 Index 반환
    /// </summary>
    /// <param name="petExpreience"> 펫의 경험치 </param>
    /// <returns> 해당 인덱스에 해당하는 값 반환 </returns>
    public static int GetMysticModelName(int petExpreience)
    {
        // Maps experience in steps of 25: 0-24 gives 1, 25-49 gives 2, 50-74 gives 3 and 75-99
        // gives 4. 100 and above, and any negative value, fall to the final branch and give 5.
        int retIndex = -1;

        if (0 <= petExpreience && petExpreience < 25)
        {
            retIndex = 1;
        }
        else if (25 <= petExpreience && petExpreience < 50)
        {
            retIndex = 2;
        }
        else if (50 <= petExpreience && petExpreience < 75)
        {
            retIndex = 3;
        }
        else if (75 <= petExpreience && petExpreience < 100)
        {
            retIndex = 4;
        }
        else
        {
            retIndex = 5;
        }

        return retIndex;
    }
    #endregion

    #region Ray Projection
    public static UnityEngine.Vector3 Get2DUIPos(UnityEngine.Vector3 objectLocalPos)
    {
        // Projects a world position into the UI camera's space. The layer-0 camera gives viewport
        // coordinates, and the layer-8 camera turns them back into a world point. The viewport z,
        // the distance from the first camera, is reused as depth for the UI camera. A missing
        // camera on either layer throws.
        UnityEngine.Camera main = NGUITools.FindCameraForLayer(0);
        UnityEngine.Camera ui = NGUITools.FindCameraForLayer(8);
        UnityEngine.Vector3 retVec = ui.ViewportToWorldPoint(main.WorldToViewportPoint(objectLocalPos));

        return retVec;
    }
    #endregion

    #region Character Level Setting
    /// <summary>
    /// 캐릭터 레벨 초기화
    /// </summary>
    /// <param name="currSelectSlotIndex"> 현재 선정한 슬롯 번호 </param>
    /// <returns> 캐릭터 k레벨 반환 </returns>
    public static int GetCharLv(int currSelectSlotIndex)
    {
        // Reads the slot passed in, not CURR_AVATAR_INDEX. Levels above 112 are shown relative to
        // 112, so 113 gives 1 and 145 gives 33.
        int currLevel = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[currSelectSlotIndex].mLevel;

        if (currLevel > 112)
        {
            currLevel -= 112;
        }

        return currLevel;
    }

    /// <summary>
    /// 현재 객체데이터에 대한 레벨 초기화
    /// </summary>
    /// <param name="lv"> 대상의 레벨 </param>
    /// <returns> 대상의 k레벨 반환 </returns>
    public static int GetObjectLv(int lv)
    {
        // Same rebasing as GetCharLv for a raw level: 120 gives 8, and 112 or less is returned
        // unchanged.
        if (lv > 112)
        {
            lv -= 112;
        }

        return lv;
    }
    #endregion

    #region Get Message Func
    /// <summary>
    /// 아이템 획득 메시지 관리
    /// </summary>
    /// <param name="ItemIndex"> 아이템 인덱스 </param>
    /// <param name="count"> 획득 아이템 수량 </param>
    /// <returns> 획득 메시지 값 반환 </returns>

    public static string GetItemMsg(int ItemIndex, int count)
    {
        // c_str holds four NGUI color tags indexed by grade minus one, so the item grade must be 1
        // to 4. Grade 0 or 5 would index outside the array and throw.
        string retMsg = string.Empty;
        string str_Grade = string.Empty;
        string[] c_str = new string[] { "[FFFFFFFF]", "[0CEE21FF]", "[EEC30CFF]", "[D80CEEFF]" };

        // Counts of one or less get the message for their item type. Counts above one reach
        // the quantity message.
        if (1 >= count)
        {
            // Chooses the wording by the item table's equip-info-2 code. Codes 8 and any unlisted
            // code produce an empty message, which callers can test for.
            switch (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(ItemIndex))
            {
                case 1:
                    retMsg = string.Format("{0}를 주웠습니다.", S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(ItemIndex));
                    break;
                case 2:
                    // Each pickup line wraps the part name in a grade color tag, and the closing
                    // "[-]" pops that color so the rest of the line keeps the label's normal
                    // color.
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "장신구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "목걸이");
                    break;

                case 3:
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "장신구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "망토");
                    break;

                case 4:
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "방어구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "갑옷");
                    break;

                case 5:
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "방어구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "장갑");
                    break;

                case 6:
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "장신구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "반지");
                    break;

                case 7:
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "방어구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "신발");
                    break;

                case 9:
                    string str_typename = string.Empty;
                    // The weapon name comes from type-info-2 codes 13 to 21. The same codes map to
                    // the weapon slot in GetItemEquipmentSlotIndex. Any other code leaves the name
                    // empty.
                    switch (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(ItemIndex))
                    {
                        case 13:
                            str_typename = "검";
                            break;
                        case 14:
                            str_typename = "도";
                            break;
                        case 15:
                            str_typename = "투옥";
                            break;
                        case 16:
                            str_typename = "태도";
                            break;
                        case 17:
                            str_typename = "쌍극";
                            break;
                        case 18:
                            str_typename = "비파";
                            break;
                        case 19:
                            str_typename = "박도";
                            break;
                        case 20:
                            str_typename = "장창";
                            break;
                        case 21:
                            str_typename = "금강저";
                            break;
                    }

                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "무기", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], str_typename);
                    break;

                case 10:
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "장신구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "영물");
                    break;

                case 11:
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "장신구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "1번 장식");
                    break;

                case 12:
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "장신구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "1번 장식");
                    break;

                case 13:
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "장신구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "2번 장식");
                    break;

                case 14:
                    retMsg = string.Format("{0}{1} {2} [-]을 주웠습니다.", "장신구", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1], "2번 장식");
                    break;

                case 15:
                    retMsg = string.Format("{0}{1} [-]을 주웠습니다.", "복장", c_str[S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1]);
                    break;

                default:
                    retMsg = string.Empty;
                    break;
            }
        }
        else
        {
            // "n0" formats the count with group separators and no decimals, so 1500 prints as
            // "1,500" under an English culture.
            retMsg = string.Format("{0}를 {1}개 주웠습니다.", S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(ItemIndex), count.ToString("n0"));
        }
        return retMsg;
    }
    #endregion

    #region Attach Processing Func
    /// <summary>
    /// 자식 게임오브젝트를 대상 게임오브젝트로 위치 회전 스케일 변환하는 함수
    /// </summary>
    /// <param name="child"> 변환 대상 자식 객체 </param>
    /// <param name="pos"> 이동시킬 위치 </param>
    /// <param name="rot"> 회전시킬 값 </param>
    public static void SetTransformPosObj(UnityEngine.GameObject child, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot)
    {
        // parent null값으로 체크
        if (null != child.transform.parent)
            child.transform.parent = null;

        // 위치가 동일할 경우는 Pass
        if (child.transform.position.Equals(pos))
            return;

        // 대상의 위치를 강제한다.
        child.transform.position = pos;
        // Rotation and scale are reset only when the position actually changed. An object already
        // at pos still loses its parent above, but keeps its rotation and scale. Equals on Vector3
        // is an exact comparison, unlike the approximate == operator.
        child.transform.rotation = rot;
        child.transform.localScale = UnityEngine.Vector3.one;
    }

    /// <summary>
    /// 자식 게임오브젝트를 대상 게임오브젝트로 위치 회전 스케일 변환하는 함수
    /// </summary>
    /// <param name="child"> 변환 대상 자식 객체 </param>
    /// <param name="pos"> 이동시킬 위치 </param>
    /// <param name="rot"> 회전시킬 값 </param>
    public static void SetPosObj(UnityEngine.GameObject child, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot)
    {
        // 위치가 동일할 경우는 Pass
        if (child.transform.position.Equals(pos))
            return;

        // 대상의 위치를 강제한다.
        child.transform.position = pos;
        // Works in world space without touching the parent. As above, an object already exactly at
        // pos keeps its current rotation and scale.
        child.transform.rotation = rot;
        child.transform.localScale = UnityEngine.Vector3.one;
    }

    /// <summary>
    /// 자식 게임오브젝트를 대상 게임오브젝트로 위치 회전 스케일 변환하는 함수
    /// </summary>
    /// <param name="child"> 변환 대상 자식 객체 </param>
    /// <param name="parent"> 기준 부모 개체 </param>
    public static void AttachObj(UnityEngine.GameObject child, UnityEngine.GameObject parent)
    {
        // Refuses to re-parent. A child that already has any parent is left entirely unchanged,
        // including its local transform.
        if (null != child.transform.parent)
            return;

        // After parenting, the local transform is reset, so the child sits exactly at the parent's
        // origin with the parent's orientation and unit scale.
        child.transform.parent = parent.transform;
        child.transform.localPosition = UnityEngine.Vector3.zero;
        child.transform.localRotation = UnityEngine.Quaternion.identity;
        child.transform.localScale = UnityEngine.Vector3.one;
    }

    /// <summary>
    /// 자식 게임오브젝트를 대상 게임오브젝트로 위치 회전 스케일 변환하는 함수
    /// </summary>
    /// <param name="child"> 변환 대상 자식 객체 </param>
    /// <param name="parent"> 기준 부모 개체 </param>
    /// <param name="pos"> 이동 위치 </param>
    /// <param name="rot"> 회전 위치 </param>
    /// <param name="scale"> 이동 스케일 지점 </param>
    public static void AttachObj(UnityEngine.GameObject child, UnityEngine.GameObject parent, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot, UnityEngine.Vector3 scale)
    {
        // Always re-parents, even when the child already has a parent, and then overwrites the
        // local pose with the values given.
        child.transform.parent = parent.transform;
        child.transform.localPosition = pos;
        child.transform.localRotation = rot;
        child.transform.localScale = scale;
    }

    /// <summary>
    /// 자식 게임오브젝트를 대상 게임오브젝트로 위치 회전 스케일 변환하는 함수
    /// </summary>
    /// <param name="child"> 변환 대상 자식 객체 </param>
    public static void AttachObj(UnityEngine.Transform child, UnityEngine.Transform parent)
    {
        // Transform overload with the same reset as the GameObject version, but without the
        // already-parented early return.
        child.parent = parent;
        child.localPosition = UnityEngine.Vector3.zero;
        child.localRotation = UnityEngine.Quaternion.identity;
        child.localScale = UnityEngine.Vector3.one;
    }
    /// <summary>
    /// 자식 게임오브젝트를 대상 게임오브젝트로 위치 회전 스케일 변환하는 함수
    /// </summary>
    /// <param name="child"> 변환 대상 자식 객체 </param>
    /// <param name="pos"> 이동 위치 </param>
    /// <param name="rot"> 회전 위치 </param>
    /// <param name="scale"> 이동 스케일 지점 </param>
    public static void AttachObj(UnityEngine.Transform child, UnityEngine.Transform parent, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot, UnityEngine.Vector3 scale)
    {
        // Transform overload that always re-parents and applies the given local pose.
        child.parent = parent;
        child.localPosition = pos;
        child.localRotation = rot;
        child.localScale = scale;
    }
    #region Item Equip Setting
    /// <summary>
    /// 아이템 착용 제한 여부 검사 함수
    /// </summary>
    /// <param name="ItemIndex"> 아이템 인덱스 </param>
    /// <returns> 레벨 또는 종족 조건이 맞지 않을 경우(true), 그 외(false) </returns>
    public static bool GetIsItemEquip(int ItemIndex)
    {
        // A true result means the item cannot be equipped. Items whose equip-info-2 is 1 are never
        // blocked. Otherwise an item whose required level is above the character's level is
        // blocked first.
        if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(ItemIndex) == 1)
            return false;

        if (S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(ItemIndex) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mLevel)
            return true;

        // The item's equip-info-1 value is one above the tribe number it allows, and the value 1
        // allows every tribe. For a tribe-2 character, equip-info-1 of 3 or 1 passes and any other
        // value blocks.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0] == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(ItemIndex) - 1 ||
            S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(ItemIndex) == 1)
        {
            return false;
        }

        return true;
    }

    #region Weapon Material
    /// <summary>
    /// 강화 수치에 따른 강화 이펙트 Material 반환
    /// </summary>
    private static UnityEngine.Material WeaponEnhanceMaterial(int improve)
    {
        // Builds a material name from improve × EHANCE_MULTIPLE_VALUE. Improve 12 gives 36, which
        // selects the LOW prefix plus the BLUE number and the suffix "_036". Improve 40 gives 120,
        // which selects the HIGH prefix and the suffix "_120". A product below 30 returns null.
        StringBuilder strBuilder = new StringBuilder();
        int tempNum = -1;
        int retNum = improve * EHANCE_MULTIPLE_VALUE;

        if (retNum < 30)
            return null;

        #region eftName add
        if (retNum > 29 && retNum < 85)
        {
            strBuilder.Append(LOW_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_BLUE);
        }

        else if (retNum > 85 && retNum < 118)
        {
            strBuilder.Append(MEDIUM_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_BLUE);
        }
        else if (retNum > 117 && retNum < 150)
        {
            strBuilder.Append(HIGH_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_BLUE);
        }
        else if (retNum >= 150)
        {
            strBuilder.Append(MAX_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_BLUE);
        }
        #endregion

        #region eftIndex add
        // The suffix rounds the product down to the start of its step band. For example, 50 falls
        // in 48-53 and becomes 48, printed as "_048" by the D3 format.
        if (retNum > 29 && retNum < 36)
        {
            tempNum = 30;
        }
        else if (retNum > 35 && retNum < 42)
        {
            tempNum = 36;
        }
        else if (retNum > 41 && retNum < 48)
        {
            tempNum = 42;
        }
        else if (retNum > 47 && retNum < 54)
        {
            tempNum = 48;
        }
        else if (retNum > 53 && retNum < 61)
        {
            tempNum = 54;
        }
        else if (retNum > 60 && retNum < 67)
        {
            tempNum = 61;
        }
        else if (retNum > 66 && retNum < 73)
        {
            tempNum = 67;
        }
        else if (retNum > 72 && retNum < 78)
        {
            tempNum = 73;
        }
        else if (retNum > 77 && retNum < 85)
        {
            tempNum = 78;
        }
        else if (retNum > 84 && retNum < 91)
        {
            tempNum = 84;
        }
        else if (retNum > 91 && retNum < 97)
        {
            tempNum = 90;
        }
        else if (retNum > 96 && retNum < 102)
        {
            tempNum = 97;
        }
        else if (retNum > 101 && retNum < 108)
        {
            tempNum = 102;
        }
        else if (retNum > 107 && retNum < 114)
        {
            tempNum = 108;
        }
        else if (retNum > 113 && retNum < 118)
        {
            tempNum = 114;
        }
        else if (retNum > 117)
        {
            tempNum = 120;
        }
        else if (retNum >= 150)
        {
            tempNum = 120;
        }
        #endregion
        strBuilder.Append(string.Format("_{0:D3}", tempNum));
        return AssetLoad.GetEnhanceMaterialLoad(strBuilder.ToString());
    }

    /// <summary>
    /// 강화 수치에 따른 강화 이펙트 Material 반환
    /// </summary>
    public static UnityEngine.Material WeaponEnhanceMaterial_New(int improve)
    {
        // Same name-building steps as WeaponEnhanceMaterial, but the result is loaded through the
        // _New asset loader. Improve 20 gives 60, which selects the LOW prefix and the suffix
        // "_061".
        StringBuilder strBuilder = new StringBuilder();
        int tempNum = -1;
        int retNum = improve * EHANCE_MULTIPLE_VALUE;

        if (retNum < 30)
            return null;

        #region eftName add
        if (retNum > 29 && retNum < 85)
        {
            strBuilder.Append(LOW_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_BLUE);
        }

        else if (retNum > 85 && retNum < 118)
        {
            strBuilder.Append(MEDIUM_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_BLUE);
        }
        else if (retNum > 117 && retNum < 150)
        {
            strBuilder.Append(HIGH_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_BLUE);
        }
        else if (retNum >= 150)
        {
            strBuilder.Append(MAX_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_BLUE);
        }
        #endregion

        #region eftIndex add
        if (retNum > 29 && retNum < 36)
        {
            tempNum = 30;
        }
        else if (retNum > 35 && retNum < 42)
        {
            tempNum = 36;
        }
        else if (retNum > 41 && retNum < 48)
        {
            tempNum = 42;
        }
        else if (retNum > 47 && retNum < 54)
        {
            tempNum = 48;
        }
        else if (retNum > 53 && retNum < 61)
        {
            tempNum = 54;
        }
        else if (retNum > 60 && retNum < 67)
        {
            tempNum = 61;
        }
        else if (retNum > 66 && retNum < 73)
        {
            tempNum = 67;
        }
        else if (retNum > 72 && retNum < 78)
        {
            tempNum = 73;
        }
        else if (retNum > 77 && retNum < 85)
        {
            tempNum = 78;
        }
        else if (retNum > 84 && retNum < 91)
        {
            tempNum = 84;
        }
        else if (retNum > 91 && retNum < 97)
        {
            tempNum = 90;
        }
        else if (retNum > 96 && retNum < 102)
        {
            tempNum = 97;
        }
        else if (retNum > 101 && retNum < 108)
        {
            tempNum = 102;
        }
        else if (retNum > 107 && retNum < 114)
        {
            tempNum = 108;
        }
        else if (retNum > 113 && retNum < 118)
        {
            tempNum = 114;
        }
        else if (retNum > 117)
        {
            tempNum = 120;
        }
        #endregion
        strBuilder.Append(string.Format("_{0:D3}", tempNum));
        return AssetLoad.GetEnhanceMaterialLoad_New(strBuilder.ToString());
    }

    /// <summary>
    /// 강화 수치에 따른 강화 이펙트 Material 반환
    /// </summary>
    public static UnityEngine.Material WeaponSpiritMaterial(int improve)
    {
        // Uses the same prefix tiers as the enhancement builders with the PURPLE number, and the
        // suffix is always "_000". Improve 20 gives 60, which resolves to LOW prefix + PURPLE
        // number + "_000".
        int retNum = improve * EHANCE_MULTIPLE_VALUE;

        // 30 미만의 경우 이펙트 생성하지 않음
        if (30 > retNum)
            return null;

        StringBuilder strBuilder = new StringBuilder();

        #region 영력 이펙트 설정
        if(retNum > 29 && retNum < 85)
        {
            strBuilder.Append(LOW_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_PURPLE);
        }
        else if(retNum > 85 && retNum < 118)
        {
            strBuilder.Append(MEDIUM_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_PURPLE);
        }
        else if(retNum > 117 && retNum < 150)
        {
            strBuilder.Append(HIGH_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_PURPLE);
        }
        else if(retNum == 150)
        {
            strBuilder.Append(MAX_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_PURPLE);
        }
        #endregion

        // 값 고정
        strBuilder.Append(string.Format("_{0:D3}", 0));

        return AssetLoad.GetEnhanceMaterialLoad(strBuilder.ToString());
    }

    /// <summary>
    /// 강화 수치에 따른 강화 이펙트 Material 반환
    /// </summary>
    public static UnityEngine.Material WeaponSpiritMaterial_New(int improve)
    {
        // Same spirit material name as WeaponSpiritMaterial, loaded through the _New asset loader.
        int retNum = improve * EHANCE_MULTIPLE_VALUE;

        // 30 미만의 경우 이펙트 생성하지 않음
        if (30 > retNum)
            return null;

        StringBuilder strBuilder = new StringBuilder();

        #region 영력 이펙트 설정
        if (retNum > 29 && retNum < 85)
        {
            strBuilder.Append(LOW_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_PURPLE);
        }
        else if (retNum > 85 && retNum < 118)
        {
            strBuilder.Append(MEDIUM_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_PURPLE);
        }
        else if (retNum > 117 && retNum < 150)
        {
            strBuilder.Append(HIGH_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_PURPLE);
        }
        else if (retNum == 150)
        {
            strBuilder.Append(MAX_ENHANCE_EF_NAME).Append((int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_PURPLE);
        }
        #endregion

        // 값 고정
        strBuilder.Append(string.Format("_{0:D3}", 0));

        return AssetLoad.GetEnhanceMaterialLoad_New(strBuilder.ToString());
    }

    /// <summary>
    /// 강화 수치에 따른 강화 이펙트 Index 반환
    /// </summary>
    public static int GetImproveEffectIndex(int improve, bool isSet = false)
    {
        // With the multiplier of 3, improve 10 gives 30 and the BLUE code, improve 29 gives 87 and
        // the PURPLE code, and improve 40 gives 120 and the RED_MAX code, or the GOD code when
        // isSet is true. Products below 30 return -1.
        int retNum = improve * EHANCE_MULTIPLE_VALUE;

        if (retNum > 29 && retNum < 87)
        {
            return (int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_BLUE;
        }
        else if (retNum > 86 && retNum < 118)
        {
            return (int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_PURPLE;
        }
        else if (retNum > 118 && retNum < 120)
        {
            return (int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_RED;
        }
        else if(retNum >= 120)
        {
            if (!isSet)
            {
                return (int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_RED_MAX;
            }
            else
            {
                return (int)E_ENHANCE_VALUE_TYPES.E_ENHANCE_VALUE_TYPES_GOD;
            }
        }
        else
        {
            return -1;
        }
    }
    #endregion

    #endregion


    #region Remain time Calc
    public static System.TimeSpan SetRemainTime(int dateSecond)
    {
        // Treats dateSecond as seconds since the Unix epoch in UTC and subtracts the current UTC
        // time, so the span is negative once the moment has passed.
        System.DateTime date1 = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(dateSecond);
        System.DateTime date2 = System.DateTime.UtcNow;
        System.TimeSpan rest_time = date1 - date2;
        return rest_time;
    }

    public static System.TimeSpan Get_PastTime( int dateSecond)
    {
        // Reverse of SetRemainTime. The span is positive for moments in the past and negative for
        // moments still ahead.
        System.DateTime date1 = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(dateSecond);
        System.DateTime date2 = System.DateTime.UtcNow;
        System.TimeSpan rest_time = date2 - date1;
        return rest_time;
    }

    public static System.TimeSpan SetRemainTime_Local(System.DateTime date)
    {
        // Compares against the local clock. DateTime subtraction ignores Kind, so callers must
        // pass a local time for the span to be meaningful.
        System.DateTime date2 = System.DateTime.Now;
        System.TimeSpan rest_time = date - date2;
        return rest_time;
    }

    public static System.TimeSpan Get_PastTime_Local( System.DateTime date)
    {
        // Local counterpart of Get_PastTime, with the same requirement that date is a local time.
        System.DateTime date2 = System.DateTime.Now;
        System.TimeSpan rest_time = date2 - date;
        return rest_time;
    }

    public static string Get_DateDataString(System.TimeSpan dateTime)
    {
        // Any negative span, or exactly zero, has no positive component and reports expiry.
        // Seconds are dropped from the output, so a span of 30 seconds prints as zero days, hours
        // and minutes rather than as expired.
        if(dateTime.Days <= 0 && dateTime.Hours <= 0 && dateTime.Minutes <= 0 && dateTime.Seconds <= 0)
        {
            return "기간 만료";
        }
        return string.Format("{0}일 {1}시간 {2}분", dateTime.Days, dateTime.Hours, dateTime.Minutes);
    }
    #endregion

    #region Guild Util
    public static int Get_GuildMemberMaxAmount( int grade)
    {
        // Grade 1 gives 10 members and grade 2 gives 30. Every other value, including 0 and
        // negatives, gives the grade-3 cap of 50.
        if (grade == 1) return GUILD_DAN_MEMBERAMOUNT;
        else if (grade == 2) return GUILD_HOE_MEMBERAMOUNT;
        else return GUILD_MOON_MEMBERAMOUNT;
    }

    public static string Get_GuildGradeName( int grade)
    {
        // Like the member cap, any grade other than 1 or 2 gets the third name.
        if (grade == 1) return "단";
        else if (grade == 2) return "회";
        else return "문";
    }

    public static string Get_TribeSpriteName(int tribe)
    {
        // Tribe 1 and 2 have their own marks. Every other value, including 0, gets the third mark.
        if (tribe == 1)
            return "UI_MARK_JUNGPA_W108X108";
        else if (tribe == 2)
            return "UI_MARK_SAPA_W108X108";
        else
            return "UI_MARK_MAGYO_W108X108";
    }
    public static string Get_TribeAmblemSpriteName(int tribe)
    {
        // Unknown tribe values fall back to the tribe-1 sprite, unlike Get_TribeSpriteName, which
        // falls back to the third.
        switch (tribe)
        {
            case 1:
                return "UI_ICON_AMBLEM_BLUE";

            case 2:
                return "UI_ICON_AMBLEM_PURPLE";

            case 3:
                return "UI_ICON_AMBLEM_RED";
        }

        return "UI_ICON_AMBLEM_BLUE";
    }
    public static string Get_TribeFlagSpriteName(int tribe)
    {
        // Unknown tribe values fall back to the tribe-1 flag, the same as the emblem helper.
        switch (tribe)
        {
            case 1:
                return "UI_IMG_FLAG_BLUE";

            case 2:
                return "UI_IMG_FLAG_PURPLE";

            case 3:
                return "UI_IMG_FLAG_RED";
        }

        return "UI_IMG_FLAG_BLUE";
    }
    public static string Get_GuildIconSpriteName(int markSort)
    {
        // D2 pads the mark number to two digits, so 5 gives "SIMBOL_05_W100X100".
        return string.Format("SIMBOL_{0}_W100X100", markSort.ToString("D2"));
    }

    public static Color32 Get_GuildColor(int colorData)
    {
        // The color is packed in decimal as RRRGGGBBB. 255128064 splits into R 255, G 128 and B 64
        // by repeatedly taking the leading part and subtracting it.
        int colorValue = colorData;
        int RGB_COLOR_R = (int)(colorData * 0.000001f);
        colorValue -= RGB_COLOR_R * 1000000;

        int RGB_COLOR_G = (int)(colorValue * 0.001f);
        colorValue -= RGB_COLOR_G * 1000;

        int RGB_COLOR_B = colorValue;

        // The byte casts have no range check, so a component above 255 wraps. 300 would become 44.
        // Alpha is always fully opaque.
        return new Color32((byte)RGB_COLOR_R, (byte)RGB_COLOR_G, (byte)RGB_COLOR_B, (byte)255);
    }
    #endregion


    #region Combat Util
    public static int Get_LevelCombatIndex()
    {
        // Level bands: 20-50 gives 0, 51-80 gives 1, 81-112 gives 2, 113-123 gives 3, 124-134
        // gives 4 and 135-145 gives 5. Levels below 20 or above 145 give -1.
        int currLevel = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mLevel;

        if (20 <= currLevel &&
         currLevel <= 50)
        {
            return 0;
        }
        else if (51 <= currLevel &&
                currLevel <= 80)
        {
            return 1;
        }
        else if (81 <= currLevel &&
                currLevel <= 112)
        {
            return 2;
        }
        else if (113 <= currLevel &&
                currLevel <= 123)
        {
            return 3;
        }
        else if (124 <= currLevel &&
                currLevel <= 134)
        {
            return 4;
        }
        else if (135 <= currLevel &&
                currLevel <= 145)
        {
            return 5;
        }
        else
        {
            return -1;
        }
    }
    #endregion

    /// <summary>
    /// Zones below 23 use one message offset. Higher zones first check the fixed names below and
    /// otherwise use a second offset. The final name is the message at zone number plus offset.
    /// </summary>
    public static string FindMapName(int zoneNumber)
    {
        string maptable_ret_str = string.Empty;
        int message_start_index = 0;

        if (zoneNumber < 23)
        {
            message_start_index = S03_DATA_OBJECT.CONST_HUNDRED_TWO_SIXTY_FOUR;
        }
        else
        {
            if (zoneNumber == 50 || zoneNumber == 55 || zoneNumber == 60)
                return "일변환옥";
            else if (zoneNumber == 51 || zoneNumber == 56 || zoneNumber == 61)
                return "십변환옥";
            else if (zoneNumber == 52 || zoneNumber == 57 || zoneNumber == 62)
                return "이문붕옥";
            else if (zoneNumber == 53 || zoneNumber == 58 || zoneNumber == 63)
                return "지중뇌옥";
            else if (zoneNumber == 54 || zoneNumber == 59 || zoneNumber == 64)
                return "천원지옥";
            else if (86 <= zoneNumber && zoneNumber <= 99)
            {
                // Zones 86 to 99 are numbered floors counted from 86. Zone 90 prints as floor 5.
                string printLv = string.Format("규환뇌옥 {0}층", zoneNumber - 85);
                return printLv;
            }
            else if (70 <= zoneNumber && zoneNumber <= 72)
            {
                return "생사림";
            }
            else if (73 <= zoneNumber && zoneNumber <= 75)
            {
                return "흑신경계";
            }
            else if (76 <= zoneNumber && zoneNumber <= 78)
            {
                return "천수동";
            }

            message_start_index = S03_DATA_OBJECT.CONST_FHUNDRED_TWOTY_THREE;
        }

        maptable_ret_str = S03_DATA_OBJECT.Instance.GET_MESSAGE(zoneNumber + message_start_index);

        return maptable_ret_str;
    }

    /// <summary>
    /// tribe indexes the two three-element arrays at tribe - 1, so it must be 1, 2 or 3, or the
    /// lookup throws. Each array entry starts a run of three consecutive map ids.
    /// </summary>
    public static bool IsTribeMap(int tribe, int mapIndex)
    {
        int[] localTribeMapIndex1 = { (int)eMapIndex.BangRangRe, (int)eMapIndex.GyungCheon, (int)eMapIndex.YunHwa };
        int[] localTribeMapIndex2 = { (int)eMapIndex.BangRangReTribe, (int)eMapIndex.GyungCheonTribe, (int)eMapIndex.YunHwaTribe };


        // For tribe 2 the loop accepts GyungCheon, GyungCheon + 1 and GyungCheon + 2, and the same
        // three steps from GyungCheonTribe. A map id equal to the tribe number also counts.
        for (int i = 0; i < 3; i++)
        {
            // 해당 종족 진영의 마을인 경우
            if (tribe == mapIndex) return true;
            // 해당 종족 진영의 마을기반 필드인 경우
            if (((int)localTribeMapIndex1[tribe - 1] + i) == mapIndex) return true;
            // 해당 종족 진영의 보스기반 필드인 경우
            if (((int)localTribeMapIndex2[tribe - 1] + i) == mapIndex) return true;
        }

        // 주변 동맹지역인 경우
        if (mapIndex == (int)eMapIndex.KwonHWaa) return true;

        return false;
    }

    public static string EncodingPlayerPrefs_Hangeul(string hangeul)
    {
        // UTF-8 bytes are Base64-encoded so text with non-ASCII characters can be stored as plain
        // ASCII in PlayerPrefs. DecodingPlayerPrefs_Hangeul reverses it.
        string encodeStr = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(hangeul));
        return encodeStr;
    }

    public static string DecodingPlayerPrefs_Hangeul(string keyName)
    {
        // FromBase64String throws a FormatException when the stored value is not valid Base64, for
        // example a value written without the encoder above.
        string decodeStr = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(keyName));
        return decodeStr;
    }

    public static int TribeByZoneNumber(int zoneNum)
    {
        // Each tribe owns fixed zone groups. The altar zones 26, 32 and 38 returned by
        // GetZoneIndexDungeonEnterRaid, and the raid zones 70, 71 and 72 from GetZoneIndexRaid,
        // fall under JungPa, SaPa and MaGyo in that order. Unlisted zones give NONE.
        if (zoneNum == 1
        || zoneNum == 4
        || zoneNum == 5
        || zoneNum == 6
        || zoneNum == 23
        || zoneNum == 24
        || zoneNum == 25
        || zoneNum == 13
        || zoneNum == 14
        || zoneNum == 15
        || zoneNum == 26
        || zoneNum == 27
        || zoneNum == 28
        || (50 <= zoneNum && zoneNum <= 54)
        || zoneNum == 70
        || zoneNum == 73
        || zoneNum == 76
        )
        {
            return (int)eTribeType.JungPa;
        }
        else if (zoneNum == 2
        || zoneNum == 7
        || zoneNum == 8
        || zoneNum == 9
        || zoneNum == 29
        || zoneNum == 30
        || zoneNum == 31
        || zoneNum == 16
        || zoneNum == 17
        || zoneNum == 18
        || zoneNum == 32
        || zoneNum == 33
        || zoneNum == 34
        || (55 <= zoneNum && zoneNum <= 59)
        || zoneNum == 71
        || zoneNum == 74
        || zoneNum == 77
        )
        {
            return (int)eTribeType.SaPa;
        }
        else if (zoneNum == 3
        || zoneNum == 10
        || zoneNum == 11
        || zoneNum == 12
        || zoneNum == 35
        || zoneNum == 36
        || zoneNum == 37
        || zoneNum == 19
        || zoneNum == 20
        || zoneNum == 21
        || zoneNum == 38
        || zoneNum == 39
        || zoneNum == 40
        || (60 <= zoneNum && zoneNum <= 64)
        || zoneNum == 72
        || zoneNum == 75
        || zoneNum == 78
        )
        {
            return (int)eTribeType.MaGyo;
        }

        return (int)eTribeType.NONE;
    }

    public static bool IsPossibleMelt(int itemIndex, int currMelt)
    {
        // Each item-level band allows a higher melt count: 113-119 allows below 6, 122-131 below
        // 12, 134-143 below 18, and exactly 145 below 24. Levels outside these bands return false.
        int level = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex);

        if(113 <= level && level <= 119 &&
            currMelt < 6)
        {
            return true;
        }
        else if (122 <= level && level <= 131 &&
           currMelt < 12)
        {
            return true;
        }
        else if (134 <= level && level <= 143 &&
           currMelt < 18)
        {
            return true;
        }
        else if (145 == level && currMelt < 24)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Get_AnimationKey
    /// </summary>
    /// <param name="tribe"> 종족 </param>
    /// <param name="gender"> 성별 </param>
    /// <param name="data"> 동작 데이터 </param>
    /// <returns> 애니메이션 키 </returns>
    public static int Get_AnimationKey(int tribe, int gender, int data)
    {
        // Packs three numbers in decimal positions: tribe 2, gender 1 and data 35 give 21035. data
        // must stay below 1000 and gender below 10, or the fields overlap.
        int retVal = (tribe * 10000) + (gender * 1000) + data;
        return retVal;
    }

    #region Transform Util
    /// <summary>
    /// 이름으로 하위 트랜스폼을 찾는 함수
    /// </summary>
    /// <param name="ThisName"> 찾을 이름 </param>
    /// <param name="ThisGObj"> 탐색 시작 트랜스폼 </param>
    /// <returns> 찾은 트랜스폼, 없으면 null </returns>
    public static UnityEngine.Transform FindChildByName(string ThisName, UnityEngine.Transform ThisGObj)
    {
        // Depth-first search in child order that checks the starting transform itself first, so it
        // returns ThisGObj when its own name matches. The first match wins, and null means no
        // transform in the subtree has that name.
        if (ThisGObj.name.Equals(ThisName))
        {
            return ThisGObj;
        }

        UnityEngine.Transform ReturnObj;
        for (int i = 0; i < ThisGObj.childCount; i++)
        {
            ReturnObj = FindChildByName(ThisName, ThisGObj.GetChild(i));

            if (ReturnObj != null)
            {
                return ReturnObj;
            }
        }

        return null;
    }
    #endregion
    #region TotalWar UI Util
    /// <summary>
    /// 레이드 진입가능 존으로 이동하기 위한 맵존을 Zone Index로 반환합니다.
    /// </summary>
    public static int GetZoneIndexDungeonEnterRaid(int tribe, int raidstep)
    {
        /**
         * 레이드 진입이 가능한 제단(던전) Zone Index를 반환합니다.
         * 폐쇄된 제단인 경우 -1를 반환합니다.
         */
        if (tribe == (int)eTribeType.JungPa)
        {
            // Only raid steps 0, 1 and 2 map to the tribe's altar zone. Step -1, from a lookup
            // that found no active raid, and steps of 3 or more return -1, as does any unknown
            // tribe.
            if (raidstep < 3 && raidstep >= 0)
            {
                return 26;
            }
        }
        else if (tribe == (int)eTribeType.SaPa)
        {
            if (raidstep < 3 && raidstep >= 0)
            {
                return 32;
            }
        }
        else if (tribe == (int)eTribeType.MaGyo)
        {
            if (raidstep < 3 && raidstep >= 0)
            {
                return 38;
            }
        }

        return -1;

    }
    /// <summary>
    /// Returns the fixed raid zone for tribe 1, 2 or 3: 70, 71 and 72. These are the lowest zones
    /// IsCurrRaidZoneNumber accepts. Other tribe values give -1.
    /// </summary>
    public static int GetZoneIndexRaid(int tribe, int raidstep)
    {
        /**
		 * 레이드가 진행되는 맵의 Zone Index를 반환합니다.
		 */
        if (tribe == (int)eTribeType.JungPa)
        {
            return 70;
        }
        else if (tribe == (int)eTribeType.SaPa)
        {
            return 71;
        }
        else if (tribe == (int)eTribeType.MaGyo)
        {
            return 72;
        }

        return -1;
    }

    public static int GetZoneIndexRaidEnterDungeonIcon()
    {
        // Finds the first raid step whose state in the tribe's first subzone is RAID_ING or
        // RAID_DOING, then maps it to the altar zone. With no active step, -1 passes through and
        // the result is -1.
        S01_GLOBAL_OBJECT global = S01_GLOBAL_OBJECT.Instance;
        int tribe = global.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0];
        int raidstate = -1;
        

        for(int i = 0; i < (int)GUNGWAR_CONST.RAIDCOND.RAIDCOND_COUNT; i++)
        {
            // mDungeonRaidState is indexed by tribe - 1, subzone and raid step, so the character's
            // first tribe value must be 1 to 3.
            if(global.mG_WORLD_INFO.mDungeonRaidState[tribe - 1, (int)RAIDRELATION_MAPINFO.SUBZONE1, i] == (int)GUNGWAR_CONST.RAIDSTATE.RAIDSTATE_RAID_ING ||
                global.mG_WORLD_INFO.mDungeonRaidState[tribe - 1, (int)RAIDRELATION_MAPINFO.SUBZONE1, i] == (int)GUNGWAR_CONST.RAIDSTATE.RAIDSTATE_RAID_DOING)
            {
                raidstate = i;
                break;
            }
        }

        return GetZoneIndexDungeonEnterRaid(tribe, raidstate);
    }

    public static bool IsRaidEnterIcon()
    {
        // Same state test as GetZoneIndexRaidEnterDungeonIcon, reduced to whether any step is in
        // RAID_ING or RAID_DOING.
        S01_GLOBAL_OBJECT global = S01_GLOBAL_OBJECT.Instance;
        int tribe = global.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0];

        for (int i = 0; i < (int)GUNGWAR_CONST.RAIDCOND.RAIDCOND_COUNT; i++)
        {
            if (global.mG_WORLD_INFO.mDungeonRaidState[tribe - 1, (int)RAIDRELATION_MAPINFO.SUBZONE1, i] == (int)GUNGWAR_CONST.RAIDSTATE.RAIDSTATE_RAID_ING ||
                global.mG_WORLD_INFO.mDungeonRaidState[tribe - 1, (int)RAIDRELATION_MAPINFO.SUBZONE1, i] == (int)GUNGWAR_CONST.RAIDSTATE.RAIDSTATE_RAID_DOING)
            {
                return true;
            }
        }

        return false;
    }
    /// 진입 레이드 스테이트 
    /// true : 레이드 진입으로 사용 가능
    /// flase : 레이드 기간 만료
    public static bool IsPossibleRaidEnter_RaidState()
    {
        // Entry needs three things: a channel number of 2 or less, a step in the RAID_DOING state
        // (RAID_ING alone is not enough here, unlike the icon check), and the character standing
        // in that step's altar zone.
        S01_GLOBAL_OBJECT global = S01_GLOBAL_OBJECT.Instance;
        int tribe = global.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0];

        if (global.mCHANNEL_NUMBER > 2)
            return false;

        int enterStep = GetRaidStep_PossibleEnter();

        if (enterStep == -1)
            return false;

        int zoneIndex = GetZoneIndexDungeonEnterRaid(tribe, enterStep);

        return global.mZONE_NUMBER == zoneIndex ? true : false;
    }
    public static int GetRaidStep_PossibleEnter()
    {
        // Only RAID_DOING counts here. The first such step is returned, or -1 when none is found.
        S01_GLOBAL_OBJECT global = S01_GLOBAL_OBJECT.Instance;
        int tribe = global.mG_AVATAR_INFO[CURR_AVATAR_INDEX].mTribe[0];
        int enterStep = -1;

        for (int i = 0; i < (int)GUNGWAR_CONST.RAIDCOND.RAIDCOND_COUNT; i++)
        {
            if (global.mG_WORLD_INFO.mDungeonRaidState[tribe - 1, (int)RAIDRELATION_MAPINFO.SUBZONE1, i] == (int)GUNGWAR_CONST.RAIDSTATE.RAIDSTATE_RAID_DOING)
            {
                enterStep = i;
                break;
            }
        }

        return enterStep;
    }
    #endregion
    /// <summary>
    /// 같은시간에 등록 가능한 의상인지 계산 함수
    /// </summary>
    /// <param name="mainCostumeItemIndex"> 베이스가 되는 의상 아이템 </param>
    /// <param name="mainCostumeItemExp"> 베이스가 되는 의상 경험치(강화등급) </param>
    /// <param name="materialCostumeItemIndex"> 복제 의상 아이템 </param>
    /// <param name="materialCostumeItemExp"> 복제 의상 경험치(강화등급) </param>
    /// <returns> true : 등록 가능, false : 등록 불가능 </returns>
    public static bool IsRegisteredCostumeCombineSameTime(int mainCostumeItemIndex, int mainCostumeItemExp, int materialCostumeItemIndex, int materialCostumeItemExp)
    {
        // Classifies each costume. It is in the attack group when attack or defense power is
        // positive, or when life or mana equals exactly 1.0 or 2.0. It is in the resist group when
        // success, block, element attack or element defense is positive.
        bool mainIsAttackCostume = false;
        bool mainIsResistCostume = false;
        bool materialIsAttackCostume = false;
        bool materialIsResistCostume = false;

        int mainCostumeType = -1;
        int materialCostumeType = -1;

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeAttackPowerUp(mainCostumeItemIndex, mainCostumeItemExp))
        {
            mainIsAttackCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeDefensePowerUp(mainCostumeItemIndex, mainCostumeItemExp))
        {
            mainIsAttackCostume = true;
        }

        if (1.0f == S03_DATA_OBJECT.Instance.GetCostumeLifeUp(mainCostumeItemIndex, mainCostumeItemExp))
        {
            mainIsAttackCostume = true;
        }

        if (2.0f == S03_DATA_OBJECT.Instance.GetCostumeLifeUp(mainCostumeItemIndex, mainCostumeItemExp))
        {
            mainIsAttackCostume = true;
        }

        if (1.0f == S03_DATA_OBJECT.Instance.GetCostumeManaUp(mainCostumeItemIndex, mainCostumeItemExp))
        {
            mainIsAttackCostume = true;
        }

        if (2.0f == S03_DATA_OBJECT.Instance.GetCostumeManaUp(mainCostumeItemIndex, mainCostumeItemExp))
        {
            mainIsAttackCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeAttackSuccessUp(mainCostumeItemIndex, mainCostumeItemExp))
        {
            mainIsResistCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeAttackBlockUp(mainCostumeItemIndex, mainCostumeItemExp))
        {
            mainIsResistCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeElementAttackPowerUp(mainCostumeItemIndex, mainCostumeItemExp))
        {
            mainIsResistCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeElementDefensePowerUp(mainCostumeItemIndex, mainCostumeItemExp))
        {
            mainIsResistCostume = true;
        }


        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeAttackPowerUp(materialCostumeItemIndex, materialCostumeItemExp))
        {
            materialIsAttackCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeDefensePowerUp(materialCostumeItemIndex, materialCostumeItemExp))
        {
            materialIsAttackCostume = true;
        }

        if (1.0f == S03_DATA_OBJECT.Instance.GetCostumeLifeUp(materialCostumeItemIndex, materialCostumeItemExp))
        {
            materialIsAttackCostume = true;
        }

        if (2.0f == S03_DATA_OBJECT.Instance.GetCostumeLifeUp(materialCostumeItemIndex, materialCostumeItemExp))
        {
            materialIsAttackCostume = true;
        }

        if (1.0f == S03_DATA_OBJECT.Instance.GetCostumeManaUp(materialCostumeItemIndex, materialCostumeItemExp))
        {
            materialIsAttackCostume = true;
        }

        if (2.0f == S03_DATA_OBJECT.Instance.GetCostumeManaUp(materialCostumeItemIndex, materialCostumeItemExp))
        {
            materialIsAttackCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeAttackSuccessUp(materialCostumeItemIndex, materialCostumeItemExp))
        {
            materialIsResistCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeAttackBlockUp(materialCostumeItemIndex, materialCostumeItemExp))
        {
            materialIsResistCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeElementAttackPowerUp(materialCostumeItemIndex, materialCostumeItemExp))
        {
            materialIsResistCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeElementDefensePowerUp(materialCostumeItemIndex, materialCostumeItemExp))
        {
            materialIsResistCostume = true;
        }

        // 계산 처리
        if (mainIsAttackCostume && !mainIsResistCostume) mainCostumeType = 0;
        else if (!mainIsAttackCostume && mainIsResistCostume) mainCostumeType = 1;
        else mainCostumeType = 2;

        if (materialIsAttackCostume && !materialIsResistCostume) materialCostumeType = 0;
        else if (!materialIsAttackCostume && materialIsResistCostume) materialCostumeType = 1;
        else materialCostumeType = 2;

        return mainCostumeType == materialCostumeType ? true : false;
    }
    /// <summary>
    /// 코스튬 합성이 가능한 아이템인지 검사하는 함수
    /// </summary>
    /// <param name="itemIndex"> 아이템 인덱스 </param>
    /// <param name="itemExp"> 아이템 경험치(강화 등급) </param>
    /// <returns> 합성 가능한 의상이면 true </returns>
    public static bool IsCombineCostume(int itemIndex, int itemExp)
    {
        // Uses the same attack and resist tests as IsRegisteredCostumeCombineSameTime, but
        // requires both groups on one item. A costume with only attack-side options returns false.
        bool isAttackCostume = false;
        bool isResistCostume = false;

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeAttackPowerUp(itemIndex, itemExp))
        {
            isAttackCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeDefensePowerUp(itemIndex, itemExp))
        {
            isAttackCostume = true;
        }

        if (1.0f == S03_DATA_OBJECT.Instance.GetCostumeLifeUp(itemIndex, itemExp))
        {
            isAttackCostume = true;
        }

        if (2.0f == S03_DATA_OBJECT.Instance.GetCostumeLifeUp(itemIndex, itemExp))
        {
            isAttackCostume = true;
        }

        if (1.0f == S03_DATA_OBJECT.Instance.GetCostumeManaUp(itemIndex, itemExp))
        {
            isAttackCostume = true;
        }

        if (2.0f == S03_DATA_OBJECT.Instance.GetCostumeManaUp(itemIndex, itemExp))
        {
            isAttackCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeAttackSuccessUp(itemIndex, itemExp))
        {
            isResistCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeAttackBlockUp(itemIndex, itemExp))
        {
            isResistCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeElementAttackPowerUp(itemIndex, itemExp))
        {
            isResistCostume = true;
        }

        if (0.0f < S03_DATA_OBJECT.Instance.GetCostumeElementDefensePowerUp(itemIndex, itemExp))
        {
            isResistCostume = true;
        }

        return isAttackCostume && isResistCostume;
    }
    /// <summary>
    /// 현재 진입한 존넘버가 레이드 던전인지 검사하는 함수
    /// </summary>
    /// <param name="zoneIndex"> 검사할 존넘버 </param>
    /// <returns> 레이드 던전일 경우 true </returns>
    public static bool IsCurrRaidZoneNumber(int zoneIndex)
    {
        // Zones 70 to 78 inclusive. This covers the three raid map groups named in FindMapName.
        if (70 <= zoneIndex && zoneIndex <= 78)
            return true;

        return false;
    }
    /// <summary>
    /// 코스튬 아이템 백그라운드 설정하는 함수
    /// </summary>
    /// <param name="spr"> 설정을 원하는 UISprite </param>
    /// <param name="costumeItemIndex"> 코스튬 아이템 인덱스 </param>
    /// <param name="costumeItemExp"> 코스튬 경험치(강화 등급) </param>
    public static void SetCostumeGradeBgSpr(UISprite spr, int costumeItemIndex, int costumeItemExp)
    {
        // Loads the UI atlas by name only when the sprite has none, so an atlas already assigned
        // is kept.
        if (null == spr)
            return;

        if (null == spr.atlas)
        {
            spr.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
        }

        // The option count sets the background. 0 or 1 options (negatives are clamped to 0) give
        // ITEM01, 2 gives ITEM03, and 3 or more give ITEM04.
        var costumeGrade = S03_DATA_OBJECT.Instance.GET_MAX_COSTUME_OptionCount(costumeItemIndex, costumeItemExp);

        if (costumeGrade <= 0)
            costumeGrade = 0;

        if (0 <= costumeGrade &&
            costumeGrade < 2)
        {
            // 흰색 백그라운드
            spr.spriteName = "UI_SLOT_ITEM01";
        }
        else if (2 <= costumeGrade &&
                 costumeGrade < 3)
        {
            // 주황 백그라운드
            spr.spriteName = "UI_SLOT_ITEM03";
        }
        else
        {
            // 핑크 백그라운드
            spr.spriteName = "UI_SLOT_ITEM04";    
        }
    }

    /// <summary>
    /// 코스튬 아이템 백그라운드 설정하는 함수
    /// </summary>
    /// <param name="spr"> 설정을 원하는 UISprite </param>
    /// <param name="costumeGrade"> 코스튬 등급(옵션 개수) </param>
    public static void SetCostumeGradeBgSpr(UISprite spr, int costumeGrade)
    {
        // Takes the option count directly and does not clamp it, so a negative count fails both
        // ranges and gets ITEM04. Unlike the item-based overload, this one also makes the sprite
        // visible.
        if (null == spr)
            return;

        if (null == spr.atlas)
        {
            spr.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
        }

        if (0 <= costumeGrade &&
            costumeGrade < 2)
        {
            // 흰색 백그라운드
            spr.spriteName = "UI_SLOT_ITEM01";
        }
        else if (2 <= costumeGrade &&
                 costumeGrade < 3)
        {
            // 주황 백그라운드
            spr.spriteName = "UI_SLOT_ITEM03";
        }
        else
        {
            // 핑크 백그라운드
            spr.spriteName = "UI_SLOT_ITEM04";
        }

        if (!spr.gameObject.activeSelf)
        {
            SET_ACTIVE_GAMEOBJECT(true, spr.gameObject);
        }
    }
    /// <summary>
    /// 코스튬 아이템 레이블 설정하는 함수
    /// </summary>
    /// <param name="label"> 레이블 값 </param>
    /// <param name="costumeItemIndex"> 코스튬 아이템 인덱스 </param>
    /// <param name="costumeItemExp"> 코스튬 경험치(강화 등급) </param>
    public static void SetCostumeGradeLabel(UILabel label, int costumeItemIndex, int costumeItemExp)
    {
        // Uses the same option-count thresholds as the background helpers. The text is a grade
        // message (176, 178 or 179) joined with message 304, and the label keeps its existing
        // color.
        if (null == label)
            return;

        var costumeGrade = S03_DATA_OBJECT.Instance.GET_MAX_COSTUME_OptionCount(costumeItemIndex, costumeItemExp);

        if (costumeGrade <= 0)
            costumeGrade = 0;

        if (0 <= costumeGrade &&
            costumeGrade < 2)
        {
            SET_LABEL_FIXCOLOR(label,S03_DATA_OBJECT.Instance.GET_MESSAGE(176) + S03_DATA_OBJECT.Instance.GET_MESSAGE(304));
        }
        else if (2 <= costumeGrade &&
                 costumeGrade < 3)
        {
            SET_LABEL_FIXCOLOR(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(178) + S03_DATA_OBJECT.Instance.GET_MESSAGE(304));
        }
        else
        {
            SET_LABEL_FIXCOLOR(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(179) + S03_DATA_OBJECT.Instance.GET_MESSAGE(304)); 
        }

        if (!label.gameObject.activeSelf)
        {
            SET_ACTIVE_GAMEOBJECT(true, label.gameObject);
        }
    }
    /// <summary>
    /// 코스튬 아이템 후광 컬러 설정하는 함수
    /// </summary>
    /// <param name="spr"> 설정을 원하는 UISprite </param>
    /// <param name="costumeItemIndex"> 코스튬 아이템 인덱스 </param>
    /// <param name="costumeItemExp"> 코스튬 경험치(강화 등급) </param>
    public static void SetCostumeGradeSmokeBgColor(UISprite spr, int costumeItemIndex, int costumeItemExp)
    {
        // Converts the option count into an ITEM_GRADE_TYPE value and lets
        // GetShopItemGradeColor_ForCostume tint the sprite and set its visibility. The final check
        // then re-activates an inactive sprite, so the sprite ends up active for every grade.
        if (null == spr)
            return;

        var costumeGrade = S03_DATA_OBJECT.Instance.GET_MAX_COSTUME_OptionCount(costumeItemIndex, costumeItemExp);

        if (costumeGrade <= 0)
            costumeGrade = 0;

        if (0 <= costumeGrade &&
            costumeGrade < 2)
        {
            costumeGrade = (int)ITEM_GRADE_TYPE.NOMAL;
        }
        else if (2 <= costumeGrade &&
                 costumeGrade < 3)
        {
            costumeGrade = (int)ITEM_GRADE_TYPE.EPIC;
        }
        else
        {
            costumeGrade = (int)ITEM_GRADE_TYPE.GOD;
        }

        spr.color = GetShopItemGradeColor_ForCostume(costumeGrade, spr);

        if (!spr.gameObject.activeSelf)
        {
            SET_ACTIVE_GAMEOBJECT(true, spr.gameObject);
        }
    }
    /// <summary>
    /// 현재 수호 기운 파티형태가 되었는지 반환 함수
    /// </summary>
    /// <returns> 최대 강화 수치 상태의 아티팩트 6개를 장착하고 있다면 (true), 아니면 (false) 반환 </returns>
    public static bool IsActiveSuperPower()
    {
        // Checks six fixed slots: shield, boots, armor, weapon, cloak and necklace. Each must hold
        // a GOD-grade item improved to at least MAX_IMPROVE_LIMIT_VALUE. The first slot that fails
        // returns false. Ring, glove, emblem and costume slots are not checked.
        G_AVATAR_INFO info = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX];

        List<int> slotIndexs = new List<int>()
        {
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_SHERD,
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_BOOTS,
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_ARMOR,
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_WEAPON,
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_CLOAK,
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_NECKLACE
        };

        for (int i = 0; i < slotIndexs.Count; i++)
        {
            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(info.mEquipInfo[slotIndexs[i]].mIndex) != (int)ITEM_GRADE_TYPE.GOD)
            {
                return false;
            }

            if (info.mEquipInfo[slotIndexs[i]].mImprove < MAX_IMPROVE_LIMIT_VALUE)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 현재 수호 기운 파티형태가 되었는지 반환 함수
    /// </summary>
    /// <param name="equipInfo"> 장착 아이템 슬롯 </param>
    /// <returns> 최대 강화 수치 상태의 아티팩트 6개를 장착하고 있다면 (true), 아니면 (false) 반환 </returns>
    public static bool IsActiveSuperPower(ITEM_FACTOR[] equipInfo)
    {
        // Same six-slot test as the parameterless overload, applied to a caller-supplied equipment
        // array such as another character's. The array must reach every slot index in the list.
        List<int> slotIndexs = new List<int>()
        {
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_SHERD,
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_BOOTS,
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_ARMOR,
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_WEAPON,
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_CLOAK,
            (int)E_EQUIP_INDEX.E_EQUIP_INDEX_NECKLACE
        };

        for (int i = 0; i < slotIndexs.Count; i++)
        {
            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(equipInfo[slotIndexs[i]].mIndex) != (int)ITEM_GRADE_TYPE.GOD)
            {
                return false;
            }

            if (equipInfo[slotIndexs[i]].mImprove < MAX_IMPROVE_LIMIT_VALUE)
            {
                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// 골드 프리미엄 주문권 구매 가능 유무
    /// </summary>
    /// <param name="buyTime"> 구매 날짜(ex 20170701) </param>
    /// <param name="addDay"> 구매해서 실제 사용 가능한 날짜(ex 20190701) </param>
    /// <param name="ts"> 남은 시간 </param>
    /// <returns> 구매 가능한 경우(true) </returns>
    public static bool IsImPossibleToBuyGoldPremiumTicket(int buyTime, int addDay, out TimeSpan ts)
    {
        // buyTime is an eight-digit year-month-day number. 0 returns false with ts left at
        // TimeSpan.MinValue, and a shorter number makes Substring throw. The end date is that day
        // plus addDay.
        bool canBuy = false;
        ts = TimeSpan.MinValue;

        if (buyTime == 0)
        {
            canBuy = false;
        }
        else
        {
            string strYear = buyTime.ToString().Substring(0, 4);
            string strMonth = buyTime.ToString().Substring(4, 2);
            string strDay = buyTime.ToString().Substring(6, 2);

            DateTime buyDate = new DateTime(int.Parse(strYear), int.Parse(strMonth), int.Parse(strDay), 0, 0, 0, DateTimeKind.Utc).AddDays(addDay);
            // The local clock fields are copied into a UTC-kind DateTime, so the subtraction
            // compares wall-clock values directly without any time-zone conversion. The ticket
            // counts as buyable while the remaining span is positive.
            DateTime localDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second, DateTimeKind.Utc);
            ts = buyDate - localDate;

            if (ts.TotalSeconds > 0)
            {
                canBuy = true;
            }
            else
            {
                canBuy = false;
            }
        }
        return canBuy;
    }
    /// <summary>
    /// 골드프리미엄 주문권 마지막 날짜 반환
    /// </summary>
    /// <returns> 해당 값의 날짜를 DateTime 객체로 반환 </returns>
    public static DateTime GetDayGoldAttendanceLastDay()
    {
        // Parses the stored eight-digit purchase date the same way as the ticket check, but adds
        // no days and leaves the DateTime kind unspecified. A stored value of 0 or any shorter
        // number makes Substring throw.
        G_AVATAR_INFO currInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[CURR_AVATAR_INDEX];
        int buyDate = currInfo.mDayGoldBuyDate;
        string d = buyDate.ToString();
        string year = d.Substring(0, 4);
        string month = d.Substring(4, 2);
        string day = d.Substring(6, 2);
        DateTime retDate = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));
        return retDate;
    }

    public static bool isDuplication(int itemIndex)
    {
        // Potion, MOOYEOM, skill book and FOLD inventory types count as stackable.
        // get_InventoryIndex uses this to choose between merging and taking an empty slot.
        S03_DATA_OBJECT data_object = S03_DATA_OBJECT.Instance;
        int inven_type = data_object.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex);

        if (inven_type == (int)INVENTORY_TYPE.INVENTORY_TYPE_PORTION ||
            inven_type == (int)INVENTORY_TYPE.INVENTORY_TYPE_MOOYEOM ||
            inven_type == (int)INVENTORY_TYPE.INVENTORY_TYPE_SKILLBOOK ||
            inven_type == (int)INVENTORY_TYPE.INVENTORY_TYPE_FOLD)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static int get_InventoryIndex(int ItemIndex, int BuyItemAmount)
    {
        // Stackable items may merge into an existing stack that has room for the whole amount.
        // Other items always take the first empty usable slot. Both paths return -1 when nothing
        // fits.
        int InventoryIndex;
        if (isDuplication(ItemIndex))//아이템 중복가능
        {
            InventoryIndex = GetEmptyInventoryIndex_ConsumeItem(ItemIndex, BuyItemAmount);
        }
        else
        {
            InventoryIndex = GetEmptyInventoryIndex(ItemIndex);
        }
        return InventoryIndex;
    }
    #endregion
}
