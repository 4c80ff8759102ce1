/*
 * Builds the title scene's UI at startup and moves it between steps such as login, title,
 * character select and character create. Awake loads the character-select background, instantiates
 * six panel prefabs and registers each with UIController under a rising order depth, then picks
 * the first step. Every step change goes through changeStep, which fades the common panel in,
 * hides the previous step's UI, swaps the background, shows the new step's UI and fades out.
 * Panels must be registered before initialize, since it and bgChange look panels up by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using static UtilitySetting;

public class TitleController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so a later Awake of another TitleController replaces it.
    /// </summary>
    public static TitleController Instance;

    /// <summary>
    /// One background object per tribe, indexed by tribe number.
    /// </summary>
    public GameObject[] Obj_TribeBG;
    public Transform Character_Root;


    /// <summary>
    /// currStep is the step shown now and prevStep the one before it; reset starts both at NONE.
    /// </summary>
    private E_TITLESCENE_UI_TYPE currStep;
    private E_TITLESCENE_UI_TYPE prevStep;
    /// <summary>
    /// Depth handed to the next panel; starts at 1 and rises by one only for each panel that
    /// initializes.
    /// </summary>
    private int uiOrderDepth;

    private COMMONPanelUI commonPanelUI;

    //유니티 내장 함수..------------------------------------------------------------------------------------------------------
    void Awake()
    {
        Instance = this;

        // reset runs before the panel loads so depths start at 1.
        reset();

        loadCharacterSelectBG();

        // Panels register in this order, so with no failures BG gets depth 1 and COMMON depth 6.
        loadBGPanel();
        loadLOGINPanel();
        loadTITLEPanel();
        loadCHARSELECTPanel();
        loadCHARCREATEPanel();
        loadCOMMONPanel();

        // initialize runs last because it looks up the COMMON panel, and its first step change
        // looks up the BG panel.
        initialize();
    }

    //public function-----------------------------------------------------------------------------------------------------------

    public void ChangeTitleStep(int newStepIndex)
    {
        // Both overloads go through changeStep, so requesting the step already shown does nothing.
        changeStep(newStepIndex);
    }

    public void ChangeTitleStep(E_TITLESCENE_UI_TYPE nextStepType)
    {
        changeStep((int)nextStepType);
    }

    public void ChangeTribeBG(int _tribeidx)
    {
        // A null array or negative index changes nothing; an index at or past the length hides
        // every background. Example: with three entries, index 1 shows entry 1 and hides entries 0
        // and 2.
        if (Obj_TribeBG == null) return;
        if (_tribeidx <= -1) return;

        for(int i = 0; i < Obj_TribeBG.Length; i++)
        {
            if(Obj_TribeBG[i] != null)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT((i == _tribeidx), Obj_TribeBG[i]);
            }
        }
    }
    //private function------------------------------------------------------------------------------------------------------

    //changeStep() call after UIController.Instance != null
    private void initialize()
    {
        if (null != UIController.Instance)
        {
            // Cached once; if it stays null, every fade in changeStep and actStepAfter is skipped.
            commonPanelUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
        }

        // A negative changeCharacterStep starts at the TITLE step; any other value starts at
        // LOGIN.
        if(S01_GLOBAL_OBJECT.Instance.changeCharacterStep < 0)
        {
            // currStep is set to BG so changeStep's same-step check cannot skip the transition.
            currStep = E_TITLESCENE_UI_TYPE.BG;
            changeStep((int)E_TITLESCENE_UI_TYPE.TITLE);
        }    
        else
        {
			if (UtilitySetting.IsNetWorkSocketNull)
			{                
				// The flag is cleared so the error message shows only once.
				UtilitySetting.IsNetWorkSocketNull = false;
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("실행 중 오류가 발생하여 로그인 화면으로 전환 되었습니다.", Color.red);
			}
				
			// A different step first, as above, so changeStep shows the login panel.
			currStep = E_TITLESCENE_UI_TYPE.BG;
            changeStep( (int)E_TITLESCENE_UI_TYPE.LOGIN); //defalut login step..
        }
            
    }
    
    private void changeStep(int nextStep)
    {
        if((int)currStep == nextStep)
        {
            return;
        }

        if (null != commonPanelUI)
        {
            commonPanelUI.FADE_IN();
        }

        // prevStep is saved before currStep changes because actStepAfter hides prevStep's UI.
        prevStep = currStep;
        currStep = (E_TITLESCENE_UI_TYPE)nextStep;
            
        actStepAfter();
    }

    private void actStepAfter()
    {
        // NONE means no step was shown yet, so nothing needs hiding.
        if (prevStep != E_TITLESCENE_UI_TYPE.NONE)
        {
            if(null != UIController.Instance)
            {
                UIController.Instance.DeActiveSceneUI((int)prevStep);
            }
        }

        bgChange(currStep);

        int step = (int)currStep;

        if (null != UIController.Instance)
        {
            if (step == (int)E_TITLESCENE_UI_TYPE.TITLE)
            {
                S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND((int)GlobalEnumList.E_BGM_SOUND_TYPE.SCENE_BGM_04_MAIN, false);
            }

            UIController.Instance.ActiveSceneUI(step - 1); //enum list.. start = 1;
        }

        if (null != commonPanelUI)
        {
            commonPanelUI.FADE_OUT();
        }
    }

    /// <summary>
    /// The parameter shares the field's name; the switch reads the value passed in.
    /// </summary>
    private void bgChange(E_TITLESCENE_UI_TYPE currStep)
    {
        BGPanelUI bgUI = null;

        if(null != UIController.Instance)
        {
            bgUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(E_SCENE_TYPE.TITLE, "BG").CurrSceneUIObj.GetComponent<BGPanelUI>();
        }

        // Steps without a case, such as BG or COMMON, leave the background as it is.
        switch (currStep)
        {
            case E_TITLESCENE_UI_TYPE.LOGIN:
                if(null != bgUI)
                {
                    bgUI.ActivateUI();
                    bgUI.ChangeBgTexture(0);
                }
                break;
            case E_TITLESCENE_UI_TYPE.TITLE:
                if(null != bgUI)
                {
                    // Integer Range excludes its upper bound, so randNum is 1, 2 or 3, while LOGIN
                    // always uses texture 0.
                    int randNum =  UnityEngine.Random.Range(1,4);
                    bgUI.ActivateUI();
                    bgUI.ChangeBgTexture(randNum);   
                }
                break;
            case E_TITLESCENE_UI_TYPE.CHAR_CREATE:
                if(null != bgUI)
                {
                    bgUI.DeActivateUI();    //bg texture no change..
                }
                break;
            case E_TITLESCENE_UI_TYPE.CHAR_SELECT:
                if(null != bgUI)
                {
                    bgUI.DeActivateUI();     //bg texture no change..
                }
                break;
        }
    }

    private void loadBGPanel()
    {
        addUIControllerList(E_TITLESCENE_UI_TYPE.BG, loadUIPrefabObj("TITLE", "BGPanel"));
    }

    private void loadLOGINPanel()
    {
        addUIControllerList(E_TITLESCENE_UI_TYPE.LOGIN, loadUIPrefabObj("TITLE", "LOGINPanel"));
    }

    private void loadTITLEPanel()
    {
        addUIControllerList(E_TITLESCENE_UI_TYPE.TITLE, loadUIPrefabObj("TITLE", "TITLEPanel"));
    }

    private void loadCHARSELECTPanel()
    {
        addUIControllerList(E_TITLESCENE_UI_TYPE.CHAR_SELECT, loadUIPrefabObj("TITLE", "CHARSELECTPanel"));
    }

    private void loadCHARCREATEPanel()
    {
        addUIControllerList(E_TITLESCENE_UI_TYPE.CHAR_CREATE, loadUIPrefabObj("TITLE", "CHARCREATEPanel"));
    }

    private void loadCOMMONPanel()
    {
        addUIControllerList(E_TITLESCENE_UI_TYPE.COMMON, loadUIPrefabObj("TITLE", "COMMONPanel"));
    }

    private void loadCharacterSelectBG()
    {
        GameObject obj = AssetLoad.CreateUIPrefabLoad("CharacterSelectBG_Obj");
        UICharacterSelectBG_Obj bgscript = obj.GetComponent<UICharacterSelectBG_Obj>();
        Obj_TribeBG = new GameObject[bgscript.Tribe_Objs.Length];
        // Obj_TribeBG now refers to the script's own Tribe_Objs array, so ChangeTribeBG toggles
        // those objects directly.
        Obj_TribeBG = bgscript.Tribe_Objs;
        Character_Root = bgscript.CharacterRoot;
    }

    private GameObject loadUIPrefabObj(string path, string name)
    {
        // The prefab is loaded by name and parented under UIController with local position,
        // rotation and scale reset, so it sits at the UI root's origin.
        GameObject go = AssetLoad.CreateUIPrefabLoad(name) as GameObject;

        //set parent Ui RootPanel
        go.transform.parent = UIController.Instance.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;

        return go;
    }

    private void addUIControllerList(E_TITLESCENE_UI_TYPE type , GameObject go)
    {
        // A null object or missing panel component logs and returns before uiOrderDepth rises, so
        // the next panel reuses the depth: if LOGIN failed, TITLE would get 2.
        if(null== go)
        {
            Debug.LogError(" ERROR ADD UI CONTROLLER LIST() - GAMEOBJECT IS NULL ");
            return;
        }

        UIObj ui = null;
      
        switch (type)
        {
            case E_TITLESCENE_UI_TYPE.BG:
                {
                    ui = go.GetComponent<BGPanelUI>();
                }
                break;
            case E_TITLESCENE_UI_TYPE.LOGIN:
                {
                    ui = go.GetComponent<LOGINPanelUI>();
                }
                break;
            case E_TITLESCENE_UI_TYPE.TITLE:
                {
                    ui = go.GetComponent<TITLEPanelUI>();
                }
                break;
            case E_TITLESCENE_UI_TYPE.CHAR_SELECT:
                {
                    ui = go.GetComponent<CHARSELECTPanelUI>();
                }
                break;
            case E_TITLESCENE_UI_TYPE.CHAR_CREATE:
                {
                    ui = go.GetComponent<CHARCREATEPanelUI>();
                }
                break;
            case E_TITLESCENE_UI_TYPE.COMMON:
                {
                    ui = go.GetComponent<COMMONPanelUI>();
                }
                break;
        }

        if(null==ui)
        {
            Debug.LogError(" ERROR UIOBJ IS NULL");
            return;
        }

        // The panel is initialized even when UIController.Instance is null and it cannot be
        // registered.
        ui.Initialize(uiOrderDepth);

        if(null != UIController.Instance)
        {
            UIController.Instance.AddCurrentSceneUIPrefabs(ui);
        }

        ++uiOrderDepth;

    }

    private void reset()
    {
        prevStep = E_TITLESCENE_UI_TYPE.NONE;
        currStep = E_TITLESCENE_UI_TYPE.NONE;
        uiOrderDepth = 1;
    }
}
