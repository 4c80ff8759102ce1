// The prefabs of the character and inventory menus.
using System.Collections.Generic;
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterCharacter()
	{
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
			// The enhance, upgrade and melt windows, each with the chosen item's detail panel.
			equip.EnhanceInfo = Child(equip.gameObject, "EnhanceInfo", typeof(UIChar_Enhance)).GetComponent<UIChar_Enhance>();
			equip.EnhanceInfo.CurrSelectItemInfo = ItemInfoPanel(equip.EnhanceInfo.gameObject);
			equip.UpwardInfo = Child(equip.gameObject, "UpwardInfo", typeof(UIChar_Upward)).GetComponent<UIChar_Upward>();
			equip.UpwardInfo.CurrSelectItemInfo = ItemInfoPanel(equip.UpwardInfo.gameObject);
			equip.MeltInfo = Child(equip.gameObject, "MeltInfo", typeof(UIChar_Melt)).GetComponent<UIChar_Melt>();
			equip.MeltInfo.CurrSelectItemInfo = ItemInfoPanel(equip.MeltInfo.gameObject);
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
		// The small stat panel's open and close buttons.
		EngineHost.SetArrayLength(typeof(UIStatMinimum), "TweenPosButton", 2);
	}
}
