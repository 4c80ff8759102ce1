// The prefabs of the world: combat, skills, auto-hunt, death, zone changes.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterCombat()
	{
		// Each zone's map (registered blank by RegisterZone) gets its ground: a flat box on layer 9, one of
		// the layers S04_UTILITY_OBJECT casts its rays on, with its top at height 0, so actors can walk.
		for (int z = 1; z < 100; z++)
		{
			string name = string.Format("z{0:D3}", z);
			EngineHost.RegisterPrefab(name + "/" + name, () => GroundMap(name));
		}

		// The monsters' models (MONSTER_INFO 3D 1 and 2), with their motions 1 to 9.
		for (int m = 1; m <= 2; m++)
		{
			string name = string.Format("M_{0:D3}_000_OBJECT", m);
			EngineHost.RegisterPrefab(string.Format("m{0:D3}/{1}.prefab", m, name), () => Motions(Make(name, typeof(Animation)), 9));
		}
	}

	// A zone's map holding only its ground.
	static GameObject GroundMap(string name)
	{
		GameObject map = new GameObject(name);
		GameObject ground = Child(map, "Ground", typeof(BoxCollider));
		ground.layer = 9;
		BoxCollider box = ground.GetComponent<BoxCollider>();
		box.center = new Vector3(0f, -0.5f, 0f);
		box.size = new Vector3(2000f, 1f, 2000f);
		return map;
	}

	// A model's motion clips A_001 to A_<count>, each a second long, so timed motions (an attack's
	// hit, a strike's hit frame) run their course.
	static GameObject Motions(GameObject model, int count)
	{
		for (int a = 1; a <= count; a++)
			model.GetComponent<Animation>().AddClip(new AnimationClip { length = 1f }, string.Format("A_{0:D3}", a));
		return model;
	}

	// A battle number (damage, experience): its Animation's three clips, a second each, move it and
	// then give it back to the pool.
	static GameObject Hud(string name)
	{
		GameObject go = Make(name, typeof(HudObject), typeof(Animation));
		go.GetComponent<HudObject>().HudAnimation = go.GetComponent<Animation>();
		for (int a = 1; a <= 3; a++)
			go.GetComponent<Animation>().AddClip(new AnimationClip { length = 1f }, name + "_" + a);
		return go;
	}

	// The dead popup: its three revive buttons, each a collider greyed through its sprite.
	static GameObject DeadPopup()
	{
		GameObject go = Make("UIDeadPopup", typeof(UIPanel), typeof(UIDeadPopup));
		UIDeadPopup ui = go.GetComponent<UIDeadPopup>();
		ui.normalReviveBtnCollider = Child(go, "NormalRevive", typeof(BoxCollider), typeof(UISprite)).GetComponent<BoxCollider>();
		ui.expertReviveBtnCollider = Child(go, "ExpertRevive", typeof(BoxCollider), typeof(UISprite)).GetComponent<BoxCollider>();
		ui.perfectReviveBtnCollider = Child(go, "PerfectRevive", typeof(BoxCollider), typeof(UISprite)).GetComponent<BoxCollider>();
		return go;
	}
}
