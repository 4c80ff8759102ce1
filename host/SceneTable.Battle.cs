// The prefabs of battles: the duel's combat zone, the raid boss's and the pet's models, and the battle maps with their
// scene objects (the raid entrances' doors, the level battlefields' entry animation, the dragon altar's
// effects) on the ground RegisterCombat gives every map; the battle page and the raid auction window.
using System;
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterBattle()
	{
		// The duel's combat zone effect (EffectObject, community effect 6).
		EngineHost.RegisterPrefab("common_effect/bimuzonFX.prefab", () => new GameObject("bimuzonFX"));

		// The raid boss's model (MONSTER_INFO 3D 3).
		EngineHost.RegisterPrefab("m003/M_003_000_OBJECT.prefab", () => Motions(Make("M_003_000_OBJECT", typeof(Animation)), 9));

		// The raid entrances' map (zones 26, 32 and 38 share z026): the big doors and the inner door, each with its clip.
		BattleMap(26, map =>
		{
			DungeonObjectManager doors = Child(map, "Dungeon", typeof(DungeonObjectManager)).GetComponent<DungeonObjectManager>();
			doors.AnimDoor = Door(doors.gameObject, "Door");
			doors.AnimBigDoorLeft = Door(doors.gameObject, "BigDoorLeft");
			doors.AnimBigDoorRight = Door(doors.gameObject, "BigDoorRight");
		});

		// The level battlefields' maps (zones 80-82 share z080, 83-85 z083): the entry animation.
		foreach (int z in new[] { 80, 83 })
			BattleMap(z, map => Child(map, "Combat", typeof(CombatObjectManager)).GetComponent<CombatObjectManager>().Anim = Door(map, "CombatStart"));

		// The dragon altar's map (zone 22): the occupation's effects, hidden until the battle shows them.
		BattleMap(22, map =>
		{
			YongpokjinObjectManager altar = Child(map, "Yongpokjin", typeof(YongpokjinObjectManager)).GetComponent<YongpokjinObjectManager>();
			altar.Eff_Yongpokjin = Child(altar.gameObject, "Eff_Yongpokjin");
			altar.Eff_Yongpokjin_Start = Child(altar.gameObject, "Eff_Yongpokjin_Start");
			altar.Eff_Yongpokjin_Loop = Child(altar.gameObject, "Eff_Yongpokjin_Loop");
			altar.Eff_Yongpokjin_End = Child(altar.gameObject, "Eff_Yongpokjin_End");
			foreach (Transform eff in altar.transform)
				eff.gameObject.SetActive(false);
		});

		// The battle page of the main menu: the three tribes' names and scores, three rank rows.
		UIPrefab("UICombat", () => Make("UICombat", typeof(UIPanel), typeof(UICombat)));
		foreach (string f in new[] { "LB_Level_Tribe", "LB_Level_Score", "RankInfoObj", "LB_Rank_NickName", "LB_Rank_Info", "IMG_Mark_Bg", "IMG_Mark" })
			EngineHost.SetArrayLength(typeof(UICombat), f, 3);

		// The pet Spirit Cub's models (ITEM_INFO 1002, 3D 2) at its first two growth steps, with three
		// motions, and its growth effect.
		for (int step = 1; step <= 2; step++)
		{
			string name = string.Format("P_002_G_{0:D3}", step);
			EngineHost.RegisterPrefab("spiritualbeing/" + name + ".prefab", () => Motions(Make(name, typeof(Animation), typeof(PetActor)), 3));
		}
		EngineHost.RegisterPrefab("common_effect/PET_levelupFX.prefab", () => new GameObject("PET_levelupFX"));

		// The raid auction window and its lot rows.
		UIPrefab("UI_Popup_Raid_Auction", () =>
		{
			GameObject go = Make("UI_Popup_Raid_Auction", typeof(UIPanel), typeof(UI_Popup_Raid_Auction));
			UI_Popup_Raid_Auction ui = go.GetComponent<UI_Popup_Raid_Auction>();
			ui.Detail_Info = Child(go, "Detail_Info", typeof(UI_Popup_Raid_Detail_Info)).GetComponent<UI_Popup_Raid_Detail_Info>();
			ui.Detail_Info.Equipment = ItemInfoPanel(ui.Detail_Info.gameObject);
			return go;
		});
		UIPrefab("UI_Item_Raid_Auction", () => Make("UI_Item_Raid_Auction", typeof(UI_Item_Raid_Auction)));
	}

	// A zone's map: its ground, as RegisterCombat makes it, and the battle's scene objects.
	static void BattleMap(int zone, Action<GameObject> objects)
	{
		string name = string.Format("z{0:D3}", zone);
		EngineHost.RegisterPrefab(name + "/" + name, () =>
		{
			GameObject map = GroundMap(name);
			objects(map);
			return map;
		});
	}

	// An animated part with its one clip of a second.
	static Animation Door(GameObject parent, string name)
	{
		Animation anim = Child(parent, name, typeof(Animation)).GetComponent<Animation>();
		anim.clip = new AnimationClip { name = name, length = 1f };
		anim.AddClip(anim.clip, name);
		return anim;
	}
}
