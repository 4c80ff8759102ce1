// The prefabs of the character and inventory menus.
using System.Collections.Generic;
using UnityEngine;

public static partial class SceneTable
{
	// An enhance, upgrade or melt window: its clips (the try, and the reset after the result closes), the
	// chosen item's detail panel, the stone list, the item and stone icons (buttons), the result popup (hidden).
	static T EnhanceWindow<T>(GameObject parent, string name, GlobalEnumList.E_UI_DETAIL_TYPE materials) where T : Component
	{
		T w = Child(parent, name, typeof(T), typeof(Animation)).GetComponent<T>();
		foreach (string clip in new[] { "UIEnhanceAnim", "UIEnhanceResetAnim" })
			w.GetComponent<Animation>().AddClip(new AnimationClip { length = 1f }, clip);
		typeof(T).GetField("CurrSelectItemInfo").SetValue(w, ItemInfoPanel(w.gameObject));
		typeof(T).GetField("ScrollView_Material").SetValue(w, ScrollList<UICharacterEnhanceScrollView>(w.gameObject, materials, typeof(UIInvenItem)));
		foreach (string icon in new[] { "BodyIcon", "MaterialIcon" })
			typeof(T).GetField(icon).SetValue(w, Child(w.gameObject, icon, typeof(UISprite), typeof(UIButton)).GetComponent<UISprite>());
		GameObject result = Child(w.gameObject, "EnhanceResult", typeof(UIInven_EffectEnhance));
		result.SetActive(false);
		typeof(T).GetField("EnhanceResult").SetValue(w, result.GetComponent<UIInven_EffectEnhance>());
		return w;
	}

	static void RegisterCharacter()
	{
		// The recipe window: its clips (idle, combine, success, fail, in the order UIRecipe.RECIPE_ANI reads
		// them), a block, icon, grade and count per material (7, as many as a recipe row holds).
		UIPrefab("UI_Recipe", () =>
		{
			GameObject go = Make("UI_Recipe", typeof(UIPanel), typeof(UIRecipe));
			Animation ani = Child(go, "AniRecipe", typeof(Animation)).GetComponent<Animation>();
			foreach (string clip in new[] { "RecipeIdle", "RecipeCombine", "RecipeSuccess", "RecipeFail" })
				ani.AddClip(new AnimationClip { name = clip, length = 1f }, clip);
			go.GetComponent<UIRecipe>().AniRecipe = ani;
			return go;
		});
		foreach (string f in new[] { "ObjBlockMaterial", "ArrSpMaterialIcon", "ArrSpMaterialGradeBG", "ArrLbMaterialCount" })
			EngineHost.SetArrayLength(typeof(UIRecipe), f, (int)EITEM_INFO_INDEX.INDEX_RECIPE_MAX);
		// The result's two lines, coloured by success or failure.
		EngineHost.SetArrayLength(typeof(UIRecipe), "SpResultLine", 2);
		// The character menu: its three tabs (equipment, stats, skills) in that order, each tab's pair of
		// buttons (selected, unselected).
		UIPrefab("UICharacter_new", () =>
		{
			GameObject go = Make("UICharacter_new", typeof(UIPanel), typeof(UICharacterPanel));
			UICharacterPanel ui = go.GetComponent<UICharacterPanel>();
			UIEquiment_new equip = Child(go, "Equipment", typeof(UIEquiment_new)).GetComponent<UIEquiment_new>();
			ui.uiObjContents = new List<UIObjContents>
			{
				equip,
				Child(go, "Stat", typeof(UIStat)).GetComponent<UIObjContents>(),
				Child(go, "Skill", typeof(UISkill)).GetComponent<UIObjContents>(),
			};
			// The skill tab: a button per skill group (common, attack, buff, passive) holding its
			// highlight, and the skill list.
			UISkill skill = (UISkill)ui.uiObjContents[2];
			skill.SelectMenuSpr = new UISprite[4];
			for (int i = 0; i < 4; i++)
				skill.SelectMenuSpr[i] = Child(Child(skill.gameObject, "Tab" + (i + 1), typeof(UIButton)), "Select", typeof(UISprite)).GetComponent<UISprite>();
			skill.SkillScrollView = ScrollList<UISkillScrollView>(skill.gameObject, GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_COMMON, typeof(UISkillItem_New));
			equip.equipmentItemInfo = ItemInfoPanel(equip.gameObject);
			// The small stat panel slides on its position tween (still until a button plays it), which
			// hands back to it when done; its open and close buttons each carry a collider.
			equip.StatMinimum = Child(equip.gameObject, "StatMinimum", typeof(UIStatMinimum), typeof(TweenPosition)).GetComponent<UIStatMinimum>();
			TweenPosition slide = equip.StatMinimum.GetComponent<TweenPosition>();
			slide.enabled = false;
			slide.onFinished.Add(new EventDelegate(equip.StatMinimum, "OnFinished_Tween"));
			equip.StatMinimum.TweenPosButton = new GameObject[2];
			for (int i = 0; i < 2; i++)
				equip.StatMinimum.TweenPosButton[i] = Child(equip.StatMinimum.gameObject, "TweenPosButton" + (i + 1), typeof(BoxCollider));
			// The enhance, upgrade and melt windows.
			equip.EnhanceInfo = EnhanceWindow<UIChar_Enhance>(equip.gameObject, "EnhanceInfo", GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_MATERIAL);
			equip.UpwardInfo = EnhanceWindow<UIChar_Upward>(equip.gameObject, "UpwardInfo", GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_MATERIAL);
			equip.MeltInfo = EnhanceWindow<UIChar_Melt>(equip.gameObject, "MeltInfo", GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_MELT_MATERIAL);
			// The bag list beside the equipment.
			equip.ItemScrollView = ScrollList<UICharacterItemScrollView_new>(equip.gameObject, GlobalEnumList.E_UI_DETAIL_TYPE.E_CHARACTER_EQUIPMENT, typeof(UIInvenItem));
			return go;
		});
		EngineHost.SetArrayLength(typeof(UICharacterPanel), "EquipButton", 2);
		EngineHost.SetArrayLength(typeof(UICharacterPanel), "StatButton", 2);
		EngineHost.SetArrayLength(typeof(UICharacterPanel), "SkillButton", 2);
		EngineHost.SetArrayLength(typeof(UISkill), "MenuLabel", 4);
		// The skill's details: this and the next level's mana and level rows, six option rows.
		foreach (string f in new[] { "SelectedSkillManaCostLabel", "CurrSkillManaCost", "SelectedSkillLvDesc", "SelectedSKillLvValue" })
			EngineHost.SetArrayLength(typeof(UISkillInfo), f, 2);
		EngineHost.SetArrayLength(typeof(UISkillInfo), "SelectedSkillOptionLabels", 6);
		EngineHost.SetArrayLength(typeof(UISkillInfo), "SelectedSkillOptionValueLabels", 6);
		// The four hotkey slots of a weapon's block; the three weapons of the preset.
		EngineHost.SetArrayLength(typeof(UIQuickSlotManager), "QuickSlots", 4);
		foreach (string f in new[] { "CheckMarkSpr", "WeaponSpr", "SelectWeaponSpr", "defaultWeaponSpr" })
			EngineHost.SetArrayLength(typeof(UIWeaponPreset), f, 3);
		// The equipment tab: one slot per equip position (12 = the secondary weapon), four bag tabs.
		EngineHost.SetArrayLength(typeof(UIEquiment_new), "Slots", 13);
		EngineHost.SetArrayLength(typeof(UIEquiment_new), "LB_InvenTypeButton", 4);
		EngineHost.SetArrayLength(typeof(UIEquiment_new), "Img_InvenTypeButton", 4);
		// The material lists' atlases, one per equip info (1-9) of the items listed.
		EngineHost.SetArrayLength(typeof(UICharacterEnhanceScrollView), "itemAtlas", 9);
	}
}
