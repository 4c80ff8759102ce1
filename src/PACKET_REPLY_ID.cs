/// <summary>
/// Reply ids: the first int of the 8-byte header [int id][int length] of every packet the server
/// sends. Each constant is named after the R_ function that reads the reply; the network object
/// builds its dispatch table from these names. The party and friend ids are the ones their
/// handlers note in comments; the others are numbered in the order of the handlers. The server
/// stand-in compiles this same file.
/// Not public: the server stand-in compiles this same file, and the tests see both assemblies.
/// </summary>
static class PACKET_REPLY_ID
{
    // S02_NETWORK_OBJECT.GuildRequestsAndLoadReplies.cs
    public const int R_CHECK_SOCKET = 1;
    /// <summary>
    /// Awake turns each constant here into a dispatch entry. The value is the key, and the handler
    /// is the instance method with the same name as the constant, made by Delegate.CreateDelegate.
    /// That call throws if no such method exists, so renaming a constant means renaming its R_
    /// method too.
    /// </summary>
    public const int R_PLAYER_NUM_INFO = 2;
    public const int R_LOAD_OK = 3;
    public const int R_CREATE_AVATAR_OK = 4;
    public const int R_DELETE_AVATAR_OK = 5;

    // S02_NETWORK_OBJECT.ZoneObjectReplies.cs
    public const int R_ZONE_1_OK = 6;
    /// <summary>
    /// Update reads the first int of each packet's header and looks it up in that table. For
    /// example, a packet starting with 6 runs R_ZONE_1_OK once the whole packet has been copied to
    /// mRecvBuffer_1 at offset 0.
    /// </summary>
    public const int R_ZONE_2_OK = 7;
    public const int R_INSERT_AVATAR_OBJECT = 8;
    public const int R_INSERT_NPC_OBJECT = 9;
    public const int R_INSERT_MONSTER_OBJECT = 10;
    public const int R_INSERT_ITEM_OBJECT = 11;
    public const int R_DELETE_AVATAR_OBJECT = 12;
    public const int R_DELETE_NPC_OBJECT = 13;
    public const int R_DELETE_MONSTER_OBJECT = 14;
    public const int R_DELETE_ITEM_OBJECT = 15;
    /// <summary>
    /// The name must match the handler's method name exactly, so it cannot be tidied without
    /// renaming that method as well.
    /// </summary>
    public const int R_INVALID_T_G_ACTION_INFO_1 = 16;
    public const int R_G_ACTION_INFO_OK = 17;
    public const int R_OBJECT_INVINCIBILITY_INFO = 18;
    public const int R_OBJECT_LIFE_INFO = 19;

    // S02_NETWORK_OBJECT.CombatAndGrowthReplies.cs
    public const int R_OBJECT_MANA_INFO = 20;
    public const int R_OBJECT_SKILL_BUFF_INFO = 21;
    public const int R_HIT_INFO = 22;
    public const int R_EXPERIENCE_INFO = 23;
    public const int R_OBJECT_PET_EXPERIENCE_INFO = 24;
    public const int R_STAT_POINT = 25;
    public const int R_SKILL_POINT = 26;
    public const int R_OBJECT_LEVEL_INFO = 27;
    public const int R_REVIVE_TIME = 28;
    public const int R_USE_STAT_POINT_OK = 29;
    public const int R_SKILL_INFO = 30;

    // S02_NETWORK_OBJECT.InventoryAndHotkeyReplies.cs
    public const int R_USE_SKILL_POINT_OK = 31;
    public const int R_OBJECT_OUTLAW_INFO = 32;
    public const int R_OUTLAW_STATE_OK = 33;
    public const int R_AUTO_RECOVERY_RATIO_OK = 34;
    public const int R_INVENTORY_INFO = 35;
    public const int R_EQUIP_INFO = 36;
    public const int R_TRADE_INFO = 37;
    public const int R_ITEM_HOTKEY_INFO = 38;
    /// <summary>
    /// Each value is written out, so moving a line between the groups changes nothing on the wire;
    /// only the number and the name matter.
    /// </summary>
    public const int R_USE_ITEM_HOTKEY_OK = 39;
    public const int R_SET_ITEM_HOTKEY_OK = 40;
    public const int R_SKILL_HOTKEY_INFO = 41;
    public const int R_SET_SKILL_HOTKEY_OK = 42;

    // S02_NETWORK_OBJECT.ItemReplies.cs
    public const int R_SET_COMMUNITY_OPTION_INFO_OK = 43;
    public const int R_SET_AUTO_HUNT_INFO_OK = 44;
    public const int R_POTION_STAT_INFO = 45;
    public const int R_USE_INVENTORY_ITEM_OK = 46;
    public const int R_INVENTORY_TO_WORLD_OK = 47;
    public const int R_OBJECT_EQUIP_INFO = 48;
    public const int R_INVENTORY_TO_EQUIP_OK = 49;
    public const int R_EQUIP_TO_INVENTORY_OK = 50;
    public const int R_INVENTORY_TO_TRADE_OK = 51;
    public const int R_TRADE_TO_INVENTORY_OK = 52;
    public const int R_INVENTORY_TO_SHOP_OK = 53;
    public const int R_SHOP_TO_INVENTORY_OK = 54;
    public const int R_SHOP_GOLD_INFO_OK = 55;
    public const int R_SHOP_SILVER_INFO_OK = 56;
    public const int R_RANK_INFO_OK = 57;

    // S02_NETWORK_OBJECT_SCENE_PLAY.cs
    public const int R_ITEM_IMPROVE_OK = 58;
    public const int R_ITEM_LEVEL_UP_OK = 59;
    public const int R_ITEM_MELT_OK = 60;
    public const int R_ITEM_SOCKET_OK = 61;
    /// <summary>
    /// Awake reads every field with (int)GetValue(null), so each public field of this class must be
    /// an int; a field of any other type would make Awake throw at the cast.
    /// </summary>
    public const int R_CHAT_INFO = 62;
    public const int R_QUEST_INFO = 63;
    public const int R_OBJECT_COMMUNITY_INFO = 64;

    // S02_NETWORK_OBJECT.CommunityReply.cs
    public const int R_COMMUNITY_OK = 65;

    // S02_NETWORK_OBJECT.FriendPartyReplies.cs
    public const int R_FRIEND_INFO = 103;
    /// <summary>
    /// The friend ids skip past the guild range and interleave with it: 106 and 108 belong to guild
    /// war replies, and 107 to the gather time reply.
    /// </summary>
    public const int R_LOGIN_INFO = 104;
    public const int R_LOGOUT_INFO = 105;
    public const int R_GATHER_TIME_INFO = 107;
    public const int R_OBJECT_PARTY_INFO = 136;
    public const int R_PARTY_MEMBER_INFO = 137;
    public const int R_PARTY_CREATE_OK = 138;
    public const int R_PARTY_OPTION_OK = 140;
    public const int R_PARTY_GATHER_OK = 147;
    /// <summary>
    /// The party ids need not be in numeric order (139 follows 147), because the table is keyed by
    /// value, not by position.
    /// </summary>
    public const int R_PARTY_SEARCH_OK = 139;
    public const int R_PARTY_ENTER_OK = 142;
    /// <summary>
    /// Values must stay distinct. The table is filled through the indexer, so a repeated value
    /// would keep only the handler of whichever field is read later, and the other reply would
    /// reach the wrong method. A packet whose id matches no constant, such as 141, is consumed by
    /// Update and dropped without any handler running.
    /// </summary>
    public const int R_PARTY_INSERT_OK = 145;

    // S02_NETWORK_OBJECT.PartyMarketReplies.cs
    public const int R_PARTY_MEMBER_OK = 66;
    public const int R_PARTY_LEAVE_OK = 67;
    public const int R_PARTY_BANISH_OK = 68;
    public const int R_PARTY_SUMMON_OK = 69;
    public const int R_PARTY_SUMMON_ASK = 70;
    public const int R_PEACE_CHANNEL_TIME = 71;
    public const int R_OBJECT_USE_TELEPORT = 72;
    public const int R_MARKET_REGISTER_OK = 73;
    public const int R_MARKET_SEARCH_START = 74;
    public const int R_MARKET_SEARCH_ITEM = 75;
    public const int R_MARKET_SEARCH_END = 76;
    public const int R_MARKET_BUY_OK = 77;
    public const int R_MARKET_COLLECT_OK = 78;

    // S02_NETWORK_OBJECT.WorldInfoReply.cs
    public const int R_WORLD_INFO = 79;

    // S02_NETWORK_OBJECT.CombatCallbacksAndGoldReply.cs
    public const int R_BUY_GOLD_MONEY_OK = 80;

    // S02_NETWORK_OBJECT.NewsReply.cs
    public const int R_NEWS_INFO = 81;

    // S02_NETWORK_OBJECT.CashMailAuctionReplies.cs
    public const int R_BUY_CASH_ITEM_INFO = 82;
    public const int R_COUPON_OK = 83;
    public const int R_GET_MAILBOX_INFO_OK = 84;
    public const int R_MAILBOX_TO_INVENTORY_OK = 85;
    public const int R_PREMIUM_DUNGEON_TIME = 86;
    public const int R_AUCTION_OK = 87;
    public const int R_ALL_INVENTORY_INFO = 88;
    public const int R_CONTRIBUTION_INFO = 89;
    public const int R_DAY_GOLD_OK = 90;
    /// <summary>
    /// The guild flag state ends its block at 91, and the guild replies then run on from 92 without
    /// a gap up to 102.
    /// </summary>
    public const int R_OBJECT_GUILD_FLAG_STATE = 91;

    // S02_NETWORK_OBJECT.GuildInfoReplies.cs
    public const int R_OBJECT_GUILD_INFO = 92;
    public const int R_GUILD_CREATE_OK = 93;
    public const int R_GUILD_SEARCH_OK = 94;
    public const int R_GUILD_PERMIT_OK = 95;
    public const int R_GUILD_PERMIT_CANCEL_OK = 96;
    public const int R_GUILD_PERMIT_ANSWER_OK = 97;

    // S02_NETWORK_OBJECT.InstanceAndGuildReplies.cs
    public const int R_GUILD_LEAVE_OK = 98;
    public const int R_GUILD_BANISH_OK = 99;
    public const int R_GUILD_EXPAND_OK = 100;
    public const int R_GUILD_MEMBER_OK = 101;
    public const int R_GUILD_MEMBER_INFO = 102;
    public const int R_GUILD_WAR_ASK_OK = 106;
    public const int R_GUILD_WAR_CANCEL_OK = 108;
    public const int R_GUILD_WAR_ANSWER_OK = 109;
    public const int R_GUILD_WAR_YIELD_OK = 110;
    public const int R_GUILD_SAFE_MONEY_OK = 111;
    public const int R_GUILD_NOTICE_OK = 112;
    public const int R_GUILD_MEMBER_ROLE_OK = 113;
    public const int R_GUILD_MEMBER_POWER_OK = 114;
    public const int R_GUILD_MEMBER_CALLNAME_OK = 115;
    public const int R_GUILD_DELEGATION_OK = 116;
    public const int R_GUILD_ALLIANCE_ASK_OK = 117;
    public const int R_GUILD_ALLIANCE_CANCEL_OK = 118;
    public const int R_GUILD_ALLIANCE_ANSWER_OK = 119;
    public const int R_GUILD_ALLIANCE_BREAK_OK = 120;
    /// <summary>
    /// The guild info ids 121 to 126 follow straight on from 120; this range ends at 126, and the
    /// next ids used are the party ids from 136.
    /// </summary>
    public const int R_GUILD_SCORE_INFO = 121;
    public const int R_GUILD_MEMBER_LEVEL_INFO = 122;
    public const int R_GUILD_MEMBER_LOGIN_TIME_INFO = 123;
    public const int R_GUILD_WAR_POINT_INFO = 124;
    public const int R_GUILD_MONEY_SAFE_INFO = 125;
    public const int R_GUILD_NOTICE_INFO = 126;
}
