// The prefabs of the zone's actions: the buff icons of the character panel, the common skill buttons.
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterActions()
	{
		// A buff icon (and its frame) for each buff row an avatar can hold (mSkillBuffInfo, 0 to 12).
		EngineHost.SetArrayLength(typeof(UIInGameCharacterInfo), "buffSkillIConSpr", 13);
		EngineHost.SetArrayLength(typeof(UIInGameCharacterInfo), "Obj_Buff", 13);
		// The common skill buttons: recovery, run and jump, a character's first three skills.
		EngineHost.SetArrayLength(typeof(UICommonSkill), "CommonSkills", 3);
	}
}
