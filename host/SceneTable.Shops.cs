// The prefabs of the shops, market and trade.
using System.Collections.Generic;
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterShops()
	{
		// The shop: a title page, and the silver shop page with its tabs, list of items and buy popup.
		UIPrefab("UIShop", () =>
		{
			GameObject go = Make("UIShop", typeof(UIPanel), typeof(UIShop));
			UIShop shop = go.GetComponent<UIShop>();
			shop.Obj_SilverShop = Child(go, "Obj_SilverShop");
			shop.silverItemSubData = Child(shop.Obj_SilverShop, "SilverItemSubData", typeof(UIShopItemSubData)).GetComponent<UIShopItemSubData>();
			shop.silverItemSubData.ScrollView = ScrollList<UIShopScrollView>(shop.silverItemSubData.gameObject, GlobalEnumList.E_UI_DETAIL_TYPE.E_SHOP, typeof(UIShopSilverItem));
			shop.SelectItemSubData = shop.silverItemSubData;
			shop.BuyInfo = Child(shop.Obj_SilverShop, "BuyInfo", typeof(UIShopSilverBuyPopup)).GetComponent<UIShopSilverBuyPopup>();
			shop.BuyInfo.equip = ItemInfoPanel(shop.BuyInfo.gameObject);
			shop.EquipInfo = ItemInfoPanel(go);
			return go;
		});
		// The equipment, weapon, potion and other tabs; up to three sub-tabs each.
		EngineHost.SetArrayLength(typeof(UIShop), "SelectMenuTabSpr", 4);
		EngineHost.SetArrayLength(typeof(UIShop), "SelectMenuTabLabel", 4);
		EngineHost.SetArrayLength(typeof(UIShopItemSubData), "SelectSubMenuTabSpr", 3);
		EngineHost.SetArrayLength(typeof(UIShopItemSubData), "SubMenuItem", 3);
		// The data object's script carries the seven item atlases the lists draw icons from.
		EngineHost.SetDefaultReferences(typeof(S03_DATA_OBJECT));
		// One button (and its lock) per E_BTN_LBL.
		EngineHost.SetArrayLength(typeof(UIEquipmentInfo_new), "BtnsLabel", 4);
		EngineHost.SetArrayLength(typeof(UIEquipmentInfo_new), "BtnLock", 4);
		// The gold shop page: a small and a big list (costumes), each a scroll view whose grid takes a
		// copy of the row per item; five tab highlights (pay, package, random box, costume, ticket).
		UIPrefab("ui_gold_shop", () =>
		{
			GameObject go = Make("ui_gold_shop", typeof(UIShop_Gold));
			UIShop_Gold gold = go.GetComponent<UIShop_Gold>();
			gold.Obj_ListSmall = Child(go, "Obj_ListSmall");
			gold.Scrollview_Small = GoldList(gold.Obj_ListSmall);
			gold.Obj_ListBig = Child(go, "Obj_ListBig");
			gold.Scrollview_Big = GoldList(gold.Obj_ListBig);
			return go;
		});
		EngineHost.SetArrayLength(typeof(UIShop_Gold), "Arr_ObjTabSelect", 5);
		// The event shop page: one list, its rows as in the gold shop.
		UIPrefab("ui_event_shop", () =>
		{
			GameObject go = Make("ui_event_shop", typeof(UIShop_Event));
			go.GetComponent<UIShop_Event>().EventList = GoldList(go);
			return go;
		});
		// The market (NPC or menu): the buy tab (search filter, five result slots a page, purchase popup)
		// and the listing tab.
		UIPrefab("UIMarket_New", () =>
		{
			GameObject go = Make("UIMarket_New", typeof(UIPanel), typeof(UIMarketPage));
			UIMarketPage page = go.GetComponent<UIMarketPage>();
			page.BuyTab = Child(go, "BuyTab", typeof(UIMarketBuyTab)).GetComponent<UIMarketBuyTab>();
			page.BuyTab.ItemList = Child(page.BuyTab.gameObject, "ItemList", typeof(UIMarketItemList)).GetComponent<UIMarketItemList>();
			// The listing tab: the bag to pick from, the listing popup with its item panel, my listings
			// (ten at most, each with its cancel button).
			page.RegistTab = Child(go, "RegistTab", typeof(UIMarketRegistTab)).GetComponent<UIMarketRegistTab>();
			page.RegistTab.RegistPopup = Child(page.RegistTab.gameObject, "RegistPopup", typeof(UIMarketRegistPopup)).GetComponent<UIMarketRegistPopup>();
			page.RegistTab.RegistPopup.Equipment = ItemInfoPanel(page.RegistTab.RegistPopup.gameObject);
			page.RegistTab.Inven = Child(page.RegistTab.gameObject, "Inven", typeof(UIMarketInven)).GetComponent<UIMarketInven>();
			page.RegistTab.RegistList = Child(page.RegistTab.gameObject, "RegistList", typeof(UIMarketRegistItemList)).GetComponent<UIMarketRegistItemList>();
			page.RegistTab.RegistList.Arr_MarketItem = new UIMarketItem[10];
			for (int i = 0; i < 10; i++)
			{
				UIMarketItem row = Child(page.RegistTab.RegistList.gameObject, "Item" + i, typeof(UIMarketItem)).GetComponent<UIMarketItem>();
				row.Obj_SellCancel = Child(row.gameObject, "Obj_SellCancel", typeof(BoxCollider));
				page.RegistTab.RegistList.Arr_MarketItem[i] = row;
			}
			page.RegistTab.Inven.MarketScrollview = ScrollList<UIMarketInvenScrollview>(page.RegistTab.Inven.gameObject, GlobalEnumList.E_UI_DETAIL_TYPE.E_MARKET_INVEN, typeof(UIInvenItem));
			return go;
		});
		// Tribe (three), grade, level band and sort checks; five listings a page.
		EngineHost.SetArrayLength(typeof(UIMarketSearchFilter), "Obj_TribeCheck", 3);
		EngineHost.SetArrayLength(typeof(UIMarketSearchFilter), "Obj_GradeCheck", 3);
		EngineHost.SetArrayLength(typeof(UIMarketSearchFilter), "Obj_LvCheck", 2);
		EngineHost.SetArrayLength(typeof(UIMarketSearchFilter), "Obj_SortMoneyCheck", 2);
		EngineHost.SetArrayLength(typeof(UIMarketSearchFilter), "Obj_SortCheck", 2);
		EngineHost.SetArrayLength(typeof(UIMarketItemList), "ArrMarketItem", 5);
		// The bag's four item-type tabs (weapon, armour, jewellery, other).
		EngineHost.SetArrayLength(typeof(UIMarketInven), "Sp_ItemType", 4);
		EngineHost.SetArrayLength(typeof(UIMarketInven), "Lb_ItemType", 4);
		// The trade window: both carts, the bag list and its four item-type tabs.
		UIPrefab("UITrade", () =>
		{
			GameObject go = Make("UITrade", typeof(UIPanel), typeof(UITrade));
			go.GetComponent<UITrade>().scrollView = ScrollList<UITradeScrollView_New>(go, GlobalEnumList.E_UI_DETAIL_TYPE.E_CHARACTER_EQUIPMENT, typeof(UIInvenItem));
			go.GetComponent<UITrade>().uiEquipmentInfo = ItemInfoPanel(go);
			return go;
		});
		EngineHost.SetArrayLength(typeof(UITrade), "LB_InvenTypeButton", 4);
		EngineHost.SetArrayLength(typeof(UITrade), "Img_InvenTypeButton", 4);
		// The bag list's seven icon atlases; five slots in each cart.
		EngineHost.SetArrayLength(typeof(UITradeScrollView_New), "Grp_Atlas", 7);
		EngineHost.SetArrayLength(typeof(UITradeInfo), "registerSlotItems", 5);
		// The bag window: its tabs (bag, potion hotkeys, trade, enhance, upgrade, downgrade) and the
		// first three contents; the trade tab holds the bag list, the five trade slots and the keypad.
		UIPrefab("UIInven", () =>
		{
			GameObject go = Make("UIInven", typeof(UIPanel), typeof(UIInven));
			UIInven_Trade trade = Child(go, "Trade", typeof(UIInven_Trade)).GetComponent<UIInven_Trade>();
			go.GetComponent<UIInven>().uiObjContents = new List<UIObjContents> { Child(go, "PackUp", typeof(UIObjContents)).GetComponent<UIObjContents>(), Child(go, "Registration", typeof(UIObjContents)).GetComponent<UIObjContents>(), trade };
			trade.ScrollView = ScrollList<UITradeScrollView>(trade.gameObject, GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_TRADE, typeof(UIInvenItem));
			trade.EquipInfo = ItemInfoPanel(trade.gameObject);
			return go;
		});
		EngineHost.SetArrayLength(typeof(UIInven), "SelectMenuTabSpr", 6);
		EngineHost.SetArrayLength(typeof(UIInven_Trade), "TradeDatas", 5);
		EngineHost.SetArrayLength(typeof(UITradeScrollView), "itemAtlas", 15);
	}

	// The guild page's shop tab: its grid takes a copy of the inactive row per shop table entry.
	static UIGuildShopTab GuildShopTab(GameObject parent)
	{
		UIGuildShopTab tab = Child(parent, "GuildShopTab", typeof(UIGuildShopTab)).GetComponent<UIGuildShopTab>();
		UIGuildShopScrollView list = Child(tab.gameObject, "Scrollview", typeof(UIPanel), typeof(UIScrollView), typeof(UIGuildShopScrollView)).GetComponent<UIGuildShopScrollView>();
		list.Grid_Shop = Child(list.gameObject, "Grid_Shop", typeof(UIGrid)).GetComponent<UIGrid>();
		list.Obj_ShopItem = Child(list.gameObject, "Obj_ShopItem", typeof(UIGuildShopItem));
		list.Obj_ShopItem.SetActive(false);
		tab.GuildShopScrollView = list;
		return tab;
	}

	// A gold shop list: its rows are copies of the inactive row, put in the grid.
	static UIShopScrollView_New GoldList(GameObject parent)
	{
		UIShopScrollView_New list = Child(parent, "Scrollview", typeof(UIPanel), typeof(UIScrollView), typeof(UIShopScrollView_New)).GetComponent<UIShopScrollView_New>();
		list.Grid_Shop = Child(list.gameObject, "Grid_Shop", typeof(UIGrid)).GetComponent<UIGrid>();
		list.Obj_Item = Child(list.gameObject, "Obj_Item", typeof(UIShopItem));
		list.Obj_Item.SetActive(false);
		return list;
	}
}
