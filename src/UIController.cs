/*
 * Keeps one scene-wide controller that owns the shared popup, the death popup, the quit popup and
 * the server loading panel, and tracks the scene UI objects that other screens register with it.
 * Each popup is created from a prefab the first time it is asked for and then reused until
 * ClearPopup or OnCloseQuitPopup destroys it. The popup-opening methods first load the popup, then
 * record which community request or response type is showing, with -1 meaning none. Escape opens
 * the quit popup and a broadcast closes it. IsOpenUI combines all of this state to report whether
 * a window that can be closed is open.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no check, so if more than one controller wakes, the last one becomes
    /// the instance that other scripts reach.
    /// </summary>
    public static UIController Instance;
    /// <summary>
    /// Screens registered through AddCurrentSceneUIPrefabs. The list is created empty in
    /// initialize, and lookups by name take the first entry whose name contains the search text.
    /// </summary>
    List<UIObj> activatedUILists;
    /// <summary>
    /// -1 means no request popup. The opening methods that set one type set the other to -1, so a
    /// request and a response are not recorded together.
    /// </summary>
    public int CurrActiveCommunityRequestPopupType { get; private set; }
    public int CurrActiveCommunityResponsePopupType { get; private set; }

    public UIPopUpCommonMsg PopUpCommonMsg;
    public UIPopUpCommonMsg2 PopUpCommonMsg2;
    public UIPopUpCommonMsg3 PopUpCommonMsg3;
    public UICommonGauge commonGauge;
    public UIDeadPopup deadPopup;

    public Transform PopupRoot;
    public Transform ServerLoadingRoot;
    public Transform MonsterUIInfo;
    public Transform ActorHudRoot;
    UIServerLoadingPanel uiserverLoading;

    UIPopUpCommon popup;
    GameObject objQuitPopup;

    void Awake()
    {
        // Instance is set before initialize runs, so the list, the type fields and the loading
        // panel are ready before any other object's Start can call in.
        Instance = this;
        
        initialize();
    }

    void OnEnable()
    {
        // Subscribed in OnEnable and removed in OnDisable. While SetActiveLocalUIRoot keeps this
        // object hidden, the close broadcast is ignored and Update stops reacting to Escape.
        BroadCastMessenger.AddListener(Broadcast.UICONTROLLER_CLOSE_QUITPOPUP, OnCloseQuitPopup);
    }

    void OnDisable()
    {
        BroadCastMessenger.RemoveListener(Broadcast.UICONTROLLER_CLOSE_QUITPOPUP, OnCloseQuitPopup);
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // OpenQuitPopup does nothing while a quit popup already exists, so repeated presses
            // don't stack copies.
            OpenQuitPopup();
        }
    }

    /// <summary>
    /// UIController가 관리하는 모든 UI를 검사해서 현재 열린 UI가 있는지 체크하는 함수
    /// </summary>
    /// <returns></returns>
    public bool IsOpenUI()
    {
        // Each of the three popups counts as open whenever its reference is set. ClearPopup and
        // OnCloseQuitPopup set the references back to null when they destroy the popups.
        if (null != popup)
            return true;
        if (null != deadPopup)
            return true;
        if (null != objQuitPopup)
            return true;

        if(null != activatedUILists)
        {
            for(int i = 0; i < activatedUILists.Count; i++)
            {
                //복귀할 수 없는 창(MainMenu, Chatting, Map...)들은 체크에 벗어난다
                if (null == activatedUILists[i])
                    continue;
                
                // Entries whose object name contains any of these four texts never count as open,
                // even when active. For example, an entry named "UIMapBig" is skipped because it
                // contains "Map".
                if (activatedUILists[i].gameObject.name.Contains("MainMenu") ||
                    activatedUILists[i].gameObject.name.Contains("Chatting") ||
                    activatedUILists[i].gameObject.name.Contains("Map") ||
                    activatedUILists[i].gameObject.name.Contains("UICombat"))
                {
                    continue;
                }

                //열린 창이라면 return true
                if (activatedUILists[i].gameObject.activeSelf == true)
                    return true;
                else
                    continue;
            }
        }

        // Also returned for an empty list, or when only the skipped screens are active.
        return false;
    }

    /// <summary>
    /// 커뮤니티 기능 - 팝업 생성 (요청자 - "-인가요?", 수락자 yes(or no)
    /// </summary>
    public void SetActiveQAPopup(int type, string targetName, System.Action onConFirmCallback, System.Action onCancelCallback)
    {
        // Reuses the existing shared popup if there is one, so each call replaces the content of
        // that single popup rather than opening a second one.
        loadPopupObj();//팝업이 했을때는 대화 팝업이 일제히 사라짐.
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            // Marks this as a response popup, so IsActiveCommunityResponsePopup reports true while
            // the popup exists.
            CurrActiveCommunityResponsePopupType = type;
            popup.SetActiveQAPopup(type, targetName, onConFirmCallback, onCancelCallback);
        }
    }

    public void SetActiveCommunityRequestPopup(int type, string targetAvatarName, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        loadPopupObj();
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = type;
            CurrActiveCommunityResponsePopupType = -1;
            popup.SetActiveCommunityRequestPopup(type, targetAvatarName, onConfirmCallback, onCancelCallback);
        }
    }

    public void SetActiveCommunityResponsePopup(int type, string requesterAvatarName, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        loadPopupObj();
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = type;
            popup.SetActiveCommunityResponsePopup(type, requesterAvatarName, onConfirmCallback, onCancelCallback);
        }
    }

    public void SetActiveBuyGoldMoneyConfirmPopup(int popupType, int buyItemShopIndex, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        loadPopupObj();
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            popup.SetActiveBuyGoldMoneyPopup(popupType, buyItemShopIndex, onConfirmCallback, onCancelCallback);
        }
    }

    public void SetActiveGoldBuyConfirmResultPopup(int resultType, int sort)
    {
        loadPopupObj();
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            // The result popup needs the item type that the purchase manager is buying. Without
            // that manager, the popup is loaded but left unfilled. Its confirm callback ends in
            // ClearPopup.
            if(null != IAPManager.Instance)
                popup.SetActiveResultBuyGoldMoneyPopup(IAPManager.Instance.CurrBuyItemType, resultType, sort, onConfirmBuyGoldPopupResultCallback);
        }
    }

    void onConfirmBuyGoldPopupResultCallback()
    {
        // ClearPopup also destroys the death popup if one is open, not just the shared popup.
        ClearPopup();
    }

    public void SetChangeRequestPopupState(int type)
    {
        // Unlike the opening methods, this never loads the popup, so it only has an effect while a
        // popup already exists.
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = type;
            CurrActiveCommunityResponsePopupType = -1;
            popup.SetChagneRequestPopupState(type);
        }
    }

    public void SetLevelCombatEnterPopup(int type,string targetName, System.Action onConFirmCallback, System.Action onCancelCallback)
    {
        loadPopupObj();//팝업이 했을때는 대화 팝업이 일제히 사라짐.
        if (null != popup)
        {
            // Reuses the question popup but leaves both community type fields unchanged, so the
            // IsActiveCommunity checks still reflect whatever popup set them before.
            popup.SetActiveQAPopup(type, targetName, onConFirmCallback, onCancelCallback);
        }
    }

    public bool IsActiveCommunityRequestPopup()
    {
        if (null == popup)
            return false;

        // Needs both a live popup and a recorded type. After ClearPopup, the popup is null and the
        // type is -1.
        if (CurrActiveCommunityRequestPopupType != -1)
            return true;

        return false;
    }

    public bool IsActiveCommunityResponsePopup()
    {
        if (null == popup)
            return false;

        if (CurrActiveCommunityResponsePopupType != -1)
            return true;

        return false;
    }

    /// <summary>
    /// 악당이 되었을 경우, 팝업 생성
    /// </summary>
    public void OutLawPopupOpen(int type, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        loadPopupObj();
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            popup.SetActiveOutLawPopup(type, onConfirmCallback, onCancelCallback);
        }
    }

    //UI 사망 팝업
    public void DeadPopupOpen(int mExperiencePenalty, int outlawPoint, List<ITEM_FACTOR> loseItems, int count)
    {
        // The order is: load the death popup, hide every registered screen except the map, then
        // broadcast SKIP_UI_CLOSE_ALL for listeners elsewhere.
        loadDeadPopup();
        closeAllUI();

        BroadCastMessenger.Broadcast(Broadcast.SKIP_UI_CLOSE_ALL);
        
        //캐릭터 죽었을 때
        if (null != InGameManager.Instance && count == 0)
        {
            // Only a count of 0 clears the battle state and resets the first player's skill lock.
            // Any other count leaves both untouched.
            if (UtilitySetting.AVATAR_IS_BATTLE_STATE)
            {
                UtilitySetting.AVATAR_IS_BATTLE_STATE = false;
                UtilitySetting.BATTLE_STATE_CHANNEL_MOVE_DELAY_DELTA_T = 0.0f;
            }

            //캐릭터 죽었을 때에는 LockandFreeSkill 정보 리셋
            InGameManager.Instance.Players[0].ResetLockAndFreeSkill();
        }
        
        if(null != deadPopup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;

            deadPopup.SetActiveDeadCommonPopup(mExperiencePenalty, outlawPoint, loseItems, count);
        }
    }

    public void OnBuyConfirmPopup(string titleStr, string contentStr, string bottomStr, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        loadPopupObj();
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            popup.SetActiveConfrimPopup(titleStr, contentStr, bottomStr, onConfirmCallback, onCancelCallback);
        }
    }

    /// <summary>
    /// 길드 UI 공용 팝업 생성
    /// </summary>
    public void GuildPopup(int type, string name, System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        loadPopupObj();
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            popup.SetActiveGuildCommonPopup(type, name, onConfirmCallback, onCancelCallback);
        }
    }

    /// <summary>
    /// 캐릭터 삭제 팝업.
    /// </summary>
    public void SetActiveCharDeletePopup(System.Action onConfirmCallback, System.Action onCancelCallback)
    {
        loadPopupObj();
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            popup.SetActiveCHARDeletePopup(onConfirmCallback, onCancelCallback);
        }
    }

    public void SetActiveGoldBuyFailedResultPopup(int failureReason, System.Action onConfirmCallback)
    {
        loadPopupObj();
        if (null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;
            popup.SetActiveFailBuyGoldMoneyPopup(failureReason, onConfirmCallback);
        }
    }

    public void OpenQuitPopup()
    {
        // At most one quit popup exists at a time. OnCloseQuitPopup must destroy it before Escape
        // can create another.
        if (null == objQuitPopup)
            loadQuitPopup();
    }

    /// <summary>
    /// 커뮤니티 UI 팝업 초기화 함수.
    /// </summary>
    public void ClearPopup()
    {
        if(null != popup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;

            // Destroying the popup and nulling the field means the next opening call loads a fresh
            // prefab.
            GameObject.Destroy(popup.gameObject);
            popup = null;
        }
        if (null != deadPopup)
        {
            CurrActiveCommunityRequestPopupType = -1;
            CurrActiveCommunityResponsePopupType = -1;

            GameObject.Destroy(deadPopup.gameObject);
            deadPopup = null;
        }
    }

    public void SetDmgLabel()
    {

    }

    public void SetActiveServerLoadingSequence(bool isActive)
    {
        if(null != uiserverLoading)
        {
            uiserverLoading.ActiveInitiateLoading(isActive);
        }
    }

    public bool IsActiveSetActiveServerLoadingSequence()
    {
        if (null == uiserverLoading)
            return false;

        // Returns false when the panel prefab failed to load.
        return uiserverLoading.GetActiveLoading();
    }

    public void SetActiveLocalUIRoot(bool isActive)
    {
        // Skips SetActive when the object is already in the requested state. Turning it off also
        // runs OnDisable, which removes the quit-popup listener.
        if(gameObject.activeSelf == isActive)
            return;

        gameObject.SetActive(isActive);
    }

    public void ActiveSceneUI(int index)
    {
        if(false == isValidActivatedUIList())
        {
            return;
        }
        
        // index is used directly as a list position.
        if (null != activatedUILists[index])
            activatedUILists[index].ActivateUI();
    }

    public void DeActiveSceneUI(int prevIndex)
    {
        if(false == isValidActivatedUIList())
        {
            return;
        }

        // Here the argument is treated as one-based: DeActiveSceneUI(3) deactivates the entry at
        // position 2.
        if (null != activatedUILists[prevIndex-1])
            activatedUILists[prevIndex-1].DeActivateUI();
    }

    public void RemoveCurrentSceneUIPrefabs(UIObj uiobj)
    {
        for(int i = 0 ; i < activatedUILists.Count; ++i)
        {
            // Matches entries by name containment, then removes the passed object itself from the
            // list.
            if(activatedUILists[i].name.Contains(uiobj.name))
            {
                activatedUILists.Remove(uiobj);
            }
        }
    }

    public void AddCurrentSceneUIPrefabs(UIObj uiobj)
    {
        //nullcheck
        if(false == isValidObj(uiobj))
        {
            return;
        }
        if(false == isValidActivatedUIList())
        {
            return;
        }

        // A new object is refused if any registered name contains its name. For example, "Bag" is
        // refused once "BagSlot" is registered.
        for(int i = 0 ; i < activatedUILists.Count; ++i)
        {
            if(activatedUILists[i].name.Contains(uiobj.name))
            {
                return;
            }
        }

        // Only objects with a non-null CurrSceneUIObj get this far, and closeAllUI reads
        // CurrSceneUIObj from every entry.
        activatedUILists.Add(uiobj);
    }

    public void ContentsBackBtn(UtilitySetting.E_SCENE_TYPE sceneType, string name, int index)
    {
        UIObj uiobj = null;
        // If no entry's name contains name, or the match fails isValidObj, the back action is
        // skipped.
        uiobj = FindCurrentSceneActivatUIObjByName(sceneType, name);

        if(false == isValidObj(uiobj))
        {
            return;
        }

        uiobj.BackActiveUIObjContents();
    }

    public UIObj FindCurrentSceneActivateUIObjByIndex(UtilitySetting.E_SCENE_TYPE sceneType, int index)
    {
        if(false == isValidActivatedUIListIndex(index))
        {
            return null;
        }

        return activatedUILists[index];
    }

    public UIObj FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE sceneType, string name)
    {
        if(false == isValidActivatedUIListName(name))
        {
            return null;
        }

        int index = -1;
        for(int i = 0; i < activatedUILists.Count; i++)
        {
            // Stops at the first match, so registration order decides the result. Searching
            // "Costume" returns whichever containing entry was added first.
            if(activatedUILists[i].name.Contains(name))
            {
                index = i;
                break;
            }
        }

        // index stays -1 when nothing matched; the index lookup rejects -1 and returns null.
        return FindCurrentSceneActivateUIObjByIndex(sceneType, index);
    }

    public int FindCurrentSceneActivatNextUIObjIndexByIndex(int index)
    {
        int nextTargetIndex = -1;

        if(false == isValidActivatedUIListIndex(index))
        {
            return -1;
        }

        // With three entries, index 1 gives 2, while index 2 gives -1 because 3 is out of range.
        nextTargetIndex = index + 1;
        if(false == isValidActivatedUIListIndex(nextTargetIndex))
        {
            return -1;
        }

        return nextTargetIndex;
    }

    public void ClearCurrentSceneActivateUIObjLists()
    {
        if(false == isValidActivatedUIList())
        {
            return;
        }

        int childIndex = 0;
        // Trace with two entries and children [CAMERA, A, B, C]: pass 0 skips the camera and moves
        // childIndex to 1, pass 1 destroys A, pass 2 destroys B, and the loop ends at pass 3 with
        // C kept.
        for(int i = 0 ; i < activatedUILists.Count+1 && childIndex < this.transform.childCount ; ++i)
        {
            GameObject go = this.transform.GetChild(childIndex).gameObject;
            if(go.name.Contains("CAMERA"))
            {
                ++childIndex;
                continue;
            }

            // DestroyImmediate removes the child at once, so the next sibling slides into
            // childIndex and the same slot is read again on the next pass.
            DestroyImmediate(go);
        }

        // Emptied after the children are destroyed, so later registrations start from an empty
        // list.
        activatedUILists.Clear();
    }
    #region Utility
    void initialize()
    {
        activatedUILists = new List<UIObj>();
        // Overrides any inspector value, so popups always parent under this controller's own
        // transform.
        PopupRoot = this.transform;

        CurrActiveCommunityRequestPopupType =
        CurrActiveCommunityResponsePopupType = -1;

        // The loading panel is created hidden during Awake and parented under ServerLoadingRoot as
        // set in the inspector.
        loadServerLoadingPanel();
    }

    bool isValidActivatedUIListName(string findName)
    {
        if(false == isValidActivatedUIList())
        {
            return false;
        }
        if(string.IsNullOrEmpty(findName))
        {
            return false;
        }

        return true;
    }

    bool isValidActivatedUIListIndex(int findIndex)
    {
        if(false == isValidActivatedUIList())
        {
            return false;
        }
        if(findIndex < 0)
        {
            return false;
        }
        if(activatedUILists.Count <= findIndex)
        {
            return false;
        }

        return true;
    }

    bool isValidActivatedUIList()
    {
        // List is null
        if(null == activatedUILists)
        {
            return false;
        }

        return true;
    }

    bool isValidObj(UIObj uiObj)
    {
        if(null == uiObj)
        {
            return false;
        }
        if(null == uiObj.CurrSceneUIObj)
        {
            return false;
        }

        return true;
    }

    UIPopUpCommon loadPopupObj()
    {
        if(null == popup)
        {
            string PopUPCommonPath = string.Empty;
            // In asset bundle mode the prefab is loaded by its bare name; otherwise the UIPopUp
            // folder is prefixed.
            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) PopUPCommonPath = "UIPopUpCommon";
            else PopUPCommonPath = "UIPopUp/UIPopUpCommon";

            GameObject obj = AssetLoad.CreateUIPrefabLoad(PopUPCommonPath);
            obj.transform.parent = PopupRoot;
            // The local z differs by popup: -1000 here, -500 for the quit popup and 0 for the
            // death popup.
            obj.transform.localPosition = new Vector3(0f,0f,-1000f);
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;

            popup = obj.GetComponent<UIPopUpCommon>();
        }
        return popup;
    }

    UIDeadPopup loadDeadPopup()
    {
        if (null == deadPopup)
        {
            string PopUPCommonPath = string.Empty;
            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) PopUPCommonPath = "UIDeadPopup";
            else PopUPCommonPath = "UIPopUp/UIDeadPopup";

            GameObject obj = AssetLoad.CreateUIPrefabLoad(PopUPCommonPath);
            obj.transform.parent = PopupRoot;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;

            deadPopup = obj.GetComponent<UIDeadPopup>();
            // Initialize runs only once, when the death popup is first created, not each time it
            // is reused.
            deadPopup.Initialize();
        }
        return deadPopup;
    }

    void closeAllUI()
    {
        if(null == activatedUILists)
        {
            return;
        }

        for(int i = 0; i < activatedUILists.Count; ++i)
        {
            // Map screens stay open; every other active registered screen is deactivated.
            if (activatedUILists[i].CurrSceneUIObj.name.Contains("UIMap"))
                continue;

            if (activatedUILists[i].CurrSceneUIObj.activeSelf)
            {
                activatedUILists[i].DeActivateUI();
            }
        }
    }

    void loadServerLoadingPanel()
    {
        // Unlike the popups, this path doesn't depend on asset bundle mode. A failed load leaves
        // the panel null, which the loading methods check for.
        GameObject obj = AssetLoad.CreateUIPrefabLoad("UIServerLoading");
        if(null != obj)
        {
            obj.transform.parent = ServerLoadingRoot;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;

            uiserverLoading = obj.GetComponent<UIServerLoadingPanel>();
            uiserverLoading.Initialize();

            uiserverLoading.ActiveInitiateLoading(false);
        }
    }

    GameObject reLoadUIObj(string name)
    {
        GameObject obj = AssetLoad.CreateUIPrefabLoad(name);

        // Parents the clone to this controller's parent, making it a sibling of the controller
        // rather than a child.
        obj.transform.parent = this.transform.parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;

        return obj;
    }
    #endregion
    //게임 종료를 의사 확인하는 팝업.
    void loadQuitPopup()
    {
        string quitPopupPath = string.Empty;
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) quitPopupPath = "UIPopUpQuit";
        else quitPopupPath = "UIPopUp/UIPopUpQuit";

        objQuitPopup = AssetLoad.CreateUIPrefabLoad(quitPopupPath);
        // If the load fails, objQuitPopup stays null, so the next Escape press tries again.
        if (objQuitPopup != null)
        {
            objQuitPopup.transform.parent = this.gameObject.transform;
            objQuitPopup.transform.localPosition = new Vector3(0f, 0f, -500f);
            objQuitPopup.transform.localRotation = Quaternion.identity;
            objQuitPopup.transform.localScale = Vector3.one;

            objQuitPopup.gameObject.SetActive(true);
        }
        
    }

    void OnCloseQuitPopup()
    {
        if(null != objQuitPopup)
        {
            GameObject.Destroy(objQuitPopup);
            // Set to null after Destroy so that OpenQuitPopup and IsOpenUI see that no quit popup
            // is open.
            objQuitPopup = null;
        }
    }

}
