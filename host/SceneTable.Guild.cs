// The prefabs of guild, quests, attendance, ranking, mail, news and options.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterGuild()
	{
	}
}
