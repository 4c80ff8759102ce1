// Broadcast ids of BroadCastMessenger. A message is a plain int; one message may stand under several
// names (each caller keeps its own name), and two different messages never share an int.
// Names used as `(int)X.Y` are enums; names passed straight as the int id are classes of const int.
//
// Pairings (value: sender file:line -> listener file:line)
//     4  InGameManager.cs:1679/2459/4459, S02_NETWORK_OBJECT.CombatAndGrowthReplies.cs:854 -> MESSAGE_TYPE.CHANGE_AUTOMOD UIAutoCombat.cs:26
//     8  UtilitySetting.E_MESSENGER.MSG_UIMESSAGE_INVEN_SELECTITEM UIInvenItem.cs:255 -> 8 UIStatMinimum.cs:118
//     9  UIEquipmentInfo_new.cs:664 -> BroadCastEventListenerID.SHOW_ACTIVATE_CHARACTER_ITEM UIEquiment_new.cs:453
//    10  UIEquipmentInfo_new.cs:628 -> BroadCastEventListenerID.ENHANCE_SCREEN_SET UIEquiment_new.cs:454
//    11  UIEquipmentInfo_new.cs:633 -> BroadCastEventListenerID.UP_DOWN_SCREEN_SET UIEquiment_new.cs:455
//    16  UIEquipmentInfo_new.cs:639 -> BroadCastEventListenerID.MELT_SCREEN_SET UIEquiment_new.cs:456
//    12  UISkillItem_New.cs:76 -> eMessengerBroadCastList.setSkillInfo UISkill.cs:32
//    13  UISkillItem_New.cs:108 -> eMessengerBroadCastList.registrationCurrSkill UISkill.cs:31
//    19  S02_NETWORK_OBJECT.CombatAndGrowthReplies.cs:752 -> eMessengerBroadCastList.setSkillPointLabelInSkillModule UISkill.cs:34
//    18  UIChar_Upward.cs:408, BroadCastEvent.EnchanceCloseButton_IngameChar UIChar_Enhance.cs:493,
//        BROADCAST_EVENT.BROADCAST_EVENT_CHANGE_SUBINVEN_TO_INVEN UIChar_Melt.cs:252 (sub screen closed)
//        -> BroadCastEventListenerID.INVEN_SLOT_INFO_REFRESH UIEquiment_new.cs:457
//    20  UIInven_EffectEnhance.cs:277 (shared result popup closed) -> BroadCastEvent.EnchanceResult_Close_Btn
//        UIChar_Enhance.cs:504, BROADCAST_MESSAGE.BM_ENHANCE_RESET UIChar_Upward.cs:419,
//        BROADCAST_EVENT.BROADCAST_EVENT_CLOSE_MELT_RESULT UIChar_Melt.cs:264
//    22  S02_NETWORK_OBJECT.ItemReplies.cs:220 -> BroadCastEventListenerID.TCP_INVENTORY_USE_ITEM UIEquiment_new.cs:458,
//        MESSAGE.MESSAGE_INVEN_USE_ITEM_RESULT UIEquipmentInfo_new.cs:703, BroadCastEventType.SET_USE_ITEM_OK UIEventPage.cs:55
//    23  UIPopupQuit.cs:22/29 -> Broadcast.UICONTROLLER_CLOSE_QUITPOPUP UIController.cs:60
//    27  S02_NETWORK_OBJECT.ItemReplies.cs:729 -> BroadcastEvent.INVENTORY_TO_TRADE UITradeInfo.cs:27
//    31  S02_NETWORK_OBJECT.PartyMarketReplies.cs:171/181/273/309/345, S02_NETWORK_OBJECT.SocialAndMarketRequests.cs:911/1049/1105 -> BroadCastEvent.Market_Input UIMarketPage.cs:46
//    32  BroadCastEvent.S_UI_MARKET_REFRESH UIMarketRegistItemList.cs:65/96, UIMarketRegistTab.cs:64 -> 32 UIMarketInven.cs:21
//   120  UIShopItem.cs:230 -> eBroadMsg.ON_CLICK_SHOP_ITEM UIShop_Event.cs:23, UIShop_Gold.cs:44
//  2002  S02_NETWORK_OBJECT.WorldInfoReply.cs:169 -> BroadcastMessageType.COMMUNITY_SERVER_DRAGON_COMBAT_REMAIN_TIME UICombat.cs:61
//  2003  S02_NETWORK_OBJECT.WorldInfoReply.cs:189 -> BroadcastMessageType.COMMUNITY_SERIVER_DRAGONCOMBAT_OCCUPATION_START UICombat.cs:63
//  2004  S02_NETWORK_OBJECT.WorldInfoReply.cs:209 -> BroadcastMessageType.COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_REMAIN_TIME UICombat.cs:65
//  2005  S02_NETWORK_OBJECT.WorldInfoReply.cs:199 -> BroadcastMessageType.COMMUNITY_SERIVER_WAR_DRAGONCOMBAT_OCCUPATION_FAIL UICombat.cs:64
//  2006  S02_NETWORK_OBJECT.WorldInfoReply.cs:216 -> BroadcastMessageType.COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_SUCCESS UICombat.cs:67
//  2007  S02_NETWORK_OBJECT.WorldInfoReply.cs:179 -> BroadcastMessageType.COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_FAIL_N_GAMEOVAER UICombat.cs:68
//  9002  S02_NETWORK_OBJECT.WorldInfoReply.cs:106 -> BroadcastMessageType.COMMUNITY_SERVER_LEVEL_COMBAT_REMAIN_TIME UICombat.cs:57
//  9003  S02_NETWORK_OBJECT.WorldInfoReply.cs:121 -> BroadcastMessageType.COMMUNITY_SERVER_LEVEL_COMBAT_REFRESH_SCORE UICombat.cs:58
//  9004  S02_NETWORK_OBJECT.WorldInfoReply.cs:136 -> BroadcastMessageType.COMMUNITY_SERVER_LEVEL_COMBAT_END UICombat.cs:59
//  2100  S02_NETWORK_OBJECT.ItemReplies.cs:1004 -> BroadCastType.UI_SHOP_SILVER_INFO UIShop.cs:62
//  2101  S02_NETWORK_OBJECT.ItemReplies.cs:967 -> BroadCastType.SHOP_GOLD_INFO UIShop.cs:65
//  2102  S02_NETWORK_OBJECT.CashMailAuctionReplies.cs:37 -> eTransMessage.PKT_NOTIFY_PAYMENT_SUCCESS UIShop_Gold.cs:47
//  2103  S02_NETWORK_OBJECT.ItemReplies.cs:930 -> 2103 UIShopSilverBuyPopup.cs:33, eTransMessage.PKT_MILEAGE_SHOP_RES UIShop_Event.cs:24,
//        ServerMsg.SC_GUILD_BUYITEM UIGuildShopTab.cs:29 (second value: the shop slot, the item bought)
//  2106  S02_NETWORK_OBJECT.CombatCallbacksAndGoldReply.cs:120 -> eTransMessage.PKT_NOTIFY_GOLD_BUY_SUCCESS UIShop_Gold.cs:46
//  2600  S02_NETWORK_OBJECT.CashMailAuctionReplies.cs:112 -> EBroardMessageType.eUpdateUIRemainTimeTooltip UIToolTip.cs:27
//  3000  S02_NETWORK_OBJECT.WorldInfoReply.cs:295, InGameManager.cs:1753 -> eMessengerType.ServerStartRaidEnter DungeonObjectManager.cs:30
//  3003  S02_NETWORK_OBJECT.WorldInfoReply.cs:380 -> eMessengerType.ServerEndRaidEnter DungeonObjectManager.cs:31
//  3001  S02_NETWORK_OBJECT.WorldInfoReply.cs:434 -> Network.Messages.S_MESSAGE.SM_SERVER_ETCPACKET_USER_CASTLE_STANDBY RaidObjectManager.cs:13
//  7000  S02_NETWORK_OBJECT.PartyMarketReplies.cs:272 -> BroadCastEvent.S_MARKET_SEARCH_RESULT UIMarketRegistItemList.cs:32
//        (and Define.MESSEGE_MARKET_SEAERCH_ITEM UIMarketItemList.cs:53, written with Define)
//  7003  S02_NETWORK_OBJECT.PartyMarketReplies.cs:331 -> BroadCastEvent.S_MARKET_COLLECT_COMPLETE UIMarketRegistItemList.cs:33
//  7004  S02_NETWORK_OBJECT.PartyMarketReplies.cs:169 -> BroadCastEvent.S_MARKET_REGIST_COMPLETE UIMarketRegistTab.cs:40
//  7005  S02_NETWORK_OBJECT.PartyMarketReplies.cs:335 -> BroadCastEvent.S_MARKET_COLLECT_FAIL UIMarketRegistItemList.cs:34
//  8000  S02_NETWORK_OBJECT.GuildInfoReplies.cs:512 -> E_Guild.Server_GuildSearch UIGuildJoin.cs:33, MESSAGE_TYPE.GS2C_R_GUILDSEARCH_SUCCESS
//        UIGuildWarTab.cs:44, eMessengerCode.Partner_100_Server_R_Search_Success UIGuildSubDeclare.cs:41,
//        UIGuildSubWarState.cs:18, ServerMsg.SC_GUILD_SHOP_REFRESH UIGuildShopTab.cs:31
//  8001  S02_NETWORK_OBJECT.GuildInfoReplies.cs:133 -> 8001 UIRank_New.cs:49, E_Guild.Server_GuildSearchInfo UIGuildJoin.cs:34,
//        ServerMsg.SC_GUILD_SEARCH_INFO UIGuildShopTab.cs:30, MESSAGE_TYPE.GS2C_R_GUILD_SEARCH UIGuildWarTab.cs:40,
//        eMessengerCode.Trade_140_Server_R_GUILD_SEARCH_INFO UIGuildSubWarState.cs:19
//  8002  S02_NETWORK_OBJECT.GuildInfoReplies.cs:485 -> BroadCastEventType.GUILD_REQUEST_MEMBER UIGuild_New.cs:19
//  8003  S02_NETWORK_OBJECT.GuildInfoReplies.cs:532 -> 8003 UIRank_Guild.cs:23, E_Guild.Sever_JoinPermit UIGuildJoin.cs:35
//  8004  S02_NETWORK_OBJECT.GuildInfoReplies.cs:553 -> 8004 UIRank_Guild.cs:24, E_Guild.Sever_JoinPermitCancel UIGuildJoin.cs:36
//  8005  S02_NETWORK_OBJECT.GuildInfoReplies.cs:575, UIGuildPermitPlayerItem.cs:67/86 -> eMESSAGE.REFRESH_USER_GUILDPERMITCHECK UIGuildPermitPopup.cs:14
//  8006  EBroadCastMessageType.BM_GUILD_MEMBER_INFO S02_NETWORK_OBJECT.InstanceAndGuildReplies.cs:184 -> 8006 UIGuildMemberScrollview.cs:34
//  8009  S02_NETWORK_OBJECT.GuildInfoReplies.cs:407 -> BroadCastEventType.GUILD_EXPEL_FROM_GUILD UIGuild_New.cs:20
//  8012  S02_NETWORK_OBJECT.GuildInfoReplies.cs:429/437, eMESSAGE.REFRESH_USERINFO_GUILD_RP UIGuildPermitPopup.cs:45 -> E_Guild.PermitList_New UIGuildInfoTab.cs:45
//  8013  S02_NETWORK_OBJECT.GuildInfoReplies.cs:460 -> E_Guild.ActivateUI_Nice UIGuildInfoTab.cs:53, ServerMsg.SC_GUILD_SHOP_UPDATE UIGuildShopTab.cs:27
//  8021  S02_NETWORK_OBJECT.CashMailAuctionReplies.cs:218 -> E_Guild.ServerContributionSuccess UIGuildInfoTab.cs:50
// 10001  EBroadCastMessageType.BM_BLOCK_GUIINPUT_CONTROL S02_NETWORK_OBJECT.InstanceAndGuildReplies.cs:54/78, E_Point.UnLockPoint UIGuildInfoTab.cs:127/130,
//        UIGuildJoin.cs:94/104/181/238, eMESSAGE.SET_LOADINGBAR_STATE UIGuildMemberItem.cs:91/96, UIGuildSearchItem.cs:159,
//        eMessengerCode.ShortLoadingBar_Show UIGuildSubDeclare.cs:79/153/179, UIGuildSubWarState.cs:41/45/61/66/69
//        -> BroadCastEventType.GUILD_TOUCH_BLOCK UIGuild_New.cs:18
// 10002  BM.PARTY_MEMBER_INFO S02_NETWORK_OBJECT.FriendPartyReplies.cs:880 -> MESSAGE_TYPE.DEF_MESSAGE_PARTYMEMBER_INFO UIMap.cs:19
// 10003  BroadCastStates.BroadCastStatesItemImproveAnswer S02_NETWORK_OBJECT_SCENE_PLAY.cs:88 -> BroadCastEvent.EnchanceResult_Sucess_Fail UIChar_Enhance.cs:503
// 10004  BroadCastStates.BroadCastStatesLevelUpAnswer S02_NETWORK_OBJECT_SCENE_PLAY.cs:132 -> BROADCAST_MESSAGE.BM_ENHANCE_RESULT UIChar_Upward.cs:418
// 10005  BroadCastStates.BroadCastStatesCrystalRecriveAnswer S02_NETWORK_OBJECT_SCENE_PLAY.cs:163 -> BROADCAST_EVENT.BROADCAST_EVENT_MELT_RESULT UIChar_Melt.cs:263
// 10006  BroadCastMessageType.AutoHotKeyUpdate S02_NETWORK_OBJECT.InventoryAndHotkeyReplies.cs:371 -> BroadMsg.UI_SECONDARYWEAPON_CHANGE_END UIInGameUseItem.cs:167
// 10007  BroadCastMessageType.HotKeyUpdate S02_NETWORK_OBJECT.InventoryAndHotkeyReplies.cs:372/378 -> BroadMsg.UI_POTION_ITEM_CHANGE UIIngamePotionOption.cs:36
// 10008  BroadCastMessageType.UseHotKey S02_NETWORK_OBJECT.InventoryAndHotkeyReplies.cs:766 -> GlobalEnumList.E_GlobalMessageType.E_CoolTimePotionIngame UIItemHotBtn.cs:41
// 10009  BroadCastMessageType.CompleteSetHotKey S02_NETWORK_OBJECT.InventoryAndHotkeyReplies.cs:799 -> BroadMsg.UI_HOTKEY_CHANGE UIIngamePotionOption.cs:35
// 10010  BroadCastMessageType.SkillPanelOpen S02_NETWORK_OBJECT.InventoryAndHotkeyReplies.cs:853 -> eMessengerBroadCastList.refreshSkillInfoList UISkill.cs:30
// 10011  BroadCastType.UI_SKILL_INFO_VIEW_RESET UIQuickSlotManager.cs:85 -> eMessengerBroadCastList.setClickLotCloseInSkillModule UISkill.cs:33
// 10012  BroadcastEventType.CLOSE_AUCTION_ITMES S02_NETWORK_OBJECT.WorldInfoReply.cs:652 -> eBROAD_CAST_MESSAGE.Raid_Auction_End UI_Popup_Raid_Auction.cs:72
// 10013  E_MessageIndex.LIST_PAGE_UPDATE_NEW_CUSTUM_ITEM S02_NETWORK_OBJECT.NewsReply.cs:872 -> eBROAD_CAST_MESSAGE.Raid_Start_ReceiveItem UI_Popup_Raid_Auction.cs:63
// 10014  E_MessageIndex.DIRECTION_ITEM_END S02_NETWORK_OBJECT.NewsReply.cs:877 -> eBROAD_CAST_MESSAGE.Raid_Start_ReceiveItem_End UI_Popup_Raid_Auction.cs:64
// 10015  E_MessageIndex.LIST_PAGE_NEW_CUSTUM_ITEM S02_NETWORK_OBJECT.NewsReply.cs:930 -> eBROAD_CAST_MESSAGE.Raid_Auction_Start UI_Popup_Raid_Auction.cs:66
// 10016  E_MessageIndex.LIST_PAGE_UPGRADE_ITEM_COSTUM_FAIL S02_NETWORK_OBJECT.NewsReply.cs:1187 -> eBROAD_CAST_MESSAGE.Raid_Auction_Timer UI_Popup_Raid_Auction.cs:67
// 10017  E_MessageIndex.LIST_PAGE_UPGRADE_ITEM_COSTUM S02_NETWORK_OBJECT.NewsReply.cs:1080 -> eBROAD_CAST_MESSAGE.Raid_Auction_BidSuccess UI_Popup_Raid_Auction.cs:68
// 10018  E_MessageIndex.LIST_PAGE_UPGRADE_ITEM_COSTUM_START S02_NETWORK_OBJECT.NewsReply.cs:1135 -> eBROAD_CAST_MESSAGE.Raid_Auction_Restart UI_Popup_Raid_Auction.cs:69
// 10019  E_MessageIndex.LIST_PAGE_FAIL_CUSTUM_ITEM S02_NETWORK_OBJECT.NewsReply.cs:980 -> eBROAD_CAST_MESSAGE.Raid_Auction_Cancel UI_Popup_Raid_Auction.cs:70
// 10020  E_MessageIndex.LIST_PAGE_CUSTUM_RANDOM_INSERT S02_NETWORK_OBJECT.NewsReply.cs:1030 -> eBROAD_CAST_MESSAGE.Raid_Auction_Success UI_Popup_Raid_Auction.cs:71
//        (10015..10020: the news codes of these branches carry the raid auction; the item-insert codes carry the
//        item's outcome, the upgrade codes the bidding)
// 10021  E_MessageIndex.PRIVATE_CHAT_BROAD_CAST_MSG S02_NETWORK_OBJECT.NewsReply.cs:534 -> BROADCAST_CMD.SERVER_USER_KICK UIInGameChat.cs:32
// 10022  e_BroadCastCommand.UI_INGAME_CHAT_CHANGE UIChat.cs:104..172 -> BROADCAST_CMD.CLICK_CHAT_TAP UIInGameChat.cs:30
// 10023  e_BroadCastCommand.UI_INGAME_WISHPER_CHAT UIChat.cs:228 -> BROADCAST_CMD.RECEIEVE_CHAT UIInGameChat.cs:31
// 10024  eBROAD_CAST_MESSAGE.Raid_Start_ChatForm UI_Popup_Raid_Auction.cs:448 -> BROADCAST_CMD.CLICK_INGAME_DETAIL_CHATUI UIInGameChat.cs:33
// 10025  EBroadCastMessageType.BM_GUILD_BANISH_SUCCESS S02_NETWORK_OBJECT.InstanceAndGuildReplies.cs:74 -> ServerMsg.GUILD_EXPEL UIGuildMemberTab.cs:13
// 10026  EBroadCastMessageType.BM_GUILD_EXPAND_RESULT S02_NETWORK_OBJECT.InstanceAndGuildReplies.cs:97 -> E_Guild.Sever_Extend UIGuildInfoTab.cs:46
// 10027  EBroadCastMessageType.BM_GUILD_SCORE_INFO S02_NETWORK_OBJECT.InstanceAndGuildReplies.cs:420 -> E_Guild.Sever_Score UIGuildInfoTab.cs:47
// 10028  EBroadCastMessageType.BM_GUILD_CHANGE_NOTICE S02_NETWORK_OBJECT.InstanceAndGuildReplies.cs:554 -> E_Guild.Server_NoticeInfo UIGuildInfoTab.cs:48
// 10029  EBroadCastMessageType.BM_GUILD_INFO S02_NETWORK_OBJECT.InstanceAndGuildReplies.cs:537 -> E_Guild.ActivateUI UIGuildInfoTab.cs:51
// 10030  EBroadCastMessageType.BM_GUILD_WAR_POINT_INFO S02_NETWORK_OBJECT.InstanceAndGuildReplies.cs:503 -> eMessengerCode.Partner_100_Server_R_ChangeWarPoint UIGuildSubWarState.cs:20
// 10031  EVENT_TYPE.CREATE_SELECT_ICON UIGuildCreateIconScrollView.cs:75 -> BroadCastEventType.GUILD_CLICK_GUILDICON UIGuildCreate.cs:30
// 10038  UtilitySetting.E_MESSENGER.MSG_UIMESSAGE_INVEN_SELECTITEM_FOR_LOCK UIInvenItem.cs:198 (market inventory rows are type 10,
//        UIMarketInvenScrollview.cs:257) -> BroadCastEvent.S_MARKET_OPENPOPUP_REGIST UIMarketRegistTab.cs:39
// 10032..10037  same name on both sides: GlobalEnumList.EventType.E_ATTENDANCE_TAB_SELECT, Broadcast.UICONTROLLER_CHANGE_STAT_NOTI,
//        BroadCastEventType.GACHA_OPENED_ITEM, eBROAD_CAST_MESSAGE.Raid_Start_ItemInfo, eINTERFACE.BUY_GUILDSHOPITEM,
//        eMessengerCode.UI_038_SetActiveOtherGuild
//  2201  S02_NETWORK_OBJECT.InventoryAndHotkeyReplies.cs:394 (R_INVENTORY_INFO position 51, an item out of a box or an event reward)
//        -> BroadCastEventType.GET_GACHA_ITEM_INFO UIEventPage.cs:50, 2201 UICharacterPanel.cs:248
// 10116..10118  S02_NETWORK_OBJECT.InstanceAndGuildReplies.cs R_GUILD_WAR_ASK_OK, R_GUILD_WAR_YIELD_OK, R_GUILD_WAR_ANSWER_OK on success
//        -> MESSAGE_TYPE.GS2C_R_DECLARE_SUCCESS, GS2C_R_SURRENDER, GS2C_R_WAR_ACCEPT UIGuildWarTab.cs:41..43
//    70  MESSAGE.MESSAGE_CHARACTER_CHANGE_TRAITS UIEquipmentInfo_new.cs:789 (a sect change item, made from ten items: its
//        recipe), 70 UIEquipmentInfo_new.cs:798 -> 70 UICharacterPanel.cs:249 (CreateUIRecipe, the recipe window)
// 10107  S02_NETWORK_OBJECT.ItemReplies.cs:221 (R_USE_INVENTORY_ITEM_OK: made or failed, and the slot) -> BroadCastType.RECIPE_USE_RESULT UIRecipe.cs:59
// 10101..10122  (but 10107, 10116..10118, and 10114 now 70) no partner in the code: each has its own value.
//  7000 and 10123 are the values for Define.MESSEGE_MARKET_SEAERCH_ITEM (UIMarketItemList.cs:53, heard on R_MARKET_SEARCH_END)
//        and Define.MESSEGE_MARKETITEM_INFO_VIEW (UIMarketItem.cs:137, no listener); Define itself is written with its other members.

public enum BM
{
    PARTY_MEMBER_INFO = 10002,
}

public enum BROADCAST_CMD
{
    CLICK_CHAT_TAP = 10022,
    RECEIEVE_CHAT = 10023,
    SERVER_USER_KICK = 10021,
    CLICK_INGAME_DETAIL_CHATUI = 10024,
}

public static class BROADCAST_EVENT
{
    public const int BROADCAST_EVENT_CHANGE_SUBINVEN_TO_INVEN = 18;
    public const int BROADCAST_EVENT_CLOSE_MELT_RESULT = 20;
    public const int BROADCAST_EVENT_MELT_RESULT = 10005;
}

public enum BROADCAST_MESSAGE
{
    BM_ENHANCE_RESET = 20,
    BM_ENHANCE_RESULT = 10004,
}

public static class BroadCastEvent
{
    public const int EnchanceCloseButton_IngameChar = 18;
    public const int EnchanceResult_Close_Btn = 20;
    public const int Market_Input = 31;
    public const int S_UI_MARKET_REFRESH = 32;
    public const int S_MARKET_SEARCH_RESULT = 7000;
    public const int S_MARKET_COLLECT_COMPLETE = 7003;
    public const int S_MARKET_REGIST_COMPLETE = 7004;
    public const int S_MARKET_COLLECT_FAIL = 7005;
    public const int EnchanceResult_Sucess_Fail = 10003;
    public const int S_MARKET_OPENPOPUP_REGIST = 10038;
    public const int TOWN_IN_OUT = 10101;
    public const int PLAY_IN_OUT = 10102;
    public const int CHARACTER_RESTRUCT_APPLY = 10103;
    public const int RESET_USER_INTERFACE = 10104;
    public const int CHARACTER_OUTLAW_APPLY = 10105;
}

public static class BroadCastEventListenerID
{
    public const int SHOW_ACTIVATE_CHARACTER_ITEM = 9;
    public const int ENHANCE_SCREEN_SET = 10;
    public const int UP_DOWN_SCREEN_SET = 11;
    public const int MELT_SCREEN_SET = 16;
    public const int INVEN_SLOT_INFO_REFRESH = 18;
    public const int TCP_INVENTORY_USE_ITEM = 22;
}

public static class BroadCastEventType
{
    public const int SET_USE_ITEM_OK = 22;
    public const int GET_GACHA_ITEM_INFO = 2201;
    public const int GUILD_REQUEST_MEMBER = 8002;
    public const int GUILD_EXPEL_FROM_GUILD = 8009;
    public const int GUILD_TOUCH_BLOCK = 10001;
    public const int GUILD_CLICK_GUILDICON = 10031;
    public const int GACHA_OPENED_ITEM = 10034;
}

public enum BroadCastMessageType
{
    AutoHotKeyUpdate = 10006,
    HotKeyUpdate = 10007,
    UseHotKey = 10008,
    CompleteSetHotKey = 10009,
    SkillPanelOpen = 10010,
    GMCommand_RecallEquip = 10109,
}

public enum BroadCastStates
{
    BroadCastStatesItemImproveAnswer = 10003,
    BroadCastStatesLevelUpAnswer = 10004,
    BroadCastStatesCrystalRecriveAnswer = 10005,
}

public static class BroadCastType
{
    public const int UI_SHOP_SILVER_INFO = 2100;
    public const int SHOP_GOLD_INFO = 2101;
    public const int UI_SKILL_INFO_VIEW_RESET = 10011;
    public const int RECIPE_USE_RESULT = 10107;
}

public static class BroadMsg
{
    public const int UI_SECONDARYWEAPON_CHANGE_END = 10006;
    public const int UI_POTION_ITEM_CHANGE = 10007;
    public const int UI_HOTKEY_CHANGE = 10009;
}

public static class Broadcast
{
    public const int UICONTROLLER_CLOSE_QUITPOPUP = 23;
    public const int UICONTROLLER_CHANGE_STAT_NOTI = 10033;
    public const int SKIP_UI_CLOSE_ALL = 10108;
}

public static class BroadcastEvent
{
    public const int INVENTORY_TO_TRADE = 27;
}

public static class BroadcastEventType
{
    public const int CLOSE_AUCTION_ITMES = 10012;
}

public static class BroadcastMessageType
{
    public const int COMMUNITY_SERVER_DRAGON_COMBAT_REMAIN_TIME = 2002;
    public const int COMMUNITY_SERIVER_DRAGONCOMBAT_OCCUPATION_START = 2003;
    public const int COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_REMAIN_TIME = 2004;
    public const int COMMUNITY_SERIVER_WAR_DRAGONCOMBAT_OCCUPATION_FAIL = 2005;
    public const int COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_SUCCESS = 2006;
    public const int COMMUNITY_SERVER_WAR_DRAGONCOMBAT_OCCUPATION_FAIL_N_GAMEOVAER = 2007;
    public const int COMMUNITY_SERVER_LEVEL_COMBAT_REMAIN_TIME = 9002;
    public const int COMMUNITY_SERVER_LEVEL_COMBAT_REFRESH_SCORE = 9003;
    public const int COMMUNITY_SERVER_LEVEL_COMBAT_END = 9004;
}

public enum EBroadCastMessageType
{
    BM_GUILD_MEMBER_INFO = 8006,
    BM_BLOCK_GUIINPUT_CONTROL = 10001,
    BM_GUILD_BANISH_SUCCESS = 10025,
    BM_GUILD_EXPAND_RESULT = 10026,
    BM_GUILD_SCORE_INFO = 10027,
    BM_GUILD_CHANGE_NOTICE = 10028,
    BM_GUILD_INFO = 10029,
    BM_GUILD_WAR_POINT_INFO = 10030,
    BM_GUILD_LEAVE_SYSTEM_MESSAGE = 10110,
    BM_GUILD_SAFE_MONEY_OK = 10111,
}

public static class EBroardMessageType
{
    public const int eUpdateUIRemainTimeTooltip = 2600;
}

public static class EVENT_TYPE
{
    public const int CREATE_SELECT_ICON = 10031;
}

public enum E_Guild
{
    Server_GuildSearch = 8000,
    Server_GuildSearchInfo = 8001,
    Sever_JoinPermit = 8003,
    Sever_JoinPermitCancel = 8004,
    PermitList_New = 8012,
    ActivateUI_Nice = 8013,
    ServerContributionSuccess = 8021,
    Sever_Extend = 10026,
    Sever_Score = 10027,
    Server_NoticeInfo = 10028,
    ActivateUI = 10029,
    Server_GuildShopExtend = 10112,
}

public enum E_MessageIndex
{
    LIST_PAGE_UPDATE_NEW_CUSTUM_ITEM = 10013,
    DIRECTION_ITEM_END = 10014,
    LIST_PAGE_NEW_CUSTUM_ITEM = 10015,
    LIST_PAGE_UPGRADE_ITEM_COSTUM_FAIL = 10016,
    LIST_PAGE_UPGRADE_ITEM_COSTUM = 10017,
    LIST_PAGE_UPGRADE_ITEM_COSTUM_START = 10018,
    LIST_PAGE_FAIL_CUSTUM_ITEM = 10019,
    LIST_PAGE_CUSTUM_RANDOM_INSERT = 10020,
    PRIVATE_CHAT_BROAD_CAST_MSG = 10021,
}

public enum E_Point
{
    UnLockPoint = 10001,
}

public enum MESSAGE
{
    MESSAGE_INVEN_USE_ITEM_RESULT = 22,
    MESSAGE_CHARACTER_CHANGE_TRAITS = 70,
}

public static class MESSAGE_TYPE
{
    public const int CHANGE_AUTOMOD = 4;
    public const int GS2C_R_GUILDSEARCH_SUCCESS = 8000;
    public const int GS2C_R_GUILD_SEARCH = 8001;
    public const int DEF_MESSAGE_PARTYMEMBER_INFO = 10002;
    public const int GAMESLOT_SLIDER_TOGGLES = 10115;
    public const int GS2C_R_DECLARE_SUCCESS = 10116;
    public const int GS2C_R_SURRENDER = 10117;
    public const int GS2C_R_WAR_ACCEPT = 10118;
}

public enum ServerMsg
{
    SC_GUILD_BUYITEM = 2103,
    SC_GUILD_SHOP_REFRESH = 8000,
    SC_GUILD_SEARCH_INFO = 8001,
    SC_GUILD_SHOP_UPDATE = 8013,
    GUILD_EXPEL = 10025,
}

public enum eBROAD_CAST_MESSAGE
{
    Raid_Auction_End = 10012,
    Raid_Start_ReceiveItem = 10013,
    Raid_Start_ReceiveItem_End = 10014,
    Raid_Auction_Start = 10015,
    Raid_Auction_Timer = 10016,
    Raid_Auction_BidSuccess = 10017,
    Raid_Auction_Restart = 10018,
    Raid_Auction_Cancel = 10019,
    Raid_Auction_Success = 10020,
    Raid_Start_ChatForm = 10024,
    Raid_Start_ItemInfo = 10035,
}

public enum eBroadMsg
{
    ON_CLICK_SHOP_ITEM = 120,
}

public enum eINTERFACE
{
    BUY_GUILDSHOPITEM = 10036,
}

public enum eMESSAGE
{
    REFRESH_USER_GUILDPERMITCHECK = 8005,
    REFRESH_USERINFO_GUILD_RP = 8012,
    SET_LOADINGBAR_STATE = 10001,
}

public enum eMessengerBroadCastList
{
    setSkillInfo = 12,
    registrationCurrSkill = 13,
    setSkillPointLabelInSkillModule = 19,
    refreshSkillInfoList = 10010,
    setClickLotCloseInSkillModule = 10011,
}

public enum eMessengerCode
{
    Partner_100_Server_R_Search_Success = 8000,
    Trade_140_Server_R_GUILD_SEARCH_INFO = 8001,
    ShortLoadingBar_Show = 10001,
    Partner_100_Server_R_ChangeWarPoint = 10030,
    UI_038_SetActiveOtherGuild = 10037,
}

public static class eMessengerType
{
    public const int ServerStartRaidEnter = 3000;
    public const int ServerEndRaidEnter = 3003;
}

public enum eTransMessage
{
    PKT_NOTIFY_PAYMENT_SUCCESS = 2102,
    PKT_MILEAGE_SHOP_RES = 2103,
    PKT_NOTIFY_GOLD_BUY_SUCCESS = 2106,
}

public static class e_BroadCastCommand
{
    public const int UI_INGAME_CHAT_CHANGE = 10022;
    public const int UI_INGAME_WISHPER_CHAT = 10023;
}

public static partial class UtilitySetting
{
    public enum E_MESSENGER
    {
        MSG_UIMESSAGE_INVEN_SELECTITEM = 8,
        MSG_UIMESSAGE_INVEN_SELECTITEM_FOR_LOCK = 10038,
        MSG_UITRADE_CARD_INVEN_RETURN = 10121,
    }

    public enum eMessengerType
    {
        OnClickExitBtn = 10122,
    }
}

namespace GlobalEnumList
{
    public enum E_GlobalMessageType
    {
        E_CoolTimePotionIngame = 10008,
        E_Empty = 10113,
    }

    public enum EventType
    {
        E_ATTENDANCE_TAB_SELECT = 10032,
    }
}

namespace Network.Messages
{
    public static class S_MESSAGE
    {
        public const int SM_SERVER_ETCPACKET_USER_CASTLE_STANDBY = 3001;
        public const int SM_SERVER_ETCPACKET_USER_CASTLEIN = 10119;
    }
}
