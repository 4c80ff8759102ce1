// The prefabs of the shops, market and trade.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterShops()
	{
	}
}
