/*
 * Drives the in-game heads-up display: it relays button presses to the input manager, opens the
 * main menu in its various pages, and keeps status icons in step with the shared global game
 * state. The UI is built by the parameterless Initialize, which runs reset and then MainMenuLoad.
 * The same reset runs again on each of four broadcast events while the object is enabled. While
 * enabled, a one-second repeating invoke re-evaluates the level-battle, occupation-buff and raid
 * icons, and Update counts down the run-button lockout. Most reads go through
 * S01_GLOBAL_OBJECT.Instance and the avatar at UtilitySetting.CURR_AVATAR_INDEX.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIInGame : UIObj
{
    /// <summary>
    /// Static handle assigned in Awake; when several instances wake, the last one assigned wins.
    /// SetActivateOutLawBtn goes through this field rather than through this.
    /// </summary>
    public static UIInGame Instance;

    public UIInGameCharacterInfo UICharacterInfo;
    public UIInGameMiniMap UIMiniMap;
    public UIInGameUseItem UIUseItem;
    public UIInGameSkill UISkillBtns;
    public UIInGameExp UIExp;
    public UIInGameInternetStatus UIInternetStatus;
    public UIInGameChat UIIngameChat;
    public UICommonSkill UICommonSKills;
    public MoveController MoveControl;
    public UIAutoCombat AutoCombat;
    public UIGuide Guide;

    public GameObject LevelCombatIcon;
    public GameObject ObjRaidIcon;
    public GameObject BtnWarp;

    public UIInGameActorInfo UIActorInfo;
    public UIPvp UIpvpInfo;

    public GameObject Grp_MenuIcons;
    public GameObject DragonCombatBuffIcon;

    public GameObject Obj_PremiumDungeon;

    //데이 골드
    public GameObject DayGold_Obj;
    public GameObject OffDayGold_Obj;
    public UIDayAttendance Obj_DayGoldPopup;

    public GameObject Obj_LevelBattleMenu;
    public GameObject Obj_CameraFixOff;

    public GameObject Btn_CameraFix2;
    public GameObject Obj_CameraFixOff_2;

    public UI_LEFT_MENU LeftTopMenu;

    public GameObject AutoBtn;
    public GameObject AttackBuffBtn;
    public GameObject[] RunBtns;

    public UILabel fpsLabel;
    /// <summary>
    /// Smoothed frame time in seconds, kept as a running average by UpdateFPS; it starts at zero.
    /// </summary>
    private float _deltaTime = 0.0f;
    private string _fps;

    /// <summary>
    /// Stays null until openMainMenu instantiates the menu prefab. Every shortcut handler branches
    /// on it: it reuses the live menu when one exists and creates one otherwise.
    /// </summary>
    public UIMainMenu Mainmenu { get; private set; }
    /// <summary>
    /// Only LoadCharacterPanle assigns this, and openMainMenu hands it to each new menu when it is
    /// set.
    /// </summary>
    private UICharacterPanel uiCharPanel;

    /// <summary>
    /// Index into InGameManager.Instance.Players of the current trade partner; -1 means no partner.
    /// </summary>
    private int tradePlayerIndex = -1;
    public int TradePlayerIndex { get { return tradePlayerIndex; } }

    /// <summary>
    /// While true, Update advances the run-button cooldown and OnClickLJump is ignored.
    /// updateRunBtnDelay clears it after three scaled seconds, and initializeInGameMainUI clears it
    /// too.
    /// </summary>
    public bool IsMassiveDmgHit;
    /// <summary>
    /// Scaled seconds elapsed since IsMassiveDmgHit was last seen true. It drives both the
    /// three-second timeout and the growth rate of the cooldown fill.
    /// </summary>
    private float isMassiveDmgHitDeltaT;

    public UIRaidBossStausBar UIRaidBossStatus;
    private void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        // The icon checks start at once and then repeat every second; the string name must match
        // CheckBattleIcon exactly, or Unity cannot find the method to invoke or cancel.
        InvokeRepeating("CheckBattleIcon", 0, 1f);
        // Each AddListener here has a matching RemoveListener in OnDisable. If the pairs stop
        // matching, a disabled HUD would keep running reset, or an event would register twice and
        // reset twice.
        BroadCastMessenger.AddListener((ushort)BroadCastEvent.TOWN_IN_OUT, reset);
        BroadCastMessenger.AddListener((ushort)BroadCastEvent.PLAY_IN_OUT, reset);
        BroadCastMessenger.AddListener((ushort)BroadCastEvent.CHARACTER_RESTRUCT_APPLY, reset);
        BroadCastMessenger.AddListener((ushort)BroadCastEvent.RESET_USER_INTERFACE, reset);
    }

    private void OnDisable()
    {
        // Stops the repeating icon check so it cannot run while the object is disabled.
        CancelInvoke("CheckBattleIcon");
        BroadCastMessenger.RemoveListener((ushort)BroadCastEvent.TOWN_IN_OUT, reset);
        BroadCastMessenger.RemoveListener((ushort)BroadCastEvent.PLAY_IN_OUT, reset);
        BroadCastMessenger.RemoveListener((ushort)BroadCastEvent.CHARACTER_RESTRUCT_APPLY, reset);
        BroadCastMessenger.RemoveListener((ushort)BroadCastEvent.RESET_USER_INTERFACE, reset);
    }

    private void Update()
    {
        // The cooldown runs only while the flag is set, so there is no per-frame cost otherwise.
        if(IsMassiveDmgHit)
            updateRunBtnDelay();
    }

    private void CheckBattleIcon()
    {
        // Each check reads global world state on its own and shows or hides just its own icon.
        CheckLevelCombat();
        CheckDragonBuff();
        CheckRaidIcon();
    }

    public void Initialize()
    {
        // reset must come before MainMenuLoad so the HUD sub-panels are initialized before the
        // menu prefab exists; MainMenuLoad then ensures Mainmenu is non-null for later shortcut
        // handlers.
        reset();
        MainMenuLoad();
    }

    private void MainMenuLoad()
    {
        // Builds the menu once on the character-info page and closes it straight away, so it is
        // ready ahead of the first button press.
        openMainMenu((int)UtilitySetting.eMainMenu_TYPE.CHARACTER_INFO);
        Mainmenu.SetMenuClose();
    }

    public void SetOpenInGameMainUI()
    {
        setactivate(true);
    }

    /// <summary>
    /// Plays the select sound, then shows the minimap page on the live menu, or creates the menu on
    /// that page when none exists yet.
    /// </summary>
    public void OpenMenuOnly()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);

        if (null != Mainmenu)
        {
            Mainmenu.SetMinimapOpen();
        }
        else
        {
            openMainMenu((int)UtilitySetting.eMainMenu_TYPE.MINI_MAP);
        }
    }

    public void OpenMainMenu()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);

        if (null != Mainmenu)
        {
            // _MAX serves as the "no page open" value, which makes this a toggle: the menu opens
            // when nothing is showing and closes otherwise.
            if (Mainmenu.CurrActiveMenuType == UtilitySetting.eMainMenu_TYPE._MAX)
            {
                Mainmenu.SetMenuOpen();
            }
            else
            {
                Mainmenu.SetMenuClose();
            }
        }
        else
        {
            openMainMenu((int)UtilitySetting.eMainMenu_TYPE.CHARACTER_INFO);
        }
    }

    public void OpenQuestList()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);

        // The HUD is hidden before the quest page opens, so the menu is not drawn over the in-game
        // controls.
        setactivate(false);
        if (null != Mainmenu)
        {
            Mainmenu.SetShortCutQuestListMenuOpen();
        }
        else
        {
            openMainMenu((int)UtilitySetting.eMainMenu_TYPE.QUEST);
        }
    }

    public void VehicleBoarding()
    {

    }

    public void OpenSkillMenu()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);

        setactivate(false);
        if (null != Mainmenu)
        {
            Mainmenu.SetShortCutSkillMenuOpen();
        }
        else
        {
            openMainMenu((int)UtilitySetting.eMainMenu_TYPE.SKILL);
        }
    }

    public void OnClickSkillPageL()
    {
        // The left arrow sends 1 and the right arrow sends 0; UISkillBtns interprets these values.
        if (null != UISkillBtns)
            UISkillBtns.OnSkillChange(1);
    }

    public void OnClickSkillPageR()
    {
        if (null != UISkillBtns)
            UISkillBtns.OnSkillChange(0);
    }

    public void OnClick_R_MENU_OPEN()
    {

    }

    public void OnClick_L_MENU_OPEN()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (null != LeftTopMenu)
            LeftTopMenu.OnOpenMenu();

    }

    public void OnClickNormalATTACK()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_NORMAL_ATK();
        }
    }

    public void OnClickLJump()
    {
        // While the lockout is active the long jump is dropped without sound or input; the short
        // jump below has no such guard.
        if (IsMassiveDmgHit)
            return;
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_LJUMP();
        }
    }

    public void OnClickSJump()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_SJUMP();
        }
    }

    public void OnClickItemPickUp()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_PICKUP();
        }
    }

    /// <summary>
    /// This and the other emotion handlers share one pattern: play the select sound, then forward
    /// the action only when an InputManager exists.
    /// </summary>
    public void OnClickEmotionGreet()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_GREET();
        }
    }
    public void OnClickEmotionChargeSign()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_CHARGE_SIGN();
        }
    }
    public void OnClickEmotionCheer()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_CHEER();
        }
    }
    public void OnClickEmotionSitDown()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_SITDOWN();
        }
    }
    public void OnClickEmotionDrink()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_DRINK();
        }
    }

    public void OnClickAutoCombat()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_AUTOCOMBAT();
        }
    }

    public void OnClickGuide()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        if (null != Guide)
        {
            // Toggles the guide panel. initializeInGameMainUI relies on this toggle to show the
            // guide on a first run.
            if (!Guide.gameObject.activeSelf)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Guide.gameObject);
            }
            else if (Guide.gameObject.activeSelf)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Guide.gameObject);
            }
        }
    }

    public void OnClickBuffSkill()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        bool hasBuff = false;
        // Walks the rows of the avatar's skill table and checks column 0 of each; the loop runs
        // Length / 2 times. A match on either the tribe-and-weapon buff index or the tribe's
        // common buff index counts as learned.
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2; i++)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] == S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))
            {
                hasBuff = true;
                break;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] == S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))
            {
                hasBuff = true;
                break;
            }
        }

        // When neither buff is in the table, a message is shown and no input is sent.
        if(!hasBuff)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("습득하지 않은 무공은 사용할 수 없습니다.");
            return;
        }

        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_BUFFSKILL();
        }
    }

    public void OnClick_HighclassBuffSkill()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        bool hasBuff = false;
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2; i++)
        {
            // Unlike OnClickBuffSkill, this accepts either of two fixed skill ids and does not
            // depend on tribe or weapon.
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] == 83 ||
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] == 105)
            {
                hasBuff = true;
                break;
            }
        }

        if (!hasBuff)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("습득하지 않은 무공은 사용할 수 없습니다.");
            return;
        }

        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_HIGH_BUFFSKILL();
        }
    }

    public void OnClickChargingSKill()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        // The tribe's damage-skill index is looked up from the first entry of mTribe, and then
        // only membership in the learned-skill info is tested.
        int damageSkillIndex = S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
        bool hasBuff = UtilitySetting.IsContainNetSkillInfo(damageSkillIndex);

        if (!hasBuff)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("습득하지 않은 무공은 사용할 수 없습니다.");
            return;
        }

        if (InputManager.Instance != null)
        {
            InputManager.Instance.ACT_CHARGINGSKILL();
        }
    }

    public void OnClickShortCutCharacterMenu()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        setactivate(false);
        if (null != Mainmenu)
        {
            Mainmenu.SetShortCutCharacterMenuOpen();
        }
        else
        {
            // When the menu has to be created, the START shortcut flag is passed so the new menu
            // opens in shortcut mode on the requested page; the other shortcut handlers do the
            // same.
            openMainMenu((int)UtilitySetting.eMainMenu_TYPE.CHARACTER_INFO, (int)GAME_SHORTCUT_FLAG.START);
        }
    }

    public void OnClickShortCutInvenMenu()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        setactivate(false);
        if (null != Mainmenu)
        {
            Mainmenu.SetShortCutInventoryMenuOpen();
        }
        else
        {
            openMainMenu((int)UtilitySetting.eMainMenu_TYPE.INVENTORY, (int)GAME_SHORTCUT_FLAG.START);
        }
    }

    public void OnClickShortCutSkillMenu()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        setactivate(false);
        if (null != Mainmenu)
        {
            Mainmenu.SetShortCutSkillMenuOpen();
        }
        else
        {
            openMainMenu((int)UtilitySetting.eMainMenu_TYPE.SKILL, (int)GAME_SHORTCUT_FLAG.START);
        }
    }

    public void OnClickShortCutShopMenu()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        setactivate(false);
        if (null != Mainmenu)
        {
            Mainmenu.SetShortCutShopMenuOpen();
        }
        else
        {
            openMainMenu((int)UtilitySetting.eMainMenu_TYPE.PREMIUM_SHOP, (int)GAME_SHORTCUT_FLAG.START);
        }
    }
    public void OnClickPartyMatching()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        setactivate(false);
        if (null != Mainmenu)
        {
            // This handler and SetActiveTradeInfo open the same trade-registration page, but only
            // SetActiveTradeInfo records a trade partner first.
            Mainmenu.OpenTradeInven();
        }
        else
        {
            openMainMenu((int)UtilitySetting.eMainMenu_TYPE.TRADE_REGIST, (int)GAME_SHORTCUT_FLAG.START);
        }
    }

    public void OnClickOutlaw()
    {
        // The popup type is chosen from the current outlaw state: 0 opens the PEACE popup, and any
        // other value opens the CRIMINAL popup. onCallbackConfirm later requests the opposite
        // state.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState == 0)
        {
            UIController.Instance.OutLawPopupOpen((int)LocalDataObject.E_OUTLAW_STATE.PEACE, new Action(onCallbackConfirm), new Action(onCallbackCancel));
        }
        else
        {
            UIController.Instance.OutLawPopupOpen((int)LocalDataObject.E_OUTLAW_STATE.CRIMINAL, new Action(onCallbackConfirm), new Action(onCallbackCancel));
        }
    }

    public void OnClickLogOut()
    {
        // Loads the login scene directly, without the auto-move cleanup or change-character step
        // that onCallbackChangeCharacterConfirm performs.
        SceneManager.LoadScene("M02_LOGIN");
    }


    public void SetActivateOutLawBtn(int outlawState)
    {
        if (null != InGameManager.Instance)
        {
            // State 0 puts the game manager in peace mode and sets its auto-combat state to true;
            // any other value switches to CAO mode and leaves auto-combat as it was.
            if (outlawState == 0)
            {
                InGameManager.Instance.IsCao = false;
                InGameManager.Instance.pvpMode = InGameManager.PVPMODE.PEACE;
                InGameManager.Instance.mAUTO_COMBAT_STATE = true;
            }
            else
            {
                InGameManager.Instance.IsCao = true;
                InGameManager.Instance.pvpMode = InGameManager.PVPMODE.CAO;
            }
        }

        if (null != Instance)
        {
            // The auto-combat action is then sent through the static instance, with a select
            // sound, followed by a broadcast so listeners can refresh for the new outlaw state.
            Instance.OnClickAutoCombat();
        }

        BroadCastMessenger.Broadcast((ushort)BroadCastEvent.CHARACTER_OUTLAW_APPLY);
    }

    public void SetActiveTradeInfo(int tObjectServerIndex, int tObjectUniqueNumber)
    {
        // The target's server index and unique number are stored globally first, so other systems
        // can see the trade target even when no local player matches.
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = tObjectServerIndex;
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = tObjectUniqueNumber;

        // Both identifiers must match. If no player matches, tradePlayerIndex keeps its previous
        // value, which is -1 after CloseTradeInfo or at start.
        for (int i = 0; i < InGameManager.Instance.Players.Length; i++)
        {
            if (InGameManager.Instance.Players[i].ObjectIndex == tObjectServerIndex &&
                InGameManager.Instance.Players[i].UniqueNumber == tObjectUniqueNumber)
            {
                tradePlayerIndex = i;
                break;
            }
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)UI_SOUND.SELECT);
        setactivate(false);
        if (null != Mainmenu)
        {
            Mainmenu.OpenTradeInven();
        }
        else
        {
            openMainMenu((int)UtilitySetting.eMainMenu_TYPE.TRADE_REGIST, (int)GAME_SHORTCUT_FLAG.START);
        }
    }

    public void CloseTradeInfo()
    {
        // The global target is cleared every time. The trade panel reset and the menu close run
        // only when a main menu exists.
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = -1;
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = -1;

        if (null != Mainmenu)
        {
            // Looks up the active UITrade object in the PLAY scene by name and, if it is found,
            // resets that trade window before the menu closes.
            var temp = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade");

            if (null != temp)
            {
                UITrade findComponent = temp.CurrSceneUIObj.GetComponent<UITrade>();
                if (null != findComponent)
                {
                    findComponent.Reset();
                }
            }

            Mainmenu.SetMenuClose();
        }
        tradePlayerIndex = -1;
    }

    public void OnClickLevelCombatIcon()
    {
        // Entry is refused while the second kill-point counter is positive, and the message is
        // shown instead of any request.
        if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[1] > 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("공적 상태일 때는 입장이 불가능합니다.");
            return;
        }

        onCallbackLevelCombat_ResponseOk();
    }

    public void ActiveAutoButton(bool val)
    {
        // Unlike autoBtnOpenMenu, this sets the button's visibility directly from the argument.
        AutoBtn.gameObject.SetActive(val);
    }

    public void ActiveTopRightMenu(bool val)
    {
        // The minimap and the top-right menu icons are always shown or hidden together.
        UIMiniMap.gameObject.SetActive(val);
        Grp_MenuIcons.gameObject.SetActive(val);
    }

    public void OnClickCamFixRotBtn()
    {
        if (null != InGameManager.Instance && null != InGameManager.Instance.MainCamera)
        {
            // SetFixCameraMode flips the camera's fixed-rotation mode; the new state is then read
            // back from IsFixedRotateY and used to show the "fix off" overlay.
            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().SetFixCameraMode();
            bool value = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().IsFixedRotateY;

            Obj_CameraFixOff.SetActive(value);

            if (value)
            {
                // Only when fixing is switched on are the current distance and rotation captured
                // into the globals and saved.
                S12_CAMERA_OBJECT cam = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>();

                if (null != cam)
                {
                    S01_GLOBAL_OBJECT.Instance.currCamDist = cam.CurrentDistance;
                    S01_GLOBAL_OBJECT.Instance.preservedCamData = cam.CurrentRotation;
                }

                //저장
                PlayerPrefs.SetFloat($"CAM_ROT_Y_{PlayerPrefs.GetInt("SERVER_IDX", 0)}_{UtilitySetting.CURR_AVATAR_INDEX}", S01_GLOBAL_OBJECT.Instance.preservedCamData.y);
                PlayerPrefs.SetFloat($"CAM_DIST_{PlayerPrefs.GetInt("SERVER_IDX", 0)}_{UtilitySetting.CURR_AVATAR_INDEX}", S01_GLOBAL_OBJECT.Instance.currCamDist);
            }

            // Stores the fixed or free state as 1 or 0 under the key exactly as spelled here, so
            // any reader must use the same spelling.
            PlayerPrefs.SetInt("CAM_FIX_ENALBE", value == true ? 1 : 0);
        }
    }

    public void OnClickCamFixRotBtn2()
    {
        if (null != InGameManager.Instance && null != InGameManager.Instance.MainCamera)
        {
            // Same toggle for the second camera button shown in boss rooms; it updates only its
            // own overlay and saves nothing to PlayerPrefs.
            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().SetFixCameraMode();
            bool value = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().IsFixedRotateY;

            Obj_CameraFixOff_2.SetActive(value);
        }
    }


    public void Onclick_ChangeTarget()
    {
        if (null != InGameManager.Instance)
        {
            InGameManager.Instance.SetMenuTarget();
        }
    }

    public override void Initialize(int depth)
    {
        // The scene type and game object are registered before base initialization so the base
        // UIObj sets up with PLAY-scene data.
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);
        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        base.ActivateUI();
    }

    public override void DeActivateUI()
    {
        base.DeActivateUI();
    }

    /// <summary>
    /// Runs on every reset. Each sub-panel is initialized only when it is assigned, then the warp
    /// button, the damage lockout, the guide, the camera overlay and the premium and day-gold icons
    /// are refreshed.
    /// </summary>
    private void initializeInGameMainUI()
    {
        if (null != UICharacterInfo)
        {
            UICharacterInfo.InitializeSetData();
        }

        if (null != UIUseItem)
        {
            UIUseItem.InitializeSetData();
        }

        if (null != UISkillBtns)
        {
            UISkillBtns.InitializeSetData();
        }

        if (null != UIExp)
        {
            UIExp.InitialzeSetData();
        }

        if (null != UIIngameChat)
        {
            UIIngameChat.Initialize();
        }

        if (null != UIMiniMap)
        {
            UIMiniMap.Initialize();
        }

        if (null != UICommonSKills)
        {
            UICommonSKills.Initialize();
        }

        if (null != UIActorInfo)
        {
            UIActorInfo.Initialize();
        }

        if (null != UIpvpInfo)
        {
            UIpvpInfo.Initialize();
        }

        if (null != AutoCombat)
        {
            AutoCombat.Init();
        }

        if (null != Guide)
        {
            Guide.Init();
        }

        if (null != LeftTopMenu)
        {
            LeftTopMenu.Initialize();
        }

        if (null != UIRaidBossStatus)
        {
            UIRaidBossStatus.Initialize();
        }

        // Refreshes the warp button from the current zone and inventory; see IsShowWarpBtnActive.
        IsShowWarpBtnActive();

        // Clears any active run-button lockout so it does not carry over across a reset.
        IsMassiveDmgHit = false;
        isMassiveDmgHitDeltaT = 0f;

        // A stored value of 0 (also the default when the key is missing) shows the guide and
        // starts its tutorial check.
        if (PlayerPrefs.GetInt("GuideTutoial", 0) == 0)
        {
            OnClickGuide();
            Guide.CheckTutorial();
        }

        // The overlay is synced with the camera's current fixed state so the HUD matches the
        // restored camera mode after a reset.
        if (null != InGameManager.Instance && null != InGameManager.Instance.MainCamera && null != InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>())
        {
            bool value = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().IsFixedRotateY;
            Obj_CameraFixOff.SetActive(value);
        }

        Check_Premium();
    }

    /// <summary>
    /// A lighter refresh than initializeInGameMainUI: it re-reads item slots, resets skill buttons,
    /// minimap and PvP info, and re-checks the premium icons.
    /// </summary>
    public void ResetInGameMainUI()
    {
        if (null != UIUseItem)
        {
            UIUseItem.InitializeSetData();
        }

        if (null != UISkillBtns)
        {
            UISkillBtns.Reset();
        }

        if (null != UIMiniMap)
        {
            UIMiniMap.Reset();
            if (null != InGameManager.Instance)
            {
                // The minimap layout is rebuilt from the current map's terrain size.
                UIMiniMap.ResetPosition(InGameManager.Instance.MapObject.GetComponent<S13_MAP_OBJECT>().GetTerrainSize());
            }
        }

        if (null != UIpvpInfo)
        {
            UIpvpInfo.Reset();
        }

        Check_Premium();
    }

    private void autoBtnOpenMenu(bool isActive)
    {
        if (null != AutoBtn)
        {
            // The visibility is inverted: the auto button hides while the menu is active and shows
            // when it is not.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(!isActive, AutoBtn);
        }
    }

    private void activeAttackBuffBtnEnable(bool isActive)
    {
        if (null != AttackBuffBtn)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, AttackBuffBtn);
        }
    }

    private void openMainMenu(int type, int isShortcut = 0)
    {
        // The new menu is parented to this object's parent, so it is a sibling of the HUD; the
        // local position, rotation and scale are reset so it lines up under that parent.
        GameObject tempMainMenuObj = AssetLoad.CreateUIPrefabLoad("MainMenu");
        tempMainMenuObj.transform.parent = transform.parent;
        tempMainMenuObj.transform.localPosition = Vector3.zero;
        tempMainMenuObj.transform.localRotation = Quaternion.identity;
        tempMainMenuObj.transform.localScale = Vector3.one;

        Mainmenu = tempMainMenuObj.GetComponent<UIMainMenu>();
        // The menu initializes with the depth of its own UIPanel before a page is selected;
        // isShortcut defaults to 0 for the non-shortcut paths.
        Mainmenu.Initialize(tempMainMenuObj.GetComponent<UIPanel>().depth);
        Mainmenu.SetMenuPage(type, isShortcut);

        if (null != UIController.Instance)
        {
            // Registering the menu with the controller lets scene-wide lookups, such as the
            // UITrade search in CloseTradeInfo, find it.
            UIController.Instance.AddCurrentSceneUIPrefabs(Mainmenu);
            // The character panel handed over is null unless LoadCharacterPanle ran earlier; a null
            // one would make the menu drop the panel it has just opened, which then stays shown.
            if (null != uiCharPanel)
                tempMainMenuObj.GetComponent<UIMainMenu>().AddLoadCharacterPanel(uiCharPanel);
        }

        // The guide is reset each time a menu is created.
        if (null != Guide)
        {
            Guide.ResetGuide();
        }
    }

    private void openRootMenu(bool isOpenRootMenu, UISprite rootMenuIconBG)
    {
        // A null sprite is ignored. Otherwise the icon is mirrored by the sign of its x scale: 1
        // when open, -1 when closed; y and z are kept.
        if (null == rootMenuIconBG) return;

        Vector3 currScale = rootMenuIconBG.transform.localScale;

        if (isOpenRootMenu == true)
        {
            currScale.x = 1;
        }
        else
        {
            currScale.x = -1;
        }

        rootMenuIconBG.transform.localScale = currScale;
    }

    public void IsShowWarpBtnActive()
    {
        if (null != BtnWarp)
        {
            bool value = false;

            // In zone 22 and in zones 70 through 72 the warp button is hidden whatever the
            // inventory holds.
            if (22 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER ||
                (70 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER &&
                72 >= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER))
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(value, BtnWarp);
                return;
            }

            for (int count = 0; count < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++count)
            {
                // Only the first mInventoryInfoSize slots are examined; later slots in the array
                // are skipped.
                if (count >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                    continue;

                // The button shows when any examined slot holds one of three fixed item indexes;
                // the first match ends the search.
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[count].mIndex == 1050 ||
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[count].mIndex == 1030 ||
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[count].mIndex == 1041)
                {
                    value = true;
                    break;
                }
            }
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(value, BtnWarp);
        }
    }
    #region Callback
    /// <summary>
    /// This is the broadcast handler for town, play, restructure and UI-reset events. The movement
    /// controller is reset before the HUD panels.
    /// </summary>
    private void reset()
    {
        if (null != MoveControl)
        {
            MoveControl.Initialize();
        }
        initializeInGameMainUI();
    }

    private void onCallbackConfirm()
    {
        // The request sent is the opposite of the current state: 0 asks for 1 and any other value
        // asks for 0.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState == 0)
        {
            // 무법자로 전환
            if (S02_NETWORK_OBJECT.Instance.T_OUTLAW_STATE(1))
            {
                Debug.Log("UIIngame::onCallbackConfirm(1) 전송실패.");
            }
        }
        else
        {
            // 평화적인 캐릭터로 전환
            if (S02_NETWORK_OBJECT.Instance.T_OUTLAW_STATE(0))
            {
                Debug.Log("UIIngame::onCallbackConfirm(0) 전송실패.");
            }
        }

        if (null != UIController.Instance)
        {
            UIController.Instance.ClearPopup();
        }
    }

    private void onCallbackCancel()
    {
        UIController.Instance.ClearPopup();
    }
    #endregion

    public void OnClickCharacterChange()
    {
        if (null != UIController.Instance)
        {
            // A confirm/cancel popup with an empty message is shown; confirming leads to
            // onCallbackChangeCharacterConfirm.
            UIController.Instance.SetActiveQAPopup((int)UtilitySetting.E_QA_POPUP_TYPE.RESPONSE_OK_CANCEL, string.Empty, onCallbackChangeCharacterConfirm, onCallbackChangeCharacterCancel);
        }
    }

    private void onCallbackChangeCharacterConfirm()
    {
        //자동이동상태이면 셋팅을 꺼준다.
        if (S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE)
        {
            S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE = false;
            S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_SORT = 0;
            S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_ZONE_NUMBER = 0;
            S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_NPC_INDEX = 0;
            for (int count = 0; count < S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO.Length; ++count)
            {
                S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_DEST_COORD_INFO[count] = 0;
            }
        }

        // The change-character step is set before the login scene loads, so it is already in place
        // when that scene starts.
        S01_GLOBAL_OBJECT.Instance.changeCharacterStep = 1;
        SceneManager.LoadScene("M02_LOGIN");
    }

    private void onCallbackChangeCharacterCancel()
    {
        if (null != UIController.Instance)
        {
            UIController.Instance.ClearPopup();
        }
    }

    private void LoadCharacterPanle()
    {
        // Loads the character panel prefab under the UIController and resets its local transform.
        // The panel it stores is what openMainMenu passes to each new menu.
        GameObject charobj = AssetLoad.CreateUIPrefabLoad("UICharacter_new");
        if (null != charobj)
        {
            charobj.transform.parent = UIController.Instance.transform;
            charobj.transform.localPosition = Vector3.zero;
            charobj.transform.localRotation = Quaternion.identity;
            charobj.transform.localScale = Vector3.one;
        }

        uiCharPanel = charobj.GetComponent<UICharacterPanel>();
        uiCharPanel.Initialize(uiCharPanel.GetComponent<UIPanel>().depth);
    }

    private void updateRunBtnDelay()
    {
        // Time is scaled by the global delta factor, so the three-second lockout runs in scaled
        // time rather than wall time.
        isMassiveDmgHitDeltaT += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
        if (isMassiveDmgHitDeltaT >= 3f)
        {
            IsMassiveDmgHit = false;
            isMassiveDmgHitDeltaT = 0f;
        }
        else 
        {
            // Each of the two run buttons has a cooldown sprite as its first child. If the first
            // button lacks a UISprite, the method returns before the second is updated.
            if (null != RunBtns[0].transform.GetChild(0).gameObject)
            {
                UISprite bgCoolDown = RunBtns[0].transform.GetChild(0).GetComponent<UISprite>();
                if (null == bgCoolDown) return;


                // Once the fill reaches 1.15 it is set back to 1.1; below that it grows by
                // deltaTime times a third of the elapsed lockout. For example, 1.5 s into the
                // lockout with a 0.02 s frame, the fill rises by 0.02 × 0.5 = 0.01, so it fills
                // faster as the lockout goes on.
                if (bgCoolDown.fillAmount >= 1.15f)
                {
                    bgCoolDown.fillAmount = 1.1f;
                }
                else
                {
                    bgCoolDown.fillAmount += Time.deltaTime * (isMassiveDmgHitDeltaT * 0.3333f);
                }
            }

            if (null != RunBtns[1].transform.GetChild(0).gameObject)
            {
                UISprite bgCoolDown = RunBtns[1].transform.GetChild(0).GetComponent<UISprite>();
                if (null == bgCoolDown) return;

                if (bgCoolDown.fillAmount >= 1.15f)
                {
                    bgCoolDown.fillAmount = 1.1f;
                }
                else
                {
                    bgCoolDown.fillAmount += Time.deltaTime * (isMassiveDmgHitDeltaT * 0.3333f);
                }
            }
        }
    }

    private void CheckLevelCombat()
    {
        // Inside the boss-room zone range the level-battle icon is always hidden.
        if ((int)UtilitySetting.MAP_NAME.BOSSROOM <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER &&
        (int)UtilitySetting.MAP_NAME.BOSSROOM__72 >= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER)
        {
            LevelCombatIcon.gameObject.SetActive(false);
            return;
        }

        // A negative index means there is no level battle for this character, so the icon stays
        // hidden.
        int levelCombatIndex = UtilitySetting.Get_LevelCombatIndex();

        if(levelCombatIndex < 0)
        {
            LevelCombatIcon.gameObject.SetActive(false);
            return;
        }

        // The icon shows only when the battle state is 1 and the battle time lies between EXIST
        // and TIMEOUT_END inclusive; onCallbackLevelCombat_ResponseOk applies the same test before
        // sending the request.
        if (S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeLevelBattleState[levelCombatIndex] != 1 ||
            S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeLevelBattleTime[levelCombatIndex] < (sbyte)UtilitySetting.LEVEL_COMBAT_TIME.EXIST ||
            S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeLevelBattleTime[levelCombatIndex] > (sbyte)UtilitySetting.LEVEL_COMBAT_TIME.TIMEOUT_END)
        {
            LevelCombatIcon.gameObject.SetActive(false);
        }
        else
        {
            LevelCombatIcon.gameObject.SetActive(true);
        }
    }

    //점령전 시간이 활성화 되어있는 체크
    private void CheckDragonBuff()
    {
        S01_GLOBAL_OBJECT globalObj = S01_GLOBAL_OBJECT.Instance;

        // A negative remaining time until the occupation-battle reward time hides the buff icon
        // outright.
        if (UtilitySetting.SetRemainTime(globalObj.mG_WORLD_INFO.mTribeOccupationBattleRewardTime).TotalSeconds < 0)
        {
            DragonCombatBuffIcon.SetActive(false);
            return;
        }

        // Otherwise the buff icon shows only when the avatar's first tribe entry equals the tribe
        // that won the occupation battle.
        if (globalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == globalObj.mG_WORLD_INFO.mTribeOccupationBattleWinTribe)
        {
            DragonCombatBuffIcon.SetActive(true);
        }
        else
        {
            DragonCombatBuffIcon.SetActive(false);
        }
    }

    public void CheckActiveMiniMap()
    {
        int curr_zone_number = S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER;
        // In the boss-room range the top-right menu, warp button and left menu are hidden, and the
        // second camera button and the level-battle menu are shown. In the novice valley only the
        // warp button is hidden; other zones change nothing here.
        if ((int)UtilitySetting.MAP_NAME.BOSSROOM <= curr_zone_number &&
            (int)UtilitySetting.MAP_NAME.BOSSROOM__72 >= curr_zone_number)
        {
            ActiveTopRightMenu(false);
            BtnWarp.gameObject.SetActive(false);

            Btn_CameraFix2.gameObject.SetActive(true);
            LeftTopMenu.gameObject.SetActive(false);
            Obj_LevelBattleMenu.SetActive(true);
        }
        else if ((int)UtilitySetting.MAP_NAME.NOVICE_VALLEY == curr_zone_number)
        {
            BtnWarp.gameObject.SetActive(false);
        }
    }

    public void CheckStartLevelBattle()
    {
        // Hides the level-battle menu and the warp button once the battle starts.
        Obj_LevelBattleMenu.SetActive(false);
        BtnWarp.gameObject.SetActive(false);
    }

    private void onCallbackLevelCombat_ResponseOk()
    {
        int levelCombatIndex = UtilitySetting.Get_LevelCombatIndex();

        if(levelCombatIndex < 0)
        {
            return;
        }

        if (S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeLevelBattleState[levelCombatIndex] != 1 ||
            S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeLevelBattleTime[levelCombatIndex] < (sbyte)UtilitySetting.LEVEL_COMBAT_TIME.EXIST ||
            S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeLevelBattleTime[levelCombatIndex] > (sbyte)UtilitySetting.LEVEL_COMBAT_TIME.TIMEOUT_END)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("지금은 참가할 수 없습니다.");
            return;
        }

        // The zone request for the level battle is sent with 0 as its second argument; the raid
        // request instead passes a zone index.
        S02_NETWORK_OBJECT.Instance.T_ZONE_1((int)E_ZONE_KEY.LEVEL_BATTLE, 0);
    }

    private void onCallbackPvpResponse_Cancel()
    {
        if (UIController.Instance != null)
        {
            UIController.Instance.ClearPopup();
        }
    }


    private void UpdateFPS()
    {
        // Exponential moving average with weight 0.1. For example, a 0.020 s average and a 0.030 s
        // frame give 0.021 s, shown as "21.0 ms (48 fps)".
        _deltaTime += (Time.deltaTime - _deltaTime) * 0.1f;
        float _msec = _deltaTime * 1000.0f;
        float fps = 1.0f / _deltaTime;
        _fps = string.Format("{0:0.0} ms ({1:0.} fps)", _msec, fps);

        if (null != fpsLabel) fpsLabel.text = _fps;
    }

    private void Check_Premium()
    {
        G_AVATAR_INFO charInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

        // The premium-dungeon icon shows when either its time or its date value is positive;
        // SetActive is called only when the state actually changes.
        if (charInfo.mPremiumDungeonTime <= 0 && charInfo.mPremiumDungeonDate <= 0)
        {
            if (Obj_PremiumDungeon.activeSelf)
                Obj_PremiumDungeon.SetActive(false);
        }
        else
        {
            if (!Obj_PremiumDungeon.activeSelf)
                Obj_PremiumDungeon.SetActive(true);
        }

        bool isAvailableDayGold = AvailableDayGold();

        // Both day-gold objects first follow availability alone. When day gold is available, the
        // lines below then decide which one stays visible.
        DayGold_Obj.SetActive(isAvailableDayGold);
        OffDayGold_Obj.SetActive(isAvailableDayGold);

        if (isAvailableDayGold)
        {
            int attendanceCount = GetDayGoldAttendanceCount();

            var obj = DayGold_Obj.transform.GetChild(0).GetComponent<UILabel>();
            // Both labels show the attendance count, as returned by GetDayGoldAttendanceCount,
            // followed by a Korean day suffix.
            obj.text = $"{attendanceCount.ToString()}일";

            obj = OffDayGold_Obj.transform.GetChild(0).GetComponent<UILabel>();
            obj.text = $"{attendanceCount.ToString()}일";

            bool isNotReceived = TodayGoldIsNotReceived();

            // The claim icon shows while today's reward is unclaimed and the "off" icon shows once
            // it is claimed; from day 20 on, a claimed reward hides both.
            DayGold_Obj.SetActive(isNotReceived);
            OffDayGold_Obj.SetActive(!isNotReceived);

            if (attendanceCount >= 20 && !isNotReceived)
            {
                OffDayGold_Obj.SetActive(false);
            }
        }

        Vector3 pos = Vector3.zero;
        // The day-gold icons sit at x 0 when the premium icon is visible and move to x -70 when it
        // is hidden.
        pos.x = Obj_PremiumDungeon.activeSelf ? 0 : -70;
        DayGold_Obj.transform.localPosition = pos;
        OffDayGold_Obj.transform.localPosition = pos;
    }

    public void OnClickDayGoldButton()
    {
        var charInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
        bool isAvailableDayGold = AvailableDayGold();

        // The attendance popup opens only while the day-gold period is still running.
        if (isAvailableDayGold)
        {
            Obj_DayGoldPopup.Init();
        }
    }

    public void OnclickRaidButton()
    {
        S01_GLOBAL_OBJECT globalObj = S01_GLOBAL_OBJECT.Instance;

        int tempZone = UtilitySetting.GetZoneIndexRaidEnterDungeonIcon();

        // Entry is refused when the player is already in the target raid zone, and also below the
        // raid level limit; otherwise a raid zone request is sent with that zone.
        if(tempZone == globalObj.mZONE_NUMBER)
        {
            globalObj.SHOW_MESSAGE_1("이미 입장을 완료한 상태입니다.");
            return;
        }

        if (globalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < (int)LIMIT_LEVEL.RAID_DUNGEON)
        {
            globalObj.SHOW_MESSAGE_1("입장 가능한 레벨이 아닙니다.");
            return;
        }

        S02_NETWORK_OBJECT.Instance.T_ZONE_1((int)E_ZONE_KEY.RAID, tempZone);
    }

    private void CheckRaidIcon()
    {
        bool isEnter = false;
        // Checks three difficulties (1 to 3) times three waves (0 to 2), nine raid zones in all;
        // any match with the current zone ends both loops.
        for (int diff = 1; diff <= 3; diff++)
        {
            for (int wave = 0; wave < 3; wave++)
            {
                isEnter = S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == UtilitySetting.GetZoneIndexRaid(diff, wave);
                if (isEnter) break;
            }

            if (isEnter) break;
        }

        // The raid icon shows when an entry icon is allowed and the player is not already in a
        // raid zone; SetActive is called only when the state changes.
        bool result = UtilitySetting.IsRaidEnterIcon() && !isEnter;
        if (result != ObjRaidIcon.activeSelf) ObjRaidIcon.SetActive(result);
    }

    private bool AvailableDayGold()
    {
        var charInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

        // A buy date of 0 means day gold was never bought, so it is unavailable.
        if (charInfo.mDayGoldBuyDate == 0)
        {
            return false;
        }

        DateTime lastDay = UtilitySetting.GetDayGoldAttendanceLastDay();

        DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

        // Day gold stays available while the last attendance day is today or later, measured
        // against today's date at midnight local time.
        return (lastDay - today).TotalDays >= 0;
    }

    private bool TodayGoldIsNotReceived()
    {
        DateTime lastDay = UtilitySetting.GetDayGoldAttendanceLastDay();

        G_AVATAR_INFO charInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

        int[] addDates = charInfo.mDayGoldAddDate;

        // The slots map to consecutive days that end at lastDay. With 20 slots, slot i stands for
        // lastDay minus (19 − i) days, so slot 19 is lastDay and slot 0 is 19 days earlier.
        for (int i = 0; i < addDates.Length; i++)
        {
            DateTime day = lastDay.AddDays(-(addDates.Length - (i + 1)));

            DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            if (day.Year == today.Year && day.Month == today.Month && day.Day == today.Day)
            {
                // A zero entry in today's slot means nothing has been recorded for today, so the
                // reward counts as not yet received.
                if (addDates[i] == 0)
                {
                    return true;
                }

                // The stored value is treated as Unix seconds; 32400 is added before it is turned
                // into a date.
                DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(addDates[i] + 32400);

                // The reward counts as received only when the stored time falls on the slot's own
                // day; any other day means not received.
                if (day.Year == dateTime.Year && day.Month == dateTime.Month && day.Day == dateTime.Day)
                {
                    return false;
                }
                else return true;
            }
        }

        // When today matches no slot, the method returns false, so the reward counts as received.
        return false;
    }

    private int GetDayGoldAttendanceCount()
    {
        DateTime lastDay = UtilitySetting.GetDayGoldAttendanceLastDay();

        G_AVATAR_INFO charInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

        int[] addDates = charInfo.mDayGoldAddDate;

        // Uses the same slot-to-day mapping as TodayGoldIsNotReceived: the count is the 1-based
        // position of today's slot. For example, today in slot 4 gives 5, and 0 means today is
        // outside the window.
        for (int i = 0; i < addDates.Length; i++)
        {
            DateTime day = lastDay.AddDays(-(addDates.Length - (i + 1)));

            DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            if (day.Year == today.Year && day.Month == today.Month && day.Day == today.Day)
            {
                return (i + 1);
            }
        }

        return 0;
    }
}
