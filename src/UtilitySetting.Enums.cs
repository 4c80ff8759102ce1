/// <summary>
/// Kinds and indices of UtilitySetting that other files name, kept apart from its methods.
/// </summary>
public static partial class UtilitySetting
{
    // Index of each chat list in UIInGameChat.SmallChatTextList, in the order of the chat tabs.
    public const int CHAT_TEXTLIST_ALL_INDEX = 0;
    public const int CHAT_TEXTLIST_NORMAL_INDEX = 1;
    public const int CHAT_TEXTLIST_PARTY_INDEX = 2;
    public const int CHAT_TEXTLIST_GUILD_INDEX = 3;
    public const int CHAT_TEXTLIST_WISPER_INDEX = 4;
    public const int CHAT_TEXTLIST_TRADE_INDEX = 5;
    public const int CHAT_TEXTLIST_TRIBE_INDEX = 6;

    // Slots of the costume combine screen.
    public const int COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX = 0;
    public const int COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX = 1;
    public const int COSTUME_COMBINE_REGIST_RESULT_SLOT_INDEX = 2;

    // Object sorts as the server sends them; 0 is no target.
    public static class ACTIVE_OBJECT_SORT
    {
        public const int N0 = 0;
        public const int AVATAR = 1;
        public const int NPC = 2;
        public const int MONSTER = 3;
        public const int ITEM = 4;
    }

    public static class RENDER_TYPE
    {
        public const int AVATAR = 1;
        public const int NPC = 2;
        public const int MONSTER = 3;
        public const int ITEM = 4;
    }

    // Zone numbers.
    public static class ZONE_NUMBER
    {
        public const int Z001 = 1;
        public const int Z002 = 2;
        public const int Z003 = 3;
        public const int Z004 = 4;
        public const int Z005 = 5;
        public const int Z006 = 6;
        public const int Z007 = 7;
        public const int Z008 = 8;
        public const int Z009 = 9;
        public const int Z010 = 10;
        public const int Z011 = 11;
        public const int Z012 = 12;
        public const int Z013 = 13;
        public const int Z014 = 14;
        public const int Z015 = 15;
        public const int Z016 = 16;
        public const int Z017 = 17;
        public const int Z018 = 18;
        public const int Z019 = 19;
        public const int Z020 = 20;
        public const int Z021 = 21;
        public const int Z022 = 22;
        public const int Z023 = 23;
        public const int Z024 = 24;
        public const int Z025 = 25;
        public const int Z026 = 26;
        public const int Z027 = 27;
        public const int Z028 = 28;
        public const int Z029 = 29;
        public const int Z030 = 30;
        public const int Z031 = 31;
        public const int Z032 = 32;
        public const int Z033 = 33;
        public const int Z034 = 34;
        public const int Z035 = 35;
        public const int Z036 = 36;
        public const int Z037 = 37;
        public const int Z038 = 38;
        public const int Z039 = 39;
        public const int Z040 = 40;
        public const int Z041 = 41;
        public const int Z050 = 50;
        public const int Z051 = 51;
        public const int Z052 = 52;
        public const int Z053 = 53;
        public const int Z054 = 54;
        public const int Z055 = 55;
        public const int Z056 = 56;
        public const int Z057 = 57;
        public const int Z058 = 58;
        public const int Z059 = 59;
        public const int Z060 = 60;
        public const int Z061 = 61;
        public const int Z062 = 62;
        public const int Z063 = 63;
        public const int Z064 = 64;
        public const int Z070 = 70;
        public const int Z071 = 71;
        public const int Z072 = 72;
        public const int Z073 = 73;
        public const int Z074 = 74;
        public const int Z075 = 75;
        public const int Z076 = 76;
        public const int Z077 = 77;
        public const int Z078 = 78;
        public const int Z080 = 80;
        public const int Z081 = 81;
        public const int Z082 = 82;
        public const int Z083 = 83;
        public const int Z084 = 84;
        public const int Z085 = 85;
        public const int Z086 = 86;
        public const int Z087 = 87;
        public const int Z088 = 88;
        public const int Z089 = 89;
        public const int Z090 = 90;
        public const int Z091 = 91;
        public const int Z092 = 92;
        public const int Z093 = 93;
        public const int Z094 = 94;
        public const int Z095 = 95;
        public const int Z096 = 96;
        public const int Z097 = 97;
        public const int Z098 = 98;
        public const int Z099 = 99;
    }

    // Index into mCommunityObjectInfo: kind, stage, then the partner's object index and unique number.
    public enum COMMUNITYOBJECT_INFO
    {
        TYPE = 0,
        STATE,
        INDEX,
        ADD,
    }

    public enum COORD
    {
        X = 0,
        Y,
        Z,
    }

    // Equip slot of the weapon in mEquipInfo.
    public enum EQUIP_INFO
    {
        WEAPON = 5,
    }

    // Chat kinds on the wire (R_CHAT_INFO): 3 whisper. A whisper to a player who refuses them is
    // answered with GUILD, which the sender's chat shows as kind 9, "refused".
    public enum E_AVATAR_CHAT_TYPE
    {
        WISPER = 3,
        DEVELOPER = 7,
        GUILD = 9,
    }

    // Kind of a party change in R_CHAR_CHANGE.
    public enum E_CHAR_CHANGE_TYPE
    {
        CHAR_JOIN_PARTY = 1,
        CHAR_JOIN_PARTY_REFRESH,
        CHAR_JOIN_PARTY_GATHER,
        CHAR_JOIN_PARTY_GATHER_INFO,
        CHAR_JOIN_PARTY_NEW_MEMBER_JOIN,
        CHAR_JOIN_PARTY_MEMBER_JOIN,
        CHAR_JOIN_PARTY_MEMBER_EXIT,
        CHAR_JOIN_PARTY_MEMBER_QUIT,
        CHAR_JOIN_PARTY_KICK_OUT,
        CHAR_JOIN_PARTY_MEMBER_KICK_OUT,
    }

    // Message numbers of the costume combine screen.
    public enum E_COSTUME_COMBINE_UI_MESSAGE
    {
        COSTUME_COMBINE_INFO_WARNING = 700,
        COSTUME_COLLECTION_INFO_BTN_UP = 701,
    }

    // Item type-2 values: 7 up to RANDOM_STAT_ACC2 is gear, 29 a costume.
    public enum E_ITEM_TYPE2
    {
        RANDOM_STAT_ACC2 = 22,
        COSTUME = 29,
    }

    // Potion type-1 values: 2 restores life, 4 mana.
    public enum E_POTION_KIND
    {
        NONE = 0,
        NOMAL = 2,
        WARP = 3,
        MANA = 4,
    }

    // Stat potion kind in R_USE_STAT_POTION.
    public enum E_POTION_TYPE
    {
        LIFE = 1,
        MANA,
        STRENGTH,
        WISDOM,
    }

    public enum E_Please_Select_The_Inventory_Slot
    {
        ITEM_THROW_AWAY = 1,
    }

    // UIPopUpCommon.SetActiveQAPopup type 4: go back to character select.
    public enum E_QA_POPUP_TYPE
    {
        RESPONSE_OK_CANCEL = 4,
    }

    // Whisper option state that refuses whispers (GameOptionSetting.WISPER_IGNORE).
    public enum E_USE_STATE_TYPE
    {
        USE = 2,
    }

    // Equip class of a shop item.
    public enum ItemPartType
    {
        Item_C = 1,
        Item_J,
        Item_S,
        Item_M,
    }

    public enum ItemSellType
    {
        BuyList = 0,
    }

    // Bounds of mTribeLevelBattleTime while a level battle can be entered.
    public enum LEVEL_COMBAT_TIME
    {
        EXIST = 1,
        TIMEOUT_END = 5,
    }

    // Zone numbers named by their place; the boss rooms are zones 70 to 72.
    public enum MAP_NAME
    {
        BOSSROOM = 70,
        BOSSROOM__72 = 72,
        NOVICE_VALLEY = 79,
    }
}
