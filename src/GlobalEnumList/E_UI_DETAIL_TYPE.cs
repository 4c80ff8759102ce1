/*
 * Numbers each list a list view can show: three material lists have fixed values, and every other
 * list takes the next number in declaration order.
 */
namespace GlobalEnumList
{
    /// <summary>
    /// Which list a UIListView shows. The material lists are 0, 1 and 2: the enhance, upgrade and
    /// melt screens pass those ints to UICharacterEnhanceScrollView.Initialize/Reset.
    /// </summary>
    public enum E_UI_DETAIL_TYPE
    {
        /// <summary>
        /// Keep these three at 0, 1 and 2, because the material screens pass those same ints.
        /// </summary>
        E_INVEN_ENHANCE_MATERIAL = 0,
        E_INVEN_UP_DOWN_MATERIAL = 1,
        E_INVEN_MELT_MATERIAL = 2,
        /// <summary>
        /// From here the values are implicit: E_ATTENDANCE_TAB is 3 and each later member is one
        /// more, up to E_SKILL_PASSIVE at 37. Inserting or reordering a member shifts every value
        /// after it.
        /// </summary>
        E_ATTENDANCE_TAB,
        E_CHARACTER_EQUIPMENT,
        E_CHAT_GENERAL,
        E_CHAT_GUILD,
        E_CHAT_PARTY,
        E_CHAT_SHOUT,
        E_CHAT_SYSTEM,
        E_CHAT_WHISPER,
        E_COSTUME_COMBINE_LIST,
        E_FRIENDS,
        E_GUILD_CREATE_ICON,
        E_GUILD_MANAGERMENT,
        E_GUILD_MEMBER,
        E_GUILD_PERMIT_PLAYER,
        E_GUILD_SEARCH,
        E_INVEN_ENHANCE_EQUIP,
        E_INVEN_ITEM,
        E_INVEN_TRADE,
        E_INVEN_UP_DOWN_EQUIP,
        E_INVEN_USE_ITEM,
        E_INVEN_USE_ITEM_REGISTRATION,
        E_MAP_PARTY,
        E_MARKET_INVEN,
        E_MARKET_PURCHASE,
        E_MARKET_REGISTRATION,
        E_MARKET_REJECT,
        E_MARKET_SELL,
        E_PARTY,
        E_QUEST_DAILY,
        E_QUEST_REQUEST,
        E_SHOP,
        E_SKILL_ATK,
        E_SKILL_BUFF,
        E_SKILL_COMMON,
        E_SKILL_PASSIVE,
    }
}
