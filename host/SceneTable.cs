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
		RegisterActions();
		RegisterCharacter();
		RegisterShops();
		RegisterSocial();
		RegisterGuild();
		RegisterBattle();
		RegisterCraft();
		RegisterTravel();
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

	// A wrapped list with its rows, named by number as NGUI sorts them.
	static UIWrapContent WrapRows(GameObject parent, int rows, params Type[] row)
	{
		GameObject go = Child(parent, "wrapcontent", typeof(UIWrapContent));
		for (int i = 0; i < rows; i++)
			Child(go, i.ToString(), row);
		return go.GetComponent<UIWrapContent>();
	}

	// A scroll view: its own clipped panel, the list in it, and an inactive row the list copies.
	static T ScrollList<T>(GameObject parent, GlobalEnumList.E_UI_DETAIL_TYPE type, params Type[] row) where T : Component
	{
		GameObject go = Child(parent, typeof(T).Name, typeof(UIPanel), typeof(T));
		UIListView list = Child(go, "ListView", typeof(UIListView)).GetComponent<UIListView>();
		list.E_UI_DetilType = type;
		list.m_ItemPrefab = Child(list.gameObject, "Item", row);
		list.m_ItemPrefab.SetActive(false);
		typeof(T).GetField("ListView").SetValue(go.GetComponent<T>(), list);
		return go.GetComponent<T>();
	}

	// An item's detail panel: its seven rows, copies of the row preset, lie in a clipped panel.
	static UIEquipmentInfo_new ItemInfoPanel(GameObject parent)
	{
		UIEquipmentInfo_new info = Child(parent, "EquipInfo", typeof(UIEquipmentInfo_new)).GetComponent<UIEquipmentInfo_new>();
		info.ItemDataPreset = Child(info.gameObject, "ItemDataPreset", typeof(ItemInfoSlot), typeof(BoxCollider));
		info.ItemDataListRoot = Child(Child(info.gameObject, "Scroll", typeof(UIPanel)), "ItemDataListRoot").transform;
		return info;
	}
}
