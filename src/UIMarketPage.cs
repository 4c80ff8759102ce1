/*
 * Controls the market screen: it switches between a buy tab and a register tab, and shows a
 * loading overlay when a Market_Input broadcast arrives or Server_Block is called. Its static
 * helpers sort an item index into a market class and a numbered subclass, using item-data lookups
 * and fixed index lists. Init must run once before OpenPage, because it hands each tab this page
 * and fills the static placeholder item list. OpenPage stores the open type and resets to the buy
 * tab. RegistTab later reads that type through MarketOpenType when it opens its registration
 * popup.
 */
using System.Collections.Generic;
using System;
using System.Linq;

using UnityEngine;

public class UIMarketPage : UIObj
{
    [Header("# Tab")]
    public UIMarketBuyTab BuyTab;
    public UIMarketRegistTab RegistTab;

    public GameObject Obj_SellTablSelect;
    public GameObject Obj_RegistTablSelect;

    public GameObject Obj_ServerLoading;

    private bool marketBlock = false;

    /// <summary>
    /// These lists are static, so every page instance shares them and they outlive disabling;
    /// TempListMarketItem is rebuilt from scratch each time Init runs.
    /// </summary>
    public static List<MARKET_ITEMFACTOR> TempListMarketItem = new List<MARKET_ITEMFACTOR>();
    public static List<MARKET_ITEMFACTOR> TempListSearchResult = new List<MARKET_ITEMFACTOR>();
    public static int MarketItemCount = 0;

    /// <summary>
    /// Stays MAINMENU until OpenPage overwrites it; the register tab reads it through
    /// MarketOpenType when its popup opens.
    /// </summary>
    private MARKET_OPENTYPE marketOpenType = MARKET_OPENTYPE.MAINMENU;

    public MARKET_OPENTYPE MarketOpenType { get { return marketOpenType; } }

    private void OnEnable()
    {
        // The listener exists only while the page object is active, so a Market_Input broadcast
        // sent while the page is hidden leaves the overlay untouched.
        BroadCastMessenger<bool>.AddListener(BroadCastEvent.Market_Input, Block_MarketInput);
    }

    private void OnDisable()
    {
        BroadCastMessenger<bool>.RemoveListener(BroadCastEvent.Market_Input, Block_MarketInput);
    }

    /// <summary>
    /// Must be called before OpenPage, since the tabs get their owner reference here and the
    /// register tab later reads MarketOpenType through it.
    /// </summary>
    public void Init()
    {
        AddTempMarketItemList();

        // 탭.
        BuyTab.Init(this);
        RegistTab.Init(this);
    }

    public void OpenPage(MARKET_OPENTYPE type)
    {
        // Stored first, so a registration popup opened later on this visit reads the type chosen
        // here.
        marketOpenType = type;
        // Activating the object runs OnEnable, which adds the Market_Input listener, before Reset
        // selects the buy tab and BuyTab.OpenPage runs.
        gameObject.SetActive(true);
        Reset();
        BuyTab.OpenPage();
    }

    public void ClosePage()
    {
        gameObject.SetActive(false);

        // Guarded because the in-game UI singleton may not exist; in that case closing only hides
        // this page.
        if (UIInGame.Instance != null)
        {
            UIInGame.Instance.gameObject.SetActive(true);

            switch (marketOpenType)
            {
                case MARKET_OPENTYPE.NPC:
                case MARKET_OPENTYPE.OTHERTRIBENPC:
                    break;
                case MARKET_OPENTYPE.MAINMENU:
                    break;
            }
        }
    }

    public void Reset()
    {
        // Resetting always lands on the buy tab.
        OnClick_BuyTab();
    }

    public void OnClick_BuyTab()
    {
        BuyTab.OpenTab();

        // BuyTab's own object is not switched on here; only the register tab's object and its
        // highlight are switched off.
        Obj_SellTablSelect.SetActive(true);
        RegistTab.gameObject.SetActive(false);
        Obj_RegistTablSelect.SetActive(false);
    }

    public void OnClickRegistTab()
    {
        RegistTab.gameObject.SetActive(true);
        Obj_RegistTablSelect.SetActive(true);
        
        BuyTab.gameObject.SetActive(false);
        Obj_SellTablSelect.SetActive(false);

        // Called last, after the tab object is active, so RegistTab's OnEnable has already
        // subscribed its broadcast handlers when the tab opens.
        RegistTab.OpenTab();
    }

    private void Block_MarketInput(bool isLock)
    {
        // Drives the same overlay as Server_Block but does not change marketBlock.
        Obj_ServerLoading.SetActive(isLock);
    }

    // 임시.
    public void AddTempMarketItemList()
    {
        // The list is cleared first so that repeated Init calls do not add duplicate entries.
        TempListMarketItem.Clear();
        // Entries whose mIndex is 0 are skipped.
        List<ITEM_DATA> tempList = S03_DATA_OBJECT.Instance.mITEM_INFO.ToList().FindAll(x => x.mIndex != 0);
        for (int i =0; i < tempList.Count; i++)
        {
            ITEM_DATA itemData = tempList[i];
            // Starts from the default value, so any field not set below is zero or null.
            MARKET_ITEMFACTOR itemfactor = default(MARKET_ITEMFACTOR);
            itemfactor.mItemFactor.mIndex = itemData.mIndex;
            itemfactor.mItemFactor.mDuplication = 1;
            itemfactor.mItemFactor.mExperience = 0;
            itemfactor.mItemFactor.mImprove = 0;
            itemfactor.mItemFactor.mMelt = 0;
            // Each entry gets its own five-slot array, so entries share no socket state.
            itemfactor.mItemFactor.mSocketInfo = new int[5];
            for (int k=0; k < 5; k++)
            {
                itemfactor.mItemFactor.mSocketInfo[k] = 0;
            }
            itemfactor.mItemFactor.mSocketNumber = 0;
            // The int overload of Random.Range excludes its upper bound, so a price runs from 1000
            // to 1999999 times 100, that is 100,000 to 199,999,900, which fits in an int.
            itemfactor.mSilverMoney = UnityEngine.Random.Range(1000, 2000000) * 100;
            itemfactor.mGoldMoney = UnityEngine.Random.Range(1000, 2000000) * 100;
            itemfactor.mRemainTime = 0;
            TempListMarketItem.Add(itemfactor);
        }

    }

    /// <summary>
    /// Checks run in a fixed order and the first match wins. The item's type-2 code is tested
    /// against the weapon, armor and ring lists, then the potion type is checked, then the index
    /// itself against the other, skill, material and stat lists. Because 8 is in both
    /// listArmorTypes and listRingSet, type code 8 returns ARMOR. An index matching nothing also
    /// returns STATPOTION, the same result as 506 to 509.
    /// </summary>
    public static MARKET_CLASS_TYPE GetMarketInvenType(int itemIndex)
    {
        // 무기.
        List<int> listWeaponTypes = new List<int>() { 13, 14, 15, 16, 17, 18, 19, 20, 21 };
        // 방어구.
        List<int> listArmorTypes = new List<int>() { 8, 9, 10, 12 };
        // 장신구.
        List<int> listRingSet = new List<int>() { 7, 8, 11, 22 };
        // 소모품.
        List<int> listOtherType = new List<int>() { 1029, 1030, 600, 601, 1104, 1106, 1107 ,1134, 1135, 1136 };
        // 스킬 포션.
        List<int> listSkill = new List<int>() { 5006, 5007, 5008, 5009, 5010,
                                                5106, 5107, 5108, 5109, 5110,
                                                5206, 5207, 5208, 5209, 5210,
                                                5306, 5307, 5308, 5309, 5310,
                                                5406, 5407, 5408, 5409, 5410,
                                                5506, 5507, 5508, 5509, 5510,
                                                5606, 5607, 5608, 5609, 5610,
                                                5706, 5707, 5708, 5709, 5710,
                                                5806, 5807, 5808, 5809, 5810};
        // 원료.
        List<int> listMaterial = new List<int>() { 1019, 1020, 1021, 1025 };

        int weaponType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex);

        if (listWeaponTypes.Contains(weaponType))
            return MARKET_CLASS_TYPE.WEAPON;

        if (listArmorTypes.Contains(weaponType))
            return MARKET_CLASS_TYPE.ARMOR;

        if (listRingSet.Contains(weaponType))
            return MARKET_CLASS_TYPE.JEWELRY;

        // Reached only when the type code matched none of the three lists; potion type 2 or 4
        // returns CONSUMABLE before any index list is checked.
        int itemPotionType = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(itemIndex);

        if(itemPotionType == 2 || itemPotionType == 4)
        {
            return MARKET_CLASS_TYPE.CONSUMABLE;
        }

        if (listOtherType.Contains(itemIndex))
            return MARKET_CLASS_TYPE.CONSUMABLE;

        if (listSkill.Contains(itemIndex))
            return MARKET_CLASS_TYPE.SKILL;

        if (listMaterial.Contains(itemIndex))
            return MARKET_CLASS_TYPE.MATERIAL;

        List<int> listStat = new List<int>() { 506, 507, 508, 509 };

        if(listStat.Contains(itemIndex))
        {
            return MARKET_CLASS_TYPE.STATPOTION;
        }

        return MARKET_CLASS_TYPE.STATPOTION;
    }

    /// <summary>
    /// Returns a 1-based subclass inside the category GetMarketInvenType picks, so the two methods
    /// must be changed together when items are added; 0 means no subclass matched. Type codes are
    /// mapped first, for example code 16 gives 1 and code 20 gives 2, while potion types and item
    /// indexes are read only in the default branch.
    /// </summary>
    public static int GetMarketSubClass(int itemIndex)
    {

        int itemWeaponType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex);

        switch (itemWeaponType)
        {
            // 장검 1, 단검 2, 원거리 3.
            case 13:
            case 16:
            case 19:
                return 1;
            case 14:
            case 17:
            case 20:
                return 2;
            case 15:
            case 18:
            case 21:
                return 3;
            // 카테고리.
            case 8:
                // Armor codes 8, 9, 10 and 12 map to 1 through 4, and ring codes 7, 11 and 22 map
                // to 1 through 3; code 8 gives 1, in line with its ARMOR class.
                return 1;
            case 9:
                return 2;
            case 10:
                return 3;
            case 12:
                return 4;
            case 7:
                return 1;
            case 11:
                return 2;
            case 22:
                return 3;
            default:
                // 해당 없을 경우.
                int itemPotionType = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(itemIndex);

                // hp .
                if (itemPotionType == 2)
                    return 1;
                // Mp .
                if (itemPotionType == 4)
                    return 2;

                if (itemIndex == 1029)
                    return 3;

                if (itemIndex == 1030)
                    return 4;

                if (itemIndex == 600 || itemIndex == 601)
                    return 5;

                // The values don't follow index order: 1104 gives 8, while 1106 and 1107 give 6
                // and 7.
                if (itemIndex == 1104)
                    return 8;

                if (itemIndex == 1106)
                    return 6;

                if (itemIndex == 1107)
                    return 7;

                // The range is inclusive, so 1134, 1135 and 1136 all give 9, matching the three
                // entries in listOtherType.
                if (itemIndex >= 1134 && itemIndex <= 1136)
                    return 9;

                // Each skill list collects one ending: indexes ending in 06 give 1, 07 give 2, and
                // so on up to 10, which gives 5; for example 5308 returns 3.
                List<int> listSkill0 = new List<int>() { 5006, 5106, 5206, 5306, 5406, 5506, 5606, 5706, 5806 };

                if (listSkill0.Contains(itemIndex))
                    return 1;

                List<int> listSkill1 = new List<int>() { 5007, 5107, 5207, 5307, 5407, 5507, 5607, 5707, 5807 };

                if (listSkill1.Contains(itemIndex))
                    return 2;

                List<int> listSkill2 = new List<int>() { 5008, 5108, 5208, 5308, 5408, 5508, 5608, 5708, 5808 };

                if (listSkill2.Contains(itemIndex))
                    return 3;

                List<int> listSkill3 = new List<int>() { 5009, 5109, 5209, 5309, 5409, 5509, 5609, 5709, 5809 };

                if (listSkill3.Contains(itemIndex))
                    return 4;

                List<int> listSkill4 = new List<int>() { 5010, 5110, 5210, 5310, 5410, 5510, 5610, 5710, 5810 };

                if (listSkill4.Contains(itemIndex))
                    return 5;

                if (itemIndex == 1019)
                    return 1;

                if (itemIndex == 1020)
                    return 2;

                if (itemIndex == 1021)
                    return 3;

                if (itemIndex == 1025)
                    return 4;

                if (itemIndex == 506)
                    return 1;
                if (itemIndex == 507)
                    return 2;
                if (itemIndex == 508)
                    return 3;
                if (itemIndex == 509)
                    return 4;

                // Reached by any index that no check above matches, including the indexes
                // GetMarketInvenType sends to STATPOTION by fallback.
                return 0;
        }
    }

    public void Server_Block(bool isActive)
    {
        // Unlike Block_MarketInput, this also records the state in marketBlock.
        marketBlock = isActive;
        Obj_ServerLoading.SetActive(marketBlock);
    }
}
