// The prefabs of the shops, market and trade.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterShops()
	{
		UIPrefab("UIShop", () => Make("UIShop", typeof(UIPanel), typeof(UIShop)));
	}
}
