// The prefabs of the character and inventory menus.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterCharacter()
	{
	}
}
