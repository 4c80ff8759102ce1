// The scene and prefab table: what each scene and prefab of the game holds. Unity's scenes and prefabs are
// engine assets that are not here; this table gives their root components and the named children that the
// game's code looks up. The engine stand-in fills the rest with blank objects. The tests use the same table.
using System;
using UnityEngine;

public static partial class SceneTable
{
	// The first scene, holding Intro.
	public const string FIRST_SCENE = "M00_INTRO";

	public static void Register()
	{
		RegisterLogin();
		RegisterZone();
		RegisterCombat();
		RegisterCharacter();
		RegisterShops();
		RegisterSocial();
		RegisterGuild();
	}

	// A root object with its components, built inside a scene or prefab build.
	public static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	// A named child under parent, with its components.
	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = Make(name, components);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// A UI prefab as AssetLoad asks for it ("uiprefab/NAME.prefab").
	public static void UIPrefab(string name, Func<GameObject> build)
	{
		EngineHost.RegisterPrefab("uiprefab/" + name + ".prefab", build);
	}
}
