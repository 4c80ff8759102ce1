/*
 * Switches the option window between tabs. Each click handler passes an OPTION_STEP value to
 * changeStep, which ignores a repeat of the current tab. Otherwise changeStep calls doActive,
 * which shows that tab's highlight sprite, plays the page sound and activates only the matching
 * contents object. currActiveStep holds the shown tab, and reset sets it to -1 so that the first
 * changeStep call is not skipped as a repeat.
 */
using UnityEngine;
using Distorted;

public partial class UIOption : UIObj
{
    public UISprite[] SelectMenuTabSpr;
	public UILabel[] MenuLabel;

	const int PAGEMOVE_SOUND_INDEX = 3;

	/// <summary>
	/// Index of the shown tab, compared against OPTION_STEP values cast to int.
	/// </summary>
	int currActiveStep;

	public void OnClickDefaultOptionSetting()
	{
		changeStep((int)OPTION_STEP.DEFAULT);		
	}

	public void OnClickGameOptionSetting()
	{
		changeStep((int)OPTION_STEP.GAME);
	}

	public void OnClickAutoHuntingOptionSetting()
	{
		changeStep((int)OPTION_STEP.AUTO_HUNTING);
	}

	public void OnClickQuestionUsSetting()
	{
		changeStep((int)OPTION_STEP.QUESTION_US);
	}

	public void OnClickAccountOptionSetting()
	{		
		changeStep((int)OPTION_STEP.ACCOUNT);
	}
    
    public void UpdateData()
    {
        // Looks up the auto hunting contents and refreshes its skills only when it has an
        // AutoHuntingOptionSetting component.
        AutoHuntingOptionSetting autoHuntingOption = FindCurrentActiveUIContents((int)OPTION_STEP.AUTO_HUNTING).GetComponent<AutoHuntingOptionSetting>();
        if(null != autoHuntingOption)
        {
            autoHuntingOption.UpdateAutoSKills();
        }
    }

	public override void Initialize(int depth)
	{		
		setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);


		// Runs after setData, so the window starts inactive with no tab chosen.
		reset();

		base.Initialize(depth);
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
	}

	public override void ActivateUI()
	{		
		setactivate(true);

		changeStep((int)OPTION_STEP.DEFAULT);

		base.ActivateUI();
	}

	public override void DeActivateUI()
	{
		setactivate(false);
		
		base.DeActivateUI();
	}

	void changeStep(int nextStep)
	{
		if(currActiveStep == nextStep)
		{
			return;
		}

		currActiveStep = nextStep;

		doActive(currActiveStep);
	}

	void doActive(int activeStep)
	{
        // Highlight sprites are matched by array position, so SelectMenuTabSpr must be ordered
        // like OPTION_STEP. For example, the value of GAME selects the sprite at that same index.
        for (int i = 0; i < SelectMenuTabSpr.Length; ++i)
        {
            if (i == activeStep)
            {
                setSelectMenuTabSpr(i, true);
            }
            else
            {
                setSelectMenuTabSpr(i, false);
            }
        }

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(PAGEMOVE_SOUND_INDEX);

		ActiveUIObjContentsOnlyOne(activeStep);
	}

	void setSelectMenuTabSpr(int index, bool isActive)
	{
		if(null != SelectMenuTabSpr)
		{
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectMenuTabSpr[index].gameObject);
		}
	}

	/// <summary>
	/// Fills the five tab captions by position and skips unassigned entries. MenuLabel must have at
	/// least five slots.
	/// </summary>
	void setMenulabel()
	{
		if (null == MenuLabel)
		{
			return;
		}

		if (null != MenuLabel [0])
		{
			UtilitySetting.SET_LABEL(MenuLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(208), Color.white);
		}

		if (null != MenuLabel [1])
		{
			UtilitySetting.SET_LABEL(MenuLabel[1], S03_DATA_OBJECT.Instance.GET_MESSAGE(209), Color.white);
		}

		if (null != MenuLabel [2])
		{
			UtilitySetting.SET_LABEL(MenuLabel[2], S03_DATA_OBJECT.Instance.GET_MESSAGE(251), Color.white);
		}

		if (null != MenuLabel [3])
		{
			UtilitySetting.SET_LABEL(MenuLabel[3], S03_DATA_OBJECT.Instance.GET_MESSAGE(428), Color.white);
		}

		if (null != MenuLabel [4])
		{
			UtilitySetting.SET_LABEL(MenuLabel[4], S03_DATA_OBJECT.Instance.GET_MESSAGE(210), Color.white);
		}
	}

	void reset()
	{
		currActiveStep = -1;
		setactivate(false);
	}


}
