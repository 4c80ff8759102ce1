// The prefabs of party, friends and chat.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterSocial()
	{
	}
}
