// The prefabs of the world: combat, skills, auto-hunt, death, zone changes.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterCombat()
	{
	}
}
