// The scene and prefab table from the loading scene into the zone: M06_LOADING, the world scene and the
// prefabs InGameManager and its R_ZONE_2_OK load. Only what the game's code reaches for; the engine fills
// the rest.
using System;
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

		EngineHost.RegisterPrefab("Actors/PlayerActor", () => Make("PlayerActor", typeof(PlayerActor)));
		EngineHost.RegisterPrefab("Actors/NPCActor", () => Make("NPCActor", typeof(NPCActor)));
		EngineHost.RegisterPrefab("Actors/EnemyActor", () => Make("EnemyActor", typeof(EnemyActor)));
		EngineHost.RegisterPrefab("Actors/ItemActor", () => Make("ItemActor", typeof(ItemActor)));
		EngineHost.RegisterPrefab("Actors/EffectObject", () => Make("EffectObject", typeof(EffectObject)));
		EngineHost.RegisterPrefab("Actors/BulletObject", () => Make("BulletObject", typeof(BulletObject)));

		UIPrefab("BattleHUD", () => Make("BattleHUD", typeof(HudObject)));
		UIPrefab("BattleHUD_Damage", () => Make("BattleHUD_Damage", typeof(HudObject)));
		UIPrefab("BattleHUD_Exp", () => Make("BattleHUD_Exp", typeof(HudObject)));
		UIPrefab("MonsterHP", () => Make("MonsterHP", typeof(MonsterUIInfo)));
		UIPrefab("InGameMainUIFourth", () =>
		{
			GameObject go = Make("InGameMainUIFourth", typeof(UIPanel), typeof(UIInGame));
			UIInGame ui = go.GetComponent<UIInGame>();
			// The move pad: its outer circle's collider bounds the touch.
			ui.MoveControl = Child(go, "MoveControl", typeof(MoveController)).GetComponent<MoveController>();
			ui.MoveControl.mUI_CONTROL_S_001 = Child(ui.MoveControl.gameObject, "mUI_CONTROL_S_001", typeof(BoxCollider));
			return go;
		});
		// One hotkey button per skill of a weapon's block (EQUIP_WEAPON_KIND.MAX_EQUIP_WEAPON_KIND).
		EngineHost.SetArrayLength(typeof(UIInGameSkill), "SkillHotBtn", 4);
		UIPrefab("MainMenu", () => Make("MainMenu", typeof(UIPanel), typeof(UIMainMenu)));
	}
}
