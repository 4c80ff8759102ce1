using UnityEngine;
using System;
using VoxelBusters.NativePlugins;
using VoxelBusters.Serialization;
using VoxelBusters.Utility;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;

#endif

public class TITLEPanelUI : UIObj
{
    public SERVER_INFO[] ServerInfos
    {
        get;
        private set;
    }

    public TitleConnect TitleConnect;
    public TitleServerSelect TitleServerSelect;
    public BoxCollider connectBtnCollider;

    private int currentSelectServerIndex;

    public void ChangeStep(int nextStep)
    {
        changeStep(nextStep);
    }

    public void OnClickServerChange()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        changeStep(1);
    }

    public void SetSelectServer(int selectedServerIndex)
    {
        if (null != TitleServerSelect)
        {
            TitleServerSelect.SetSelectServer(selectedServerIndex);
        }

        if (null != TitleConnect)
        {
            TitleConnect.SetCurrentServerInfo(ServerInfos[selectedServerIndex].mServerName, ServerInfos[selectedServerIndex].mServerState);
        }

        currentSelectServerIndex = selectedServerIndex;
        PlayerPrefs.SetInt("SERVER_IDX", currentSelectServerIndex);
        ChangeStep(0);
    }

    public void OnServerConnect()
    {
        if (currentSelectServerIndex < 0 || ServerInfos.Length <= currentSelectServerIndex)
        {
            Debug.LogError(" !!!!! CURRENT SELECT SERVER INDEX ERROR !!!!! " + currentSelectServerIndex);
            return;
        }

        if (ServerInfos[currentSelectServerIndex].mServerState == 1)
        {
            COMMONPanelUI curobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
            if (null != curobj)
            {
                curobj.SetLabelText(" 점검중엔 입장이 불가능 합니다.", Color.red);
            }
            return;
        }

        setConnectBtnColliderEnabler(false);
        int result = S02_NETWORK_OBJECT.Instance.Connect(ServerInfos[currentSelectServerIndex].mServerIP, ServerInfos[currentSelectServerIndex].mServerPort);
        COMMONPanelUI curobj1 = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
        switch (result)
        {
            case 0:
                #region SEVER_LOGIN_CHECK
                LOGINPanelUI curobj2 = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "LOGIN").CurrSceneUIObj.GetComponent<LOGINPanelUI>();
                if (null != curobj2)
                {
                    if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)
                    {
                        if (AssetBundleManager.Instance.GOOGLE_LOGIN_CHECK)
                        {
                            if (string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.UserEmailAdress) || string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.GoogleID))
                            {
                                COMMONPanelUI curobj1_2 = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
                                if (null != curobj1_2)
                                {
                                    curobj1_2.SetLabelText(" 구글 연동 실패... 다시 시도 해 주세요", Color.red);
                                }
                                TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.LOGIN);
                            }
                            else
                            {
                                S02_NETWORK_OBJECT.Instance.T_LOAD(S02_NETWORK_OBJECT.Instance.mVERSION_VALUE, 1, S01_GLOBAL_OBJECT.Instance.UserEmailAdress, S01_GLOBAL_OBJECT.Instance.GoogleID, "1234");
                            }
                        }
                        else if (string.IsNullOrEmpty(PlayerPrefs.GetString("mI_ID")))
                        {
                            // No account yet: the ID/PASSWORD screen first, as for a missing platform account.
                            TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.LOGIN);
                        }
                        else
                        {
                            S02_NETWORK_OBJECT.Instance.T_LOAD(S02_NETWORK_OBJECT.Instance.mVERSION_VALUE, 0, PlayerPrefs.GetString("mI_ID"), string.Empty, PlayerPrefs.GetString("mI_PASSWORDID"));
                        }
                    }
                    else
                    {
                        if (UtilitySetting.LIVE_CONNECT_EDITOR)
                        {
                            if (!string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.UserEmailAdress) && !string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.GoogleID))
                            {
                                S02_NETWORK_OBJECT.Instance.T_LOAD(S02_NETWORK_OBJECT.Instance.mVERSION_VALUE, 1, S01_GLOBAL_OBJECT.Instance.UserEmailAdress, S01_GLOBAL_OBJECT.Instance.GoogleID, "1234");
                            }
                            else
                            {
                                S02_NETWORK_OBJECT.Instance.Close();
                                setConnectBtnColliderEnabler(true);
                            }
                        }
                        else
                        {
                            S02_NETWORK_OBJECT.Instance.T_LOAD(S02_NETWORK_OBJECT.Instance.mVERSION_VALUE, 0, PlayerPrefs.GetString("mI_ID"), string.Empty, PlayerPrefs.GetString("mI_PASSWORDID"));
                        }
                    }
                }
                #endregion
                break;
            case 1:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(11), Color.red);
                }
                break;
            default:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(12), Color.red);
                }
                break;
        }
        if (result != 0)
        {
            if (null != S02_NETWORK_OBJECT.Instance)
            {
                S02_NETWORK_OBJECT.Instance.Close();
            }
            setConnectBtnColliderEnabler(true);
        }
    }

    public void SetServerStateLabel(UILabel label, int state)
    {
        setServerStateLabel(label, state);
    }

    public void OnClick_Advance_Reservation()
    {
        Debug.Log("사전 예약 페이지로 보내주세요~!");
        string page = "http://reservation.example/";
        Application.OpenURL(page);
    }

    public void R_LOAD_OK(int result, int tBlockInfo, string tG_ID, G_AVATAR_INFO[] tG_AVATAR_INFO, int tLimitTotalCreateState, int tLimiTribe1CreateState, int tLimiTribe2CreateState, int tLimiTribe3CreateState)
    {
        setConnectBtnColliderEnabler(true);

        COMMONPanelUI curobj1 = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
        switch (result)
        {
            case 0: //LOGIN CHECK SUCCESS
                if (null != S01_GLOBAL_OBJECT.Instance)
                {
                    S01_GLOBAL_OBJECT.Instance.mG_ID = tG_ID;
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[0].Assign(tG_AVATAR_INFO[0]);
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[1].Assign(tG_AVATAR_INFO[1]);
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[2].Assign(tG_AVATAR_INFO[2]);

                    S01_GLOBAL_OBJECT.Instance.LimitTotalCreateState = tLimitTotalCreateState;
                    S01_GLOBAL_OBJECT.Instance.LimiTribe1_CreateState = tLimiTribe1CreateState;
                    S01_GLOBAL_OBJECT.Instance.LimiTribe2_CreateState = tLimiTribe2CreateState;
                    S01_GLOBAL_OBJECT.Instance.LimiTribe3_CreateState = tLimiTribe3CreateState;
                }

                int avatarCount = 0;
                int playerIndex = PlayerPrefs.GetInt(PlayerPrefs.GetString(UtilitySetting.id + "mI_ID") + "mAVATAR_SLOT") - 1;
                if (playerIndex <= 0)
                {
                    playerIndex = 0;
                }

                for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
                {
                    avatarCount += S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length;
                }

                #region USE_HOSIN_SKILL_DELAY_TIME_INTTIATE
                UtilitySetting.USE_HOSIN_SKILL_DELAY_T_INITIATE = false;
                UtilitySetting.DELTA_HOSIN_USE_T = 0.0f;
                UtilitySetting.HOSIN_UI_AMOUNT = 0.0f;
                #endregion

                checkReVisitUser();

                if (avatarCount <= 0)
                {
                    if (tLimitTotalCreateState == 1 || (tLimiTribe1CreateState == 1 && tLimiTribe2CreateState == 1 && tLimiTribe3CreateState == 1))
                    {
                        if (null != curobj1)
                        {
                            curobj1.SetLabelText("해당 서버에서는 더 이상 캐릭터를 생성할 수 없습니다.", Color.red);
                        }

                        S02_NETWORK_OBJECT.Instance.Close();
                    }
                    else
                    {
                        PlayerPrefs.SetInt(PlayerPrefs.GetString(UtilitySetting.id + "mI_ID") + "mAVATAR_SLOT", 1);
                        if (null != TitleController.Instance)
                        {
                            TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_CREATE);
                        }
                    }
                }
                else
                {
                    if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[playerIndex].mAvatarName.Length > 0)
                    {
                        PlayerPrefs.SetInt(PlayerPrefs.GetString(UtilitySetting.id + "mI_ID") + "mAVATAR_SLOT", (playerIndex + 1));
                    }
                    else
                    {
                        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; i++)
                        {
                            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length > 0)
                            {
                                PlayerPrefs.SetInt(PlayerPrefs.GetString(UtilitySetting.id + "mI_ID") + "mAVATAR_SLOT", (i + 1));
                                break;
                            }
                        }
                    }

                    if (null != TitleController.Instance)
                    {
                        TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_SELECT);
                    }
                }
                break;
            case 1:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(31), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                // The ID/PASSWORD screen again, as AccountLogin shows it on its own errors.
                TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.LOGIN);
                break;
            case 2:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(32), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                break;
            case 3:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(33), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                break;
            case 4:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(34), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                break;
            case 5:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(35), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                break;
            case 6:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(36), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                break;
            case 7:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(37), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                break;
            case 8:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(38), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                break;
            case 9:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(39), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                break;
            case 10:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(40), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                break;
            default:
                if (null != curobj1)
                {
                    curobj1.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(12), Color.red);
                }
                if (null != S02_NETWORK_OBJECT.Instance)
                {
                    S02_NETWORK_OBJECT.Instance.Close();
                }
                break;
        }
    }

    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.TITLE, this.gameObject);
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

        S01_GLOBAL_OBJECT.Instance.mPRESENT_SCENE_NUMBER = 1;
        if (null != S02_NETWORK_OBJECT.Instance)
        {
            S02_NETWORK_OBJECT.Instance.Close();
        }

        setServerInfoData();
        setRecommandServer();
        if (currentSelectServerIndex < 0 || ServerInfos.Length <= currentSelectServerIndex)
        {
            currentSelectServerIndex = 0;
        }
        if (null != TitleConnect)
        {
            TitleConnect.SetCurrentServerInfo(ServerInfos[currentSelectServerIndex].mServerName, ServerInfos[currentSelectServerIndex].mServerState);
        }
        if (null != TitleServerSelect)
        {
            TitleServerSelect.SetServerInfoData(ServerInfos);
        }

        ResetDataAllActiveUIContents();



        if (PlayerPrefs.GetInt("GameUseServicePanel") <= 0)
        {
            changeStep(1);
            PlayerPrefs.SetInt("GameUseServicePanel", 1);
        }
        else
        {
            if (S01_GLOBAL_OBJECT.Instance.changeCharacterStep <= 0)
            {
                changeStep(0);
            }
            else
            {
                S01_GLOBAL_OBJECT.Instance.changeCharacterStep = 0;
                changeStep(2);
            }
        }
        setConnectBtnColliderEnabler(true);

        base.ActivateUI();
    }
    public override void DeActivateUI()
    {
        base.DeActivateUI();


        setactivate(false);
    }

    void initialize()
    {
        if (null != TitleConnect)
        {
            TitleConnect.Initialized();
        }
        if (null != TitleServerSelect)
        {
            TitleServerSelect.Initialized();
        }
    }

    void changeStep(int nextStep)
    {
        switch (nextStep)
        {
            case 0:
                if (null != TitleConnect)
                {
                    TitleConnect.SetActive(true);
                }
                if (null != TitleServerSelect)
                {
                    TitleServerSelect.SetActive(false);
                }
                break;
            case 1:
                if (null != TitleConnect)
                {
                    TitleConnect.SetActive(false);
                }
                if (null != TitleServerSelect)
                {
                    TitleServerSelect.SetActive(true);
                }
                break;
            case 2:
                OnServerConnect();
                break;
            default:
                Debug.LogError("!!!!! NEXT STEP INDEX ERROR !!!!! " + nextStep);
                break;
        }
    }

    void setServerStateLabel(UILabel label, int state)
    {
        switch (state)
        {
            case 1:
                setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(22), Color.gray);
                break;
            case 2:
                setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(23), Color.green);
                break;
            case 3:
                setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(24), Color.yellow);
                break;
            case 4:
                setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(25), Color.red);
                break;
            case 5:
                setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(26), Color.green);
                break;
            case 6:
                setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(26), Color.yellow);
                break;
            case 7:
                setStateLabel(label, S03_DATA_OBJECT.Instance.GET_MESSAGE(26), Color.red);
                break;
            default:
                setStateLabel(label, string.Empty, Color.red);
                break;
        }
    }

    void setStateLabel(UILabel label, string state, Color color)
    {
        if (null != label)
        {
            UtilitySetting.SET_LABEL(label, state, (Color32)color);
        }
    }

    void setRecommandServer()
    {
        for (int i = 0; i < ServerInfos.Length; i++)
        {
            if (i == findMinimumServerNumIndex())
            {
                ServerInfos[i].mServerRecomand = 1;
            }
            else
            {
                ServerInfos[i].mServerRecomand = 0;
            }
        }
    }

    int findMinimumServerNumIndex()
    {
        int rtnValue = 0, tmp = 0, activeIdx = -1;
        bool first = true;

        #region FIND_RECOMAND_SERVER
        for (int i = 0; i < S02_NETWORK_OBJECT.Instance.mTOTAL_LOCATE_INFO_NUM; i++)
        {
            if (S02_NETWORK_OBJECT.Instance.mLOCATE_INFO[i].mActiveState == 0)
            {
                continue;
            }
            activeIdx++;

            if (first == true)
            {
                rtnValue = S02_NETWORK_OBJECT.Instance.mLOCATE_INFO[i].mPlayerPresentNum;
                tmp = activeIdx;
                first = false;
            }
            else
            {
                if (rtnValue > S02_NETWORK_OBJECT.Instance.mLOCATE_INFO[i].mPlayerPresentNum)
                {
                    rtnValue = S02_NETWORK_OBJECT.Instance.mLOCATE_INFO[i].mPlayerPresentNum;
                    tmp = activeIdx;
                }
            }
        }
        #endregion
        return tmp;
    }

    void setServerInfoData()
    {
        ServerInfos = new SERVER_INFO[getServerMaxCnt()];

        LOCATE_INFO info;
        int cnt = 0;
        for (int i = 0; i < S02_NETWORK_OBJECT.Instance.mTOTAL_LOCATE_INFO_NUM; i++)
        {
            info = S02_NETWORK_OBJECT.Instance.mLOCATE_INFO[i];
            if (info.mActiveState == 0)
            {
                continue;
            }

            ServerInfos[cnt].mServerNumber = info.mServerNumber;
            ServerInfos[cnt].mServerIP = info.mServerIP;
            ServerInfos[cnt].mServerPort = info.mServerPort;

            switch (info.mActiveState)
            {
                case 1: //점검중
                    ServerInfos[cnt].mServerState = 1;
                    break;
                case 2:
                    {
                        float value = (info.mPlayerPresentNum * 0.1f) / (info.mPlayerLimitNum * 0.1f);
                        if (value >= 0.7f)
                        {
                            ServerInfos[cnt].mServerState = 4;//[혼잡]
                        }
                        else if (value >= 0.3f)
                        {
                            ServerInfos[cnt].mServerState = 3;//[보통]
                        }
                        else
                        {
                            ServerInfos[cnt].mServerState = 2;//[원활]
                        }
                    }
                    break;
                case 3:
                    {
                        float value = (info.mPlayerPresentNum * 0.1f) / (info.mPlayerLimitNum * 0.1f);
                        if (value >= 0.7f)
                        {
                            ServerInfos[cnt].mServerState = 7;
                        }
                        else if (value >= 0.3f)
                        {
                            ServerInfos[cnt].mServerState = 6;
                        }
                        else
                        {
                            ServerInfos[cnt].mServerState = 5;
                        }
                    }
                    break;
                default:
                    break;
            }
            ServerInfos[cnt].mServerName = S03_DATA_OBJECT.Instance.GET_SERVER_NAME(i + 1);
            cnt++;
        }
    }

    int getServerMaxCnt()
    {
        int rtnValue = 0;
        for (int i = 0; i < S02_NETWORK_OBJECT.Instance.mTOTAL_LOCATE_INFO_NUM; i++)
        {
            if (S02_NETWORK_OBJECT.Instance.mLOCATE_INFO[i].mActiveState == 0)
            {
                continue;
            }
            rtnValue++;
        }
        return rtnValue;
    }

    void setConnectBtnColliderEnabler(bool isActive)
    {
        if (null != connectBtnCollider)
        {
            connectBtnCollider.enabled = isActive;
        }
    }

    void reset()
    {
        currentSelectServerIndex = PlayerPrefs.GetInt("SERVER_IDX", 0);

        initialize();
        if (null != S02_NETWORK_OBJECT.Instance)
        {
            S02_NETWORK_OBJECT.Instance.Close();
        }

        setactivate(false);
    }

    void checkReVisitUser()
    {
        string lastvisittime = PlayerPrefs.GetString("FIRST_CONNECT_DAYTIME", string.Empty);
        if (string.IsNullOrEmpty(lastvisittime))
        {
            return;
        }

        string[] arr = lastvisittime.Split('_');
        if (string.IsNullOrEmpty(arr[2]))
        {
            return;
        }

        int diffday = System.DateTime.Now.Day - int.Parse(arr[2]);

        if (diffday < 0)
        {
            return;
        }

        switch (diffday)
        {
            case 0:
                break;
            case 1:
                S01_GLOBAL_OBJECT.Instance.SetFirebaseLogEvent(S01_GLOBAL_OBJECT.FIREBASE_LOG_TYPE.HAVE_A_BREAK_DAY_1, "DAY_2");
                break;
            case 2:
                S01_GLOBAL_OBJECT.Instance.SetFirebaseLogEvent(S01_GLOBAL_OBJECT.FIREBASE_LOG_TYPE.HAVE_A_BREAK_DAY_1, "DAY_3");
                break;
            case 4:
                S01_GLOBAL_OBJECT.Instance.SetFirebaseLogEvent(S01_GLOBAL_OBJECT.FIREBASE_LOG_TYPE.HAVE_A_BREAK_DAY_1, "DAY_5");
                break;
            case 6:
                S01_GLOBAL_OBJECT.Instance.SetFirebaseLogEvent(S01_GLOBAL_OBJECT.FIREBASE_LOG_TYPE.HAVE_A_BREAK_DAY_1, "DAY_7");
                break;
            default:
                break;
        }
    }
}
