/*
 * Shows and hides effect objects in response to events 2003 to 2006, which are registered only
 * while this component is enabled. Event 2003 shows the start effect, 2004 the loop, 2006 the end,
 * and 2005 hides start and loop.
 */
using UnityEngine;

public class YongpokjinObjectManager : MonoBehaviour {
	public GameObject Eff_Yongpokjin;

	public GameObject Eff_Yongpokjin_Start;
	public GameObject Eff_Yongpokjin_Loop;
	public GameObject Eff_Yongpokjin_End;

	void OnEnable()
	{
		BroadCastMessenger.AddListener(2003 , OnServer_DragonCombat_Occupation_Start);
		BroadCastMessenger.AddListener(2005 , OnServer_DragonCombat_Occupation_Fail);
		// Id 2004 is registered with the int signature, so it must be sent with
		// BroadCastMessenger<int>.Broadcast; the plain form would only log a mismatch.
		BroadCastMessenger<int>.AddListener(2004 , OnServer_DragonCombat_Occupation_RemainTime);
		BroadCastMessenger.AddListener(2006 , OnServer_DragonCombat_Occupation_Sucess);

		// The base effect is turned on at enable time when the world's occupation battle state is
		// 2.
		if((S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleState == 2) && (null != Eff_Yongpokjin))
		{
			Eff_Yongpokjin.gameObject.SetActive(true);
		}
	}

	void OnDisable()
	{
		// The same method groups make equal delegates, so these calls remove what OnEnable added.
		BroadCastMessenger.RemoveListener(2003 , OnServer_DragonCombat_Occupation_Start);
		BroadCastMessenger.RemoveListener(2005 , OnServer_DragonCombat_Occupation_Fail);
		BroadCastMessenger<int>.RemoveListener(2004 , OnServer_DragonCombat_Occupation_RemainTime);
		BroadCastMessenger.RemoveListener(2006 , OnServer_DragonCombat_Occupation_Sucess);
	}

	void OnServer_DragonCombat_Occupation_Start()
	{
		if(null != Eff_Yongpokjin_Start)
		{
			Eff_Yongpokjin_Start.gameObject.SetActive(true);
		}
	}

	void OnServer_DragonCombat_Occupation_Fail()
	{
		if(null != Eff_Yongpokjin_Start)
		{
			Eff_Yongpokjin_Start.gameObject.SetActive(false);
		}

		if(null != Eff_Yongpokjin_Loop)
		{
			Eff_Yongpokjin_Loop.gameObject.SetActive(false);
		}
	}

	void OnServer_DragonCombat_Occupation_RemainTime(int remainTime)
	{
		if(null != Eff_Yongpokjin_Loop)
		{
			Eff_Yongpokjin_Loop.gameObject.SetActive(true);
		}
	}

	void OnServer_DragonCombat_Occupation_Sucess()
	{
		if(null != Eff_Yongpokjin_End)
		{
			Eff_Yongpokjin_End.gameObject.SetActive(true);
		}
	}

}
