// The prefabs of the craft jobs: the random box's reveal, the NPCs' model and windows.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterCraft()
	{
		// The random box: the opening clip, then three cards, each with its drop, idle and open clips
		// (the second set for grade 4); seven icon atlases, one per equip kind group.
		UIPrefab("UIGacha", () =>
		{
			GameObject go = Make("UIGacha", typeof(UIGacha));
			UIGacha gacha = go.GetComponent<UIGacha>();
			gacha.OpenAnim = Child(go, "OpenAnim", typeof(Animation)).GetComponent<Animation>();
			gacha.OpenAnim.AddClip(new AnimationClip { length = 1f }, "temp_gacha_openning");
			gacha.Result = Child(go, "Result", typeof(UIGachaResult)).GetComponent<UIGachaResult>();
			gacha.Result.Items = new UIGachaResultItem[3];
			for (int i = 0; i < 3; i++)
			{
				UIGachaResultItem card = Child(gacha.Result.gameObject, "Item" + i, typeof(UIGachaResultItem)).GetComponent<UIGachaResultItem>();
				card.ItemAnim = Child(card.gameObject, "ItemAnim", typeof(Animation)).GetComponent<Animation>();
				foreach (string clip in new[] { "temp_gacha_carddown_1", "temp_gacha_carddown_2", "temp_gacha_card_closeidle_1", "temp_gacha_card_closeidle_2", "temp_gacha_card_open_1", "temp_gacha_card_open_2", "temp_gacha_card_openidle" })
					card.ItemAnim.AddClip(new AnimationClip { length = 0.5f }, clip);
				gacha.Result.Items[i] = card;
			}
			return go;
		});
		EngineHost.SetArrayLength(typeof(UIGacha), "Arr_Atlas", 7);
		// The NPCs' model (NPC_INFO 3D 1): its skin and its wait and move motions.
		EngineHost.RegisterPrefab("n001/N_001_000_OBJECT.prefab", () =>
		{
			GameObject model = Motions(Make("N_001_000_OBJECT", typeof(Animation)), 2);
			Child(model, "Skin", typeof(SkinnedMeshRenderer));
			return model;
		});
		// The raid NPC's exchange window: one offer (ticket pieces for a ticket) of one material.
		UIPrefab("UIItemExchange", () =>
		{
			GameObject go = Make("UIItemExchange", typeof(UIPanel), typeof(UIItemExchange));
			go.GetComponent<UIItemExchange>().ExchangeItem = new[] { Child(go, "ExchangeItem", typeof(UIExchangeItem)).GetComponent<UIExchangeItem>() };
			return go;
		});
		foreach (string f in new[] { "ArrLbMaterialName", "ArrLbMaterialAmount", "ArrSpMaterial" })
			EngineHost.SetArrayLength(typeof(UIExchangeItem), f, 1);
		// The event NPC's page: the basic reward and the two letter sets (12sky: 1 and S; Christmas: R and
		// S, counted twice), each slot with the letter it holds, a remaining count and a black cover per reward.
		UIPrefab("UIEvent_Text", () =>
		{
			GameObject go = Make("UIEvent_Text", typeof(UIPanel), typeof(UIEventPage));
			UIEventPage page = go.GetComponent<UIEventPage>();
			page.Grp_Text_12sky = new[] { Letter(go, 0, 3001), Letter(go, 1, 3003) };
			page.Grp_Text_Christmas = new[] { Letter(go, 2, 3008), Letter(go, 3, 3003) };
			return go;
		});
		EngineHost.SetArrayLength(typeof(UIEventPage), "LB_RemainCount", 3);
		EngineHost.SetArrayLength(typeof(UIEventPage), "Img_Btn_Black", 3);
		// The costume NPC's combine window: the list of costumes in the bag, the chosen costume's details
		// (with its main and material buttons); main, material and result slots; up to ten option rows
		// before and after.
		UIPrefab("Costume_recipe", () =>
		{
			GameObject go = Make("Costume_recipe", typeof(UIPanel), typeof(UICostumeCombine));
			UICostumeCombine ui = go.GetComponent<UICostumeCombine>();
			ui._scrollView = ScrollList<UICostumeCombineScrollView>(go, GlobalEnumList.E_UI_DETAIL_TYPE.E_COSTUME_COMBINE_LIST, typeof(UIInvenItem));
			ui._detailInfoPopup = Child(go, "DetailInfoPopup", typeof(UICostumeInfoPopup)).GetComponent<UICostumeInfoPopup>();
			ui._detailInfoPopup._itemData = ItemInfoPanel(ui._detailInfoPopup.gameObject);
			return go;
		});
		EngineHost.SetArrayLength(typeof(UICostumeCombine), "_costumeSlotItem", 2);
		foreach (string f in new[] { "_costumeSprBg", "_costumeSprIcon" })
			EngineHost.SetArrayLength(typeof(UICostumeCombine), f, 3);
		foreach (string f in new[] { "_beforCostumeOptionLabels", "_beforCostumeOptionValues", "_resultCostumeOptionLabels", "_resultCostumeOptionValues", "_resultCostumeOptionArrowSpr" })
			EngineHost.SetArrayLength(typeof(UICostumeCombine), f, 10);
	}

	static UIEventItem Letter(GameObject page, int index, int item)
	{
		UIEventItem slot = Child(page, "Letter" + index, typeof(UIEventItem)).GetComponent<UIEventItem>();
		slot.index = index;
		slot.ItemIndex = item;
		return slot;
	}
}
