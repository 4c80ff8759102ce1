/*
 * Drives the auto-combat button: a short tap toggles auto combat, and a hold shows the Obj_Cao
 * panel. From that panel the player asks the server to turn the outlaw state on. Update times the
 * hold that OnPressAutoCombat starts. OnReleaseAutoCombat reads InputManager.Instance.IsPressAuto
 * to tell a hold from a tap, then clears all press state. SetMode runs on each CHANGE_AUTOMOD
 * broadcast and on Init, and redraws the icons from InGameManager's auto-combat flag and pvpMode.
 */
using UnityEngine;

public class UIAutoCombat : MonoBehaviour
{
    #region Declare
    
    public TweenPosition TPModeList;
    public TweenRotation TRAutoCombat;
    public UISprite Sp_Mode;
    public UISprite Sp_AutoArrow;
    public bool IsPressModeOpen = false;
    /// <summary>
    /// Time.time when the button went down; it is set back to 0 when a hold completes and on
    /// release.
    /// </summary>
    public float PressStartTime = 0;
    public GameObject Obj_Cao;
    /// <summary>
    /// Seconds the button must be held before it counts as a hold rather than a tap.
    /// </summary>
    public float ChangeCaoModeTime = 1.0f;
    /// <summary>
    /// True from press until the hold completes, the press is cancelled, or the button is released;
    /// Update only times a press while this is set.
    /// </summary>
    private bool isPressButton = false;
    private bool isChangeValue = false;
    #endregion
    #region Unity Method

    void OnEnable()
    {
        // The listener is added here and removed in OnDisable, so SetMode is not called while this
        // object is inactive.
        BroadCastMessenger.AddListener(MESSAGE_TYPE.CHANGE_AUTOMOD, SetMode);
    }

    void Update()
    {
        if (isPressButton)
        {
            // A hold can only open the panel while mOutlawState is 0; in any other state the press
            // is dropped right away and IsPressAuto is cleared.
            if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState == 0)
            {
                // With the default of 1.0, a press at Time.time 10.0 completes on the first frame
                // after 11.0.
                if (Time.time - PressStartTime > ChangeCaoModeTime)
                {
                    isPressButton = false;
                    // Setting IsPressAuto marks the gesture as a hold, so the coming release skips
                    // the auto-combat toggle.
                    InputManager.Instance.IsPressAuto = true;
                    Obj_Cao.SetActive(true);
                    PressStartTime = 0;
                }
            }
            else
            {
                isPressButton = false;
                InputManager.Instance.IsPressAuto = false;
            }
        }
    }
    void OnDisable()
    {
        BroadCastMessenger.RemoveListener(MESSAGE_TYPE.CHANGE_AUTOMOD, SetMode);
    }

    #endregion

    #region Public Method

    public void Init()
    {
        SetMode();
    }

    /// <summary>
    /// Does nothing outside a game scene, that is, when InGameManager.Instance is null.
    /// </summary>
    public void OnPressAutoCombat()
    {
        if (null == InGameManager.Instance)
        {
            return;
        }

        PressStartTime = Time.time;
        isPressButton = true;
    }

    //버튼 release시 자동전투 on/off
    public void OnReleaseAutoCombat()
    {
        // If the hold already completed, the release does nothing beyond a log line.
        if (InputManager.Instance.IsPressAuto)
        {
            Debug.Log("press");
        }
        else
        {
            if (null != UIInGame.Instance)
            {
                if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState == 0)
                {
                    // For a tap with mOutlawState 0, auto combat is toggled through UIInGame.
                    UIInGame.Instance.OnClickAutoCombat();
                }
                else
                {
                    // For a tap in any other outlaw state, a request to set the state to 0 goes to
                    // the server; a failed send is only logged.
                    if (S02_NETWORK_OBJECT.Instance.T_OUTLAW_STATE(0))  // 채도모드 해제 패킷 전송
                   { }
                    else
                   { Debug.Log("uiautocombat :: OnReleaseAutoCombat() T_OUTLAW_STATE(0) 전송 실패 "); }
                }
                
            }
        }
        // Every release clears the press state, whichever branch ran, so the next press starts
        // fresh.
        InputManager.Instance.IsPressAuto = false;
        isChangeValue = false;
        isPressButton = false;
        PressStartTime = 0;
    }

    public void OnClickCao()
    {
        // Returns at once when pvpMode is already CAO, and Obj_Cao then stays as it is.
        if(InGameManager.Instance != null && InGameManager.Instance.pvpMode == InGameManager.PVPMODE.CAO)
        {
            return;
        }
        Obj_Cao.SetActive(false);

        // Beyond hiding the panel, nothing else happens unless mOutlawState is 0.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState == 0)
        {
            // 채도인 상태가 아닐 때만 체크.
            if (PlayerPrefs.GetInt("CaoComment", 0) == 0)
            {
                // The key is written before the tutorial opens, so only the first click on this
                // device shows it. That click sends no state change; later clicks send
                // T_OUTLAW_STATE(1).
                PlayerPrefs.SetInt("CaoComment", 1);

                if (null != UIInGame.Instance)
                {
                    UIInGame.Instance.OnClickOutlaw();			//채도모드 하게되면 채도모드 설명 튜토리얼 띄우는 코드
                }
            }
            else
            {
                if (S02_NETWORK_OBJECT.Instance.T_OUTLAW_STATE(1))  // 채도모드 on 패킷 전송
                { }
                else
                { Debug.Log("uiautocombat :: OnClickCao() 전송 실패 "); }
            }
        }
    }
    public void OnClickManual()
    {
        // With mOutlawState 0 this toggles auto combat like a tap does; in any other state it does
        // nothing.
        if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState == 0)
        {
            UIInGame.Instance.OnClickAutoCombat();
        }
    }

    public void OnHoverOutAutoCombat()
    {
    }

    #endregion

    #region Private Method
    /// <summary>
    /// Returns without changing anything when no InGameManager exists.
    /// </summary>
    private void SetMode()
    {
        if(null == InGameManager.Instance)
        {
            return;
        }

        Debug.Log(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState + "/" + InGameManager.Instance.mAUTO_COMBAT_STATE);

        if (null != TRAutoCombat)
        {
            // The rotation tween runs only while auto combat is on.
            TRAutoCombat.enabled = InGameManager.Instance.mAUTO_COMBAT_STATE;
        }

        if (InGameManager.Instance.mAUTO_COMBAT_STATE)
        {
            if (null != Sp_AutoArrow)
            {
                Sp_AutoArrow.spriteName = "UI_ICON_AUTO_ARROW";
                Sp_AutoArrow.transform.localScale = Vector3.one;
            }
            if (null != Sp_Mode)
            {
                Sp_Mode.spriteName = "UI_ICON_AUTO";
            }
        }
        else
        {
            // With auto combat off, only PEACE and CAO change the sprites; any other pvpMode keeps
            // the previous sprites.
            switch (InGameManager.Instance.pvpMode)
            {
                case InGameManager.PVPMODE.PEACE:
                    if (null != Sp_AutoArrow)
                    {
                        Sp_AutoArrow.transform.localScale = Vector3.one;
                        Sp_AutoArrow.spriteName = "UI_ICON_AUTO_ARROW";
                    }
                    if (null != Sp_Mode)
                    {
                        Sp_Mode.spriteName = "UI_ICON_AUTO";
                    }
                    break;
                // In CAO the arrow sprite is blanked and scaled to 0.8, and the mode icon is
                // switched.
                case InGameManager.PVPMODE.CAO:
                    if (null != Sp_AutoArrow)
                    {
                        Sp_AutoArrow.transform.localScale = Vector3.one * 0.8f;
                        Sp_AutoArrow.spriteName = string.Empty;
                    }
                    if (null != Sp_Mode)
                    {
                        Sp_Mode.spriteName = "UI_ICON_A_CAO";
                    }
                    break;
            }
        }
        // Each redraw hides the Obj_Cao panel.
        if (null != Obj_Cao)
        {
            Obj_Cao.SetActive(false);
        }
    }
    #endregion
}
