/*
 * Drives a character panel with three tabs (equipment, stat, skill), numbered 0, 1 and 2 and kept
 * in currActiveStep. Initialize caches the three content components and calls reset, which sets
 * the step to -1, so no tab counts as active until ActivateUI calls changeStep(0). doActive swaps
 * each tab's pair of buttons, turns the character camera on only for equipment, resets the chosen
 * content, and shows only that content. While the panel is enabled, broadcast messages feed it:
 * message 2201 collects gacha item indices, message 22 reports the result and empties the list,
 * and message 70 opens the recipe popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICharacterPanel : UIObj
{
	private UIGacha ui_Gacha = null;
	private UIRecipe uiRecipe = null;

	/// <summary>
	/// Passed to UIGacha.SetResultInfo together with the collected item indices.
	/// </summary>
	public int InvenIndex_Gacha;

	//label
	public UILabel EquipMentMenuLabel;//장착장비
	public UILabel StatMenuLabel;//스탯
	public UILabel SkillLabel;//스킬

	//button 좌우
	public GameObject[] EquipButton;//장착장비
	public GameObject[] StatButton;//스탯
	public GameObject[] SkillButton;//스킬

	//character model
	public CharacterCam CharModel;
	
	//ui contents
	UIEquiment_new equipMentContents;
	UIStat statContents;
	UISkill skillContents;

	//gacha data
	List<int> gachaItemList = new List<int>();

	/**
	 * 
	 * 현재 활성화된 하위 UI
	 * 
	 * */
	int currActiveStep = 0;

 

	public UIEquiment_new Equipment
	{
		get { return equipMentContents; }
	}

	public UIStat Stat
	{
		get { return statContents; }
	}

	public UISkill Skill
	{
		get { return skillContents; }
	}

	public void OnClickEquipMenu()
	{
		changeStep(0);
	}

	public void OnClickStatMenu()
	{
		changeStep(1);
	}

	public void OnClickSkillMenu()
	{
		changeStep(2);
	}

	//장비 슬롯 선택
	public void SetSelectEquipSlot(int currSelectSlotIndex)
	{ 		
		// Slot picks reach the equipment content only while tab 0 is active; after reset the step
		// is -1, so they are dropped.
		if( 0 != currActiveStep )
			return;

		if (null != equipMentContents)
		{ 
			equipMentContents.OnSelectSlotItem(currSelectSlotIndex);
		}
	}

	//캐릭터 데이터 갱신
	public void UpdateCharacterData()
	{ 
		if( null != statContents )
		{ 
			statContents.UpDataStatData();
		}
	}

	//장비 목록 갱신
	public void UpdateEquipmentInfo()
	{
		//캐릭터 앵글 1번으로 전환함.
		if( 0 == currActiveStep && gameObject.activeSelf && null != InGameManager.Instance)
		{//캐릭터 모델 정보 갱신.
			CharModel.SetActiveCharacterCamera1( true );
		}

		if (null != equipMentContents)
		{ 
			equipMentContents.UpdateEquipmentData();
		}
	}

	public void GetGachaItemInfo(ITEM_FACTOR itemInfo)
	{ 
		// Indices are kept in arrival order until the next result message or ActivateUI clears
		// them.
		gachaItemList.Add( itemInfo.mIndex );
	}

	public void CreateUIGachaPrefab( int result)
	{

		// Result 0 shows what was gained and result 2 reports a full bag; any other value only
		// clears the list.
		if ( result == 0 )
		{
			// Exactly three items open the gacha popup. A count of 1, 2 or 4 instead shows a
			// message that names only gachaItemList[0], and a count of 0 shows nothing.
			if (gachaItemList.Count == 3)
			{
				if (null == ui_Gacha)
				{
					string path = string.Empty;
					GameObject prefabObj = null;

					if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
					{
						path = "UIGacha";
					}
					else
					{
						path = "UIGacha";
					}

					prefabObj = AssetLoad.CreateUIPrefabLoad(path);
					prefabObj.transform.parent = this.transform;
					prefabObj.transform.localPosition = new Vector3(0, 0, -500f);
					prefabObj.transform.localRotation = Quaternion.identity;
					prefabObj.transform.localScale = Vector3.one;
					ui_Gacha = prefabObj.GetComponent<UIGacha>();

					if (null != ui_Gacha)
					{
						ui_Gacha.Init();
						ui_Gacha.SetResultInfo(gachaItemList, InvenIndex_Gacha);
					}
				}
				else
				{
					// The popup is created on the first use and then reused: it is initialized
					// again, reactivated, and given the new results.
					ui_Gacha.Init();
					ui_Gacha.gameObject.SetActive(true);
					ui_Gacha.SetResultInfo(gachaItemList, InvenIndex_Gacha);
				}
			}
			else if( 0 != gachaItemList.Count )
			{ 
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(string.Format( "{0}을 획득 하였습니다.", S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(gachaItemList[0]) ), Color.white );
			}
		}
		else if(result == 2 )	//가방 가득참.
		{ 
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( "행낭이 가득찼습니다.", Color.white);

			if( null != ui_Gacha )
			{
				ui_Gacha.OnClose();
			}
		}
		// Runs for every result value, so the next round starts with an empty list.
		gachaItemList.Clear();
	}

	public override void Initialize(int depth)
	{
		this.setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);

		// reset runs first, which turns the camera off, sets the menu labels and sets the step to
		// -1.
		reset();

		// Indices 0, 1 and 2 match the step numbers that doActive passes to
		// ActiveUIObjContentsOnlyOne.
		equipMentContents = FindCurrentActiveUIContents(0).GetComponent<UIEquiment_new>();
		statContents = FindCurrentActiveUIContents(1).GetComponent<UIStat>();
		skillContents = FindCurrentActiveUIContents(2).GetComponent<UISkill>();

		
		CharModel.Initialize1();

		base.Initialize(depth);

		
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
	}

	public override void ActivateUI()
	{
		this.setactivate(true);

		if( null != InGameManager.Instance)
		{ 
			CharModel.SetActiveCharacterCamera1( true );
		}

		// The panel always opens on the equipment tab, which also turns the character camera on
		// again.
		changeStep(0);
		gachaItemList.Clear();

		base.ActivateUI();
	}

	public override void DeActivateUI()
	{
		if( null != InGameManager.Instance)
		{ 
			CharModel.SetActiveCharacterCamera1( false );
		}

		this.setactivate(false);

		base.DeActivateUI();
	}

	///----------서브함수-------------
	void OnEnable()
	{
		// Each AddListener here has a matching RemoveListener in OnDisable, so enabling the panel
		// again does not register the handlers twice.
		BroadCastMessenger<int>.AddListener(22, CreateUIGachaPrefab);
		BroadCastMessenger<ITEM_FACTOR>.AddListener(2201, GetGachaItemInfo);
		BroadCastMessenger<int>.AddListener(70, CreateUIRecipe);
	}

	void OnDisable()
	{
		BroadCastMessenger<int>.RemoveListener(22, CreateUIGachaPrefab);
		BroadCastMessenger<ITEM_FACTOR>.RemoveListener(2201, GetGachaItemInfo);
		BroadCastMessenger<int>.RemoveListener(70, CreateUIRecipe);
	}



	void changeStep(int nextStep)
	{
		currActiveStep = nextStep;
		doActive(currActiveStep);
	}
	

    /// <summary>
    /// For the chosen tab, button [0] is shown with its tween restarted and button [1] is hidden;
    /// the other tabs get the reverse. A step that matches no branch, such as -1, still plays the
    /// sound and still calls ActiveUIObjContentsOnlyOne.
    /// </summary>
    protected void doActive(int activeStep)
    {
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        //기본 선택 처리
        if ( 0 == activeStep )//장착장비
        {
            OnButtonSetActive(EquipButton[0], true);
            EquipButton[1].SetActive(false);

            OnButtonSetActive(StatButton[0], false);
            StatButton[1].SetActive(true);

            OnButtonSetActive(SkillButton[0], false);
            SkillButton[1].SetActive(true);

			CharModel.SetActiveCharacterCamera1( true );

            if (null != equipMentContents)
            {
                equipMentContents.Reset(0);
            }
        }
		else if( 1 == activeStep ) //스탯
        {
            OnButtonSetActive(EquipButton[0], false);
            EquipButton[1].SetActive(true);

            OnButtonSetActive(StatButton[0], true);
            StatButton[1].SetActive(false);

            OnButtonSetActive(SkillButton[0], false);
            SkillButton[1].SetActive(true);

			CharModel.SetActiveCharacterCamera1( false );

            if (null != statContents)
            {
                statContents.Reset(0);
            }
        }
		else if( 2 == activeStep )//스킬
        {
            OnButtonSetActive(EquipButton[0], false);
            EquipButton[1].SetActive(true);

            OnButtonSetActive(StatButton[0], false);
            StatButton[1].SetActive(true);

            OnButtonSetActive(SkillButton[0], true);
            SkillButton[1].SetActive(false);

			CharModel.SetActiveCharacterCamera1( false );

            if (null != skillContents)
            {
                skillContents.Reset(0);
            }
        }

		ActiveUIObjContentsOnlyOne( activeStep );
    }

	//라벨 초기 세팅
	void setMenuEquipLabel()
	{
		if (null != EquipMentMenuLabel)
		{
			UtilitySetting.SET_LABEL(EquipMentMenuLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(121), Color.white);
		}
	}

	void setMenuStatLabel()
	{
		if (null != StatMenuLabel)
		{
			UtilitySetting.SET_LABEL(StatMenuLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(122), Color.white);
		}
	}

	void setMenuSkillLabel()
	{
		if (null != SkillLabel)
		{
			UtilitySetting.SET_LABEL(SkillLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(112), Color.white);
		}
	}

    /// <summary>
    /// When the object has a TweenPosition, hiding it disables the tween and moves the object back
    /// to tween.from. This makes the next show start from the same place, where ResetToBeginning
    /// replays the tween.
    /// </summary>
    void OnButtonSetActive(GameObject obj, bool isActive)
    {
        if (null == obj)
            return;

        TweenPosition tween = obj.GetComponent<TweenPosition>();

        if (null == tween)
        {
            obj.gameObject.SetActive(isActive);
        }
        else
        {
            obj.gameObject.SetActive(isActive);

            if (isActive)
            {
                tween.enabled = true;
                tween.ResetToBeginning();
            }
            else
            {
                tween.enabled = false;
                obj.transform.localPosition = tween.from;
            }
        }
    }

	// 레시피 정보 창 여는곳.
	void CreateUIRecipe(int itemIndex)
	{
		// The recipe popup is loaded once and kept; later messages only call ActivateUI with the
		// new item index.
		if (null == uiRecipe)
		{
			string path = string.Empty;
			GameObject prefabObj = null;

			if ( AssetBundleManager.Instance.ASSETBUNDLE_MODE )
			{
				path = "UI_Recipe";
			}
			else
			{
				path = "UI_Recipe";
			}

			prefabObj = AssetLoad.CreateUIPrefabLoad( path );
			prefabObj.transform.parent = this.transform;
			prefabObj.transform.localPosition = new Vector3(0, 0, -500f);
			prefabObj.transform.localRotation = Quaternion.identity;
			prefabObj.transform.localScale	  = Vector3.one;

			uiRecipe = prefabObj.GetComponent<UIRecipe>();
			uiRecipe.Init();
			uiRecipe.ActivateUI(itemIndex);
		}
		else
		{
			uiRecipe.ActivateUI(itemIndex);
		}
	}

	void reset()
	{
		// -1 matches no tab, so SetSelectEquipSlot does nothing and UpdateEquipmentInfo skips the
		// camera until changeStep runs.
		currActiveStep = -1;
		CharModel.SetActiveCharacterCamera1( false );

		setMenuStatLabel();
		setMenuEquipLabel();
		setMenuSkillLabel();

		this.setactivate(false);
	}
}
