// The scene and prefab table from the loading scene into the zone: M06_LOADING, the world scene and the
// prefabs InGameManager and its R_ZONE_2_OK load. Only what the game's code reaches for; the engine fills
// the rest.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterZone()
	{
		EngineHost.RegisterScene("M06_LOADING", () => Make("LOADING_LOGIC", typeof(S10_LOADING_LOGIC)));

		// The world scene: the main camera sees the world (layer 0), the UI camera the NGUI layer 8.
		EngineHost.RegisterScene(S10_LOADING_LOGIC.IN_GAME_SCENE_NAME, () =>
		{
			Camera(typeof(S12_CAMERA_OBJECT), typeof(AudioListener)).GetComponent<UnityEngine.Camera>().cullingMask = ~(1 << 8);
			GameObject root = Make("UI Root", typeof(UIPanel), typeof(UIController));
			root.layer = 8;
			// MoveController takes the UI camera as the root's first child.
			Child(root, "UI_CAMERA", typeof(UnityEngine.Camera), typeof(UICamera)).GetComponent<UnityEngine.Camera>().cullingMask = 1 << 8;
			Popups(root.GetComponent<UIController>());
			Make("InGameManager", typeof(InGameManager));
		});

		// Each zone's map; blank.
		for (int z = 1; z < 100; z++)
		{
			string name = string.Format("z{0:D3}", z);
			EngineHost.RegisterPrefab(name + "/" + name, () => new GameObject(name));
		}

		// The target markers; blank.
		foreach (string name in new[] { "GoodPick", "BadPick" })
			EngineHost.RegisterPrefab("common_effect/" + name + ".prefab", () => new GameObject(name));

		// Each tribe and gender's skeleton (part 0, data 0): the Animation that plays the motions, and its
		// first bone, whose position the name plate follows.
		for (int t = 1; t <= 3; t++)
			for (int g = 1; g <= 2; g++)
			{
				string name = string.Format("C_{0:D3}_{1:D3}_000_000", t, g);
				EngineHost.RegisterPrefab(string.Format("c_{0:D3}_{1:D3}_skin/{2}.prefab", t, g, name), () =>
				{
					GameObject go = Make(name, typeof(Animation));
					Motions(go, S03_DATA_OBJECT.CHARACTER_MOTION_DATA_NUM);
					Child(go, "Head");
					return go;
				});
			}

		EngineHost.RegisterPrefab("Actors/PlayerActor", () => Make("PlayerActor", typeof(PlayerActor)));
		EngineHost.RegisterPrefab("Actors/NPCActor", () => Make("NPCActor", typeof(NPCActor)));
		EngineHost.RegisterPrefab("Actors/EnemyActor", () => Make("EnemyActor", typeof(EnemyActor)));
		EngineHost.RegisterPrefab("Actors/ItemActor", () => Make("ItemActor", typeof(ItemActor)));
		EngineHost.RegisterPrefab("Actors/EffectObject", () => Make("EffectObject", typeof(EffectObject)));
		EngineHost.RegisterPrefab("Actors/BulletObject", () => Make("BulletObject", typeof(BulletObject)));

		UIPrefab("BattleHUD", () => Hud("BattleHUD"));
		UIPrefab("BattleHUD_Damage", () => Hud("BattleHUD_Damage"));
		UIPrefab("BattleHUD_Exp", () => Hud("BattleHUD_Exp"));
		// The name plate; its lock-on marker has two children (the second shows on a picked player).
		UIPrefab("MonsterHP", () =>
		{
			GameObject go = Make("MonsterHP", typeof(MonsterUIInfo));
			GameObject icon = Child(go, "LockOnIcon");
			Child(icon, "1");
			Child(icon, "2");
			go.GetComponent<MonsterUIInfo>().LockOnIcon = icon;
			return go;
		});
		UIPrefab("InGameMainUIFourth", () =>
		{
			GameObject go = Make("InGameMainUIFourth", typeof(UIPanel), typeof(UIInGame));
			UIInGame ui = go.GetComponent<UIInGame>();
			// The move pad: its outer circle's collider bounds the touch.
			ui.MoveControl = Child(go, "MoveControl", typeof(MoveController)).GetComponent<MoveController>();
			ui.MoveControl.mUI_CONTROL_S_001 = Child(ui.MoveControl.gameObject, "mUI_CONTROL_S_001", typeof(BoxCollider));
			// The minimap clips its picture by its own panel.
			ui.UIMiniMap = Child(go, "UIMiniMap", typeof(UIPanel), typeof(UIInGameMiniMap)).GetComponent<UIInGameMiniMap>();
			// The left menu is built here, so the filler reaches the rows of its party panel.
			ui.LeftTopMenu = Child(go, "LeftTopMenu", typeof(UI_LEFT_MENU)).GetComponent<UI_LEFT_MENU>();
			QuestPanel(ui.LeftTopMenu);
			// The life (1) and mana (2) potion buttons, each with its choice panel: five potions, each
			// tapped through a trigger whose name holds its place.
			ui.UIUseItem = Child(go, "UIUseItem", typeof(UIInGameUseItem)).GetComponent<UIInGameUseItem>();
			ui.UIUseItem.ItemHotkeyBtns = new UIItemHotBtn[2];
			for (int i = 0; i < 2; i++)
			{
				UIItemHotBtn btn = Child(ui.UIUseItem.gameObject, "ItemHotBtn" + i, typeof(UIItemHotBtn)).GetComponent<UIItemHotBtn>();
				btn.PotionOption = Child(btn.gameObject, "PotionOption", typeof(UIIngamePotionOption)).GetComponent<UIIngamePotionOption>();
				btn.PotionOption.PotionType = i + 1;
				for (int k = 0; k < 5; k++)
					Child(btn.PotionOption.gameObject, "Potion" + k, typeof(UIEventTrigger)).GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(btn.PotionOption, "Onclick_Potion"));
				ui.UIUseItem.ItemHotkeyBtns[i] = btn;
			}
			// The hotbar's skill list, which a long press on a skill button opens: its scroll view holds the
			// list itself (a row's tap asks the row's parent for it) and an inactive row of a skill.
			ui.UISkillBtns = Child(go, "UISkillBtns", typeof(UIInGameSkill)).GetComponent<UIInGameSkill>();
			ui.UISkillBtns.WeaponSkillLists = Child(ui.UISkillBtns.gameObject, "WeaponSkillLists", typeof(UIWeaponSkillList)).GetComponent<UIWeaponSkillList>();
			UIWeaponScrollView skills = Child(ui.UISkillBtns.WeaponSkillLists.gameObject, "ScrollView", typeof(UIPanel), typeof(UIListView), typeof(UIWeaponScrollView)).GetComponent<UIWeaponScrollView>();
			skills.ListView = skills.GetComponent<UIListView>();
			skills.ListView.E_UI_DetilType = GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_ATK;
			skills.ListView.m_ItemPrefab = Child(skills.gameObject, "Item", typeof(UIWeaponSkillItem));
			skills.ListView.m_ItemPrefab.SetActive(false);
			ui.UISkillBtns.WeaponSkillLists.ScrollView = skills;
			// The premium dungeon icon, whose press shows its tooltip of the time left.
			ui.Obj_PremiumDungeon = Child(go, "Obj_PremiumDungeon");
			GameObject tip = Child(ui.Obj_PremiumDungeon, "ToolTip", typeof(UIToolTip));
			tip.GetComponent<UIToolTip>().TooltipType = UIToolTip.TOOLTIPTYPE.PREMIUM_DUNGEON;
			tip.SetActive(false);
			// The day-gold icons, for today's gold untaken and taken, each with its day count.
			ui.DayGold_Obj = Child(go, "DayGold_Obj");
			Child(ui.DayGold_Obj, "DayLabel", typeof(UILabel));
			ui.OffDayGold_Obj = Child(go, "OffDayGold_Obj");
			Child(ui.OffDayGold_Obj, "DayLabel", typeof(UILabel));
			// The day-gold popup, hidden till the icon's press shows it (Init); its close hides it again.
			ui.Obj_DayGoldPopup = Child(go, "Obj_DayGoldPopup", typeof(UIDayAttendance)).GetComponent<UIDayAttendance>();
			ui.Obj_DayGoldPopup.gameObject.SetActive(false);
			return go;
		});
		// A minimap picture for each zone's map index (the zone number less one, or less seven from 18 on).
		EngineHost.SetArrayLength(typeof(UIInGameMiniMap), "MinimapTextures", 93);
		// Portal icons on the minimap, more than any zone's portals.
		EngineHost.SetArrayLength(typeof(UIInGameMiniMap), "portalPosIcon", 10);
		// The duel's count-down digits (two) and its seven banners.
		EngineHost.SetArrayLength(typeof(UIPvp), "CountSpr", 2);
		EngineHost.SetArrayLength(typeof(UIPvp), "PvpSpr", 7);
		// One hotkey button per skill of a weapon's block (EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND).
		EngineHost.SetArrayLength(typeof(UIInGameSkill), "SkillHotBtn", 4);
		// A potion panel's five potions (label, icon, select marker each).
		foreach (string f in new[] { "ArrLb_Potion", "Sp_PotionIcon", "Sp_PotionSelect" })
			EngineHost.SetArrayLength(typeof(UIIngamePotionOption), f, 5);
		// The guide, opened with the first-run tutorial: one page per guide.
		UIPrefab("UIGuideWindow", () => Make("UIGuideWindow", typeof(UIPanel), typeof(UIGuideWindow)));
		EngineHost.SetArrayLength(typeof(UIGuideWindow), "Obj_Guide", 5);
		UIPrefab("MainMenu", () => Make("MainMenu", typeof(UIPanel), typeof(UIMainMenu)));
	}
}
