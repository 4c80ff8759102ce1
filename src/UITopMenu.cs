/*
 * Runs the main menu's top bar: the current avatar's cash and game money, level, inventory usage,
 * faction symbol and the open menu's title, plus the back and exit buttons. Initialize registers
 * the bar for the PLAY scene and resets it to the root menu state. SetMenuNameLabel then runs on
 * each menu change: it maps the menu to a page type, picks which buttons show, and refreshes the
 * money and the title. All values come from the current avatar's entry in S01_GLOBAL_OBJECT. The
 * exit broadcast, the exit click and the back click are all passed on to the active MainMenu UI.
 */
using UnityEngine;

public class UITopMenu : UIObj {

    public GameObject CashMoneyRoot;
    public GameObject GameMoneyRoot;
    public UILabel MenuNameLabel;
    public UILabel LBGameMoney;
    public UILabel LBCashMoney;
    public UISprite SymbolSpr;
    public UILabel LvInfoLabel;
    public UILabel InvenSizeInfoLabel;
    public GameObject backBtn;
    public GameObject exitBtn;
    /// <summary>
    /// Holds the last menu index given to SetMenuNameLabel. reset sets it to 0.
    /// </summary>
    public int CurrentActiveMenuIndex;

    /// <summary>
    /// Holds a UTIL.MENUPAGE_* value chosen from the menu type. setCurrMenuData uses it to decide
    /// whether the money roots are visible.
    /// </summary>
    private int currActiveMenuPageType;

    public UITopMenu() { }


    /// <summary>
    /// Adding here and removing in OnDisable ties the exit broadcast to the bar's enabled state, so
    /// a disabled bar does not respond.
    /// </summary>
    void OnEnable() {
        BroadCastMessenger.AddListener((ushort)UtilitySetting.eMessengerType.OnClickExitBtn, new PCallback(OnClickExitBtn));
    }


    void OnDisable() {
        BroadCastMessenger.RemoveListener((ushort)UtilitySetting.eMessengerType.OnClickExitBtn, new PCallback(OnClickExitBtn));
    }


    /// <summary>
    /// isShorcut 1 shows only the exit button. -1 hides both buttons and blanks the title. Any
    /// other value shows only the back button. menuIndex 0 is checked first and always shows exit
    /// only.
    /// </summary>
    public void SetMenuNameLabel(int menuIndex, int isShorcut = 0) {

        switch ((UtilitySetting.eMainMenu_TYPE)menuIndex) {
            case UtilitySetting.eMainMenu_TYPE.eNONE:
                currActiveMenuPageType = (int)UTIL.MENUPAGE_ETC;
                break;
            case UtilitySetting.eMainMenu_TYPE.eCharacter:
                currActiveMenuPageType = (int)UTIL.MENUPAGE_CHARACTER;
                break;
            case UtilitySetting.eMainMenu_TYPE.eInven:
                currActiveMenuPageType = (int)UTIL.MENUPAGE_ETC;
                break;
            case UtilitySetting.eMainMenu_TYPE.eSkill:
                currActiveMenuPageType = (int)UTIL.MENUPAGE_ATTACK;
                break;
            case UtilitySetting.eMainMenu_TYPE.eFriends:
            case UtilitySetting.eMainMenu_TYPE.eParty:
            case UtilitySetting.eMainMenu_TYPE.eRanking:
            case UtilitySetting.eMainMenu_TYPE.eGuild:
            case UtilitySetting.eMainMenu_TYPE.eShop:
            case UtilitySetting.eMainMenu_TYPE.eMarket:
            case UtilitySetting.eMainMenu_TYPE.eSystemOption:
            case UtilitySetting.eMainMenu_TYPE.eMiniMap:
            case UtilitySetting.eMainMenu_TYPE.eEventPage:
            case UtilitySetting.eMainMenu_TYPE.eCombineCostume:
                currActiveMenuPageType = (int)UTIL.MENUPAGE_ETC;
                break;
            // Menus without a case, such as eMission or eSchedule, keep the previous page type.
            // Example: opening eSkill (ATTACK) and then eMission leaves both money roots hidden.
            default:
                break;
        }

        CurrentActiveMenuIndex = menuIndex;

        // Example: (5, 0) shows back, (5, 1) shows exit, (5, -1) shows neither, and (0, -1) shows
        // exit because the index test wins.
        if (menuIndex == 0) {
            setActiveBackBtn(false);
            setActiveExitBtn(true);
        }
        else if (isShorcut == 1) {
            setActiveBackBtn(false);
            setActiveExitBtn(true);
        }
        else if (isShorcut == -1) {
            setActiveBackBtn(false);
            setActiveExitBtn(false);
        }
        else {
            setActiveBackBtn(true);
            setActiveExitBtn(false);
        }

        // Runs after the buttons are set. It refreshes both money labels and then sets the title,
        // which is empty when isShorcut is -1.
        setCurrMenuData(currActiveMenuPageType);
        setCurrentMenuLabel(menuIndex, isShorcut);
    }


    /// <summary>
    /// If no active "MainMenu" exists in the PLAY scene, or it has no UIMainMenu component, the
    /// click does nothing.
    /// </summary>
    public void OnClickExitBtn() {

        UIObj temp = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "MainMenu");

        if (null != temp) {
            UIMainMenu mainMenu = temp.GetComponent<UIMainMenu>();

            if (null != mainMenu) {
                mainMenu.SetMenuClose();
            }
        }

    }

    /// <summary>
    /// Uses the same lookup as the exit click but asks the main menu to step back instead of
    /// closing.
    /// </summary>
    public void OnClickBackBtn() {

        UIObj temp = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "MainMenu");

        if (null != temp) {
            UIMainMenu mainMenu = temp.GetComponent<UIMainMenu>();

            if (null != mainMenu) {
                mainMenu.SetMenuBack();
            }
        }

    }

    /// <summary>
    /// Lets callers show a given silver amount instead of the value stored on the avatar.
    /// </summary>
    public void SetGameMoneyLabel(int silverMoneyAmount) {
        setGameMoneyLabel(silverMoneyAmount);
    }

    /// <summary>
    /// Reloads money, level and inventory text from the current avatar. The title and faction
    /// symbol are left as they are.
    /// </summary>
    public void UpdateTopMenu() {

        setCashMoneyLabel();
        setGameMoneyLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney);

        setLvLabel();

        setInvenSizeInfoLabel();

    }


    /// <summary>
    /// setData runs before reset, and reset finishes all label and button setup before
    /// base.Initialize receives the depth.
    /// </summary>
    public override void Initialize(int depth) {

        setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);

        reset();

        base.Initialize(depth);
    }

    public override void DeInitialize() {
        base.DeInitialize();
    }

    /// <summary>
    /// Refreshes level and inventory text on each activation so they match avatar data when the bar
    /// is shown.
    /// </summary>
    public override void ActivateUI() {

        setLvLabel();
        setInvenSizeInfoLabel();

        base.ActivateUI();
    }

    public override void DeActivateUI() {
        base.DeActivateUI();
    }


    private void setCashMoneyLabel() {

        if (null != LBCashMoney) {
            // "{0:n0}" adds group separators and drops decimals: 1234567 becomes "1,234,567" under
            // a culture that uses commas.
            UtilitySetting.SET_LABEL(LBCashMoney, string.Format("{0:n0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney), (Color32)Color.white);
        }
    }

    private void setGameMoneyLabel(int silverMoneyAmount) {

        if (null != LBGameMoney) {
            UtilitySetting.SET_LABEL(LBGameMoney, string.Format("{0:n0}", silverMoneyAmount), (Color32)Color.white);
        }
    }

    private void setCurrMenuData(int currMenuPage) {

        setCashMoneyLabel();
        setGameMoneyLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney);

        // Only MENUPAGE_ATTACK hides both money roots. CHARACTER, ETC and any other value show
        // them.
        switch (currMenuPage) {
            case (int)UTIL.MENUPAGE_CHARACTER:

                if (null != CashMoneyRoot) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, CashMoneyRoot);
                }
                if (null != GameMoneyRoot) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, GameMoneyRoot);
                }
                break;
            case (int)UTIL.MENUPAGE_ATTACK:

                if (null != CashMoneyRoot) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, CashMoneyRoot);
                }
                if (null != GameMoneyRoot) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, GameMoneyRoot);
                }
                break;
            case (int)UTIL.MENUPAGE_ETC:

                if (null != CashMoneyRoot) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, CashMoneyRoot);
                }
                if (null != GameMoneyRoot) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, GameMoneyRoot);
                }
                break;
            default:

                if (null != CashMoneyRoot) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, CashMoneyRoot);
                }
                if (null != GameMoneyRoot) {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, GameMoneyRoot);
                }
                break;
        }
    }

    private void setCurrentMenuLabel(int menuIndex, int isShorcut) {

        // A -1 shortcut gives an empty title rather than looking up a name.
        string currMenuName = isShorcut == -1 ? string.Empty : getCurrMenuname(menuIndex);

        if (null != MenuNameLabel) {
            UtilitySetting.SET_LABEL(MenuNameLabel, currMenuName, (Color32)Color.white);
        }
    }

    /// <summary>
    /// Most menus take their title from the message table by id. eRanking, eEventPage and
    /// eCombineCostume use fixed text instead. Any index without a case, including eNONE, falls
    /// back to message 111, the same title as eCharacter.
    /// </summary>
    private string getCurrMenuname(int menuIndex) {

        string currMenuName = string.Empty;

        switch (menuIndex) {
            case (int)UtilitySetting.eMainMenu_TYPE.eCharacter:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(111);                //캐릭터
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eSkill:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(112);                //스킬
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eMission:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(113);                //임무
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eFriends:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(114);                //친구
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eParty:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(115);                //파티
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eGuild:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(116);                //문파
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eRanking:
                currMenuName = "랭킹";
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eInven:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(104);                //인벤토리
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eShop:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(118);                //상점
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eMarket:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(119);                //거래하기
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eSystemOption:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(120);                //시스템
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eMiniMap:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(318);                //지도
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eEventPage:
                currMenuName = "이벤트";
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eCombineCostume:
                currMenuName = "교환";
                break;
            case (int)UtilitySetting.eMainMenu_TYPE.eSchedule:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(574);                //일정
                break;
            default:
                currMenuName = S03_DATA_OBJECT.Instance.GET_MESSAGE(111);                //캐릭터
                break;
        }

        return currMenuName;
    }

    /// <summary>
    /// Picks the sprite for one of three faction values. Any other value sets an empty sprite name.
    /// </summary>
    private void setTribeSymbol(int tribe) {

        switch (tribe) {
            case (int)UTIL.MURIM_CHUNGPA:
                SymbolSpr.spriteName = "UI_MARK_JUNGPA_W108X108";
                break;
            case (int)UTIL.MURIM_SAPA:
                SymbolSpr.spriteName = "UI_MARK_SAPA_W108X108";
                break;
            case (int)UTIL.MURIM_MAKYO:
                SymbolSpr.spriteName = "UI_MARK_MAGYO_W108X108";
                break;
            default:
                SymbolSpr.spriteName = string.Empty;
                break;
        }

    }

    private void setActiveBackBtn(bool isActive) {

        if (null != backBtn) {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, backBtn);
        }
    }

    private void setActiveExitBtn(bool isActive) {

        if (null != exitBtn) {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, exitBtn);
        }
    }

    private void setLvLabel() {

        if (null != LvInfoLabel) {
            // Builds the text as the GetCharLv result, a space, then the description for the
            // avatar's mLevel.
            string lvInfo = UtilitySetting.GetCharLv(UtilitySetting.CURR_AVATAR_INDEX) + " " + UtilitySetting.GetAvatarLevelDesc(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel);
            UtilitySetting.SET_LABEL(LvInfoLabel, lvInfo, (Color32)Color.white);
        }

    }

    private void setInvenSizeInfoLabel() {

        if(null != InvenSizeInfoLabel) {
            // Shows occupied slots over capacity: 12 used of 60 gives "12/60".
            UtilitySetting.SET_LABEL(InvenSizeInfoLabel, UtilitySetting.GetOccupiedInventorySize().ToString() + "/" + S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize, (Color32)Color.white);
        }
    }

    /// <summary>
    /// Puts the bar back in its root menu state: index 0, ETC page type, exit shown and back
    /// hidden. It also refreshes the faction symbol, level, inventory and title.
    /// </summary>
    private void reset() {

        CurrentActiveMenuIndex = 0;
        currActiveMenuPageType = (int)UTIL.MENUPAGE_ETC;

        setActiveBackBtn(false);
        setActiveExitBtn(true);

        // Reads the faction from the avatar's mTribe at the TRIBE_FACTION index. The symbol is set
        // only here, so it changes only on Initialize.
        setTribeSymbol(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[(int)UTIL.TRIBE.TRIBE_FACTION]);

        setLvLabel();
        setInvenSizeInfoLabel();

        setCurrentMenuLabel(CurrentActiveMenuIndex, 0);

    }

}
