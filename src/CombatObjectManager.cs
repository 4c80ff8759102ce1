/*
 * Reacts to event 9001, which carries a level combat index. When the current index is non-negative
 * and matches, it restarts Anim and opens page 14 of the play scene's MainMenu in level combat
 * mode.
 */
using UnityEngine;

public class CombatObjectManager : MonoBehaviour {
	public Animation Anim;

	void OnEnable()
	{
		BroadCastMessenger<int>.AddListener(9001 , OnServer_LevelComBat_Start);
	}

	void OnDisable()
	{
		BroadCastMessenger<int>.RemoveListener(9001 , OnServer_LevelComBat_Start);
	}

	void OnServer_LevelComBat_Start(int combatIndex)
	{
		int i_LevelCombatIndex = UtilitySetting.Get_LevelCombatIndex();
		// A negative current index ignores the event.
		if( i_LevelCombatIndex >= 0)
		{
			if(i_LevelCombatIndex == combatIndex)
			{
				if(null != Anim)
				{
					Anim.Stop();
					Anim.Play();
				}

				UIObj uiObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY , "MainMenu");

				if(null != uiObj)
				{
					UIMainMenu uiMainMenu = uiObj.GetComponent<UIMainMenu>();

					if(null != uiMainMenu)
					{
						uiMainMenu.SetMenuClose();
						uiMainMenu.SetUICombatType(E_COMBAT_TYPE.LEVEL_COMBAT);
						uiMainMenu.SetMenuPage(14, 0);
					}
				}
			}

			// Runs for any non-negative current index, whether it matched or not.
			if(null != UIInGame.Instance)
			{
				UIInGame.Instance.CheckStartLevelBattle();
			}
		}
	}
}
