using UnityEngine;
using System.Collections;

public class UITrade : UIObj
{
    private int targetPlayerIndex = -1;
    private string targetAvatarName = string.Empty;

    public UIEquipmentInfo_new uiEquipmentInfo;
    public UITradeScrollView_New scrollView;
    public UIInven_Calculater calculater;

    public UITradeInfo myTradeCartInfo;
    public UITradeInfo targetTradeCartInfo;

    public UISprite RegisterCompleteBtnSpr;
    public BoxCollider RegisterCompleteBtnBoxCollider;
    public BoxCollider RegisterCancelBtnBoxCollider;
    public UILabel TradeBtnLabel;
    public UILabel CancelBtnLabel;

    public UIAtlas[] itemAtlas;


    public GameObject ButtonRoot;
    public UILabel AcceptDesc;
    public UILabel[] LB_InvenTypeButton;
    public UISprite[] Img_InvenTypeButton;
    public GameObject RegistButtonRoot;

    public int CurrSelectItemIndex { get; private set; }
    public int CurrSelectItemInventorySlotIndex { get; private set; }

    public void SetActive(bool isActive)
    {
        setactivate(isActive);
    }

    public void Reset()
    {
        if (null != uiEquipmentInfo)
        {
            uiEquipmentInfo.Reset();
        }
        if (null != scrollView)
        {
            scrollView.Reset();
        }
        if (null != calculater)
        {
            calculater.Reset();
        }
    }

    public void UpdateTradeState(int playerIndex)
    {
        if (playerIndex != 0)
            targetPlayerIndex = playerIndex;

        //내거
        int myState = InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[1];
        //상대방의 거래 Index
        int otherState = targetPlayerIndex == -1 ? 0 : InGameManager.Instance.Players[targetPlayerIndex].AvatarInfo.mCommunityObjectInfo[1];

        if (myState == 0)
        {
            if (null != RegisterCompleteBtnSpr)
            {
                RegisterCompleteBtnSpr.color = Color.white;
            }
            setTradeCompleteBtnlabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(487));
        }
        else if (myState == 1)
        {
            //등록 완료 버튼은 거래 승인 버튼으로 변한다
            if (null != RegisterCompleteBtnSpr)
            {
                RegisterCompleteBtnSpr.color = Color.gray;
            }
            RegistButtonRoot.SetActive(false);
            setActivateTradeBtnBoxCollider(true);
            if (null != RegisterCompleteBtnSpr)
            {
                RegisterCompleteBtnSpr.color = Color.white;
            }
            setTradeCompleteBtnlabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(488));



            myTradeCartInfo.SetActive_RegistBG(true);
        }

        if (otherState == 1)
        {
            targetTradeCartInfo.SetActive_RegistBG(true);
        }
    }

    public void UpdateTargetTradeCartItem(int tTradeInfoIndex, ITEM_FACTOR itemFactor)
    {
        if (null != targetTradeCartInfo)
        {
            targetTradeCartInfo.SetOnCompleteRegisterTradeItem(tTradeInfoIndex, itemFactor);
        }
    }

    public void UpdateTargetSilverMoney(int tTradeInfoIndex, int amount)
    {
        if (null != targetTradeCartInfo)
        {
            targetTradeCartInfo.SetTargetRegisteredSilverAmount(tTradeInfoIndex, amount);
        }
    }

    public void UpdataSilverMoney()
    {
        if (null != myTradeCartInfo)
        {
            myTradeCartInfo.SetRegisterSilverAmount(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney);
        }
    }

    public void UpdataTradeCartItem()
    {
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo.Length; i++)
        {
            // An emptied slot is redrawn too, so an item taken back leaves the cart.
            if (null != myTradeCartInfo)
            {
                myTradeCartInfo.SetOnCompleteRegisterTradeItem(i, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[i]);
            }
        }
        UpdateTradeInventory();
    }

    public void SetRegisterItem(int currentItemIndex, int currentItemInventorySlotIndex, int amount = 1)
    {
        if (null != myTradeCartInfo)
        {
            myTradeCartInfo.SetRegisteredItem(currentItemIndex, currentItemInventorySlotIndex, scrollView.Get_EquipIcon_Atals(currentItemIndex), amount);
        }

        if(null != uiEquipmentInfo)
        {
            uiEquipmentInfo.Reset();
        }
        if (null != scrollView)
        {
            scrollView.Reset_ScrollView();
        }
    }

    public void SetRegisterSilverItem(int silverAmount)
    {
        if (0 >= silverAmount)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(483), Color.red);
        }
        else
        {
            S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_TRADE(-1, silverAmount, -1);
        }

        if (null != calculater)
        {
            calculater.Reset();
        }
    }

    public void SetRegisterItemsComplete(int targetObjectIndex, int targetObjectUniqNumber)
    {
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = targetObjectIndex;
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = targetObjectUniqNumber;

        RegistButtonRoot.SetActive(false);
        setActivateTradeBtnBoxCollider(true);
    }

    public void SetAcceptingTrade(int targetObjectIndex, int targetObjectUniqNumber)
    {
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = targetObjectIndex;
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = targetObjectUniqNumber;


        ButtonRoot.SetActive(false);
        AcceptDesc.text = "상대방의 승인을 기다리는중입니다.";
        AcceptDesc.gameObject.SetActive(true);
    }

    public void SetActiveEquipInfo(int currentItemIndex, int currentIndex, int currentItemInvenSlotIndex)
    {
        if (null != scrollView)
        {
            scrollView.OnCurrSelectItem(currentIndex, currentItemInvenSlotIndex);
        }

        if (null != uiEquipmentInfo)
        {
            uiEquipmentInfo.SetActivate(true, (int)UIEquipmentInfo_new.E_EquipInvenInfoType.eInven_Merchant, -1, 
                currentItemInvenSlotIndex, S03_DATA_OBJECT.Instance.GetItemAtlas(currentItemIndex), false);
        }

        CurrSelectItemIndex = currentItemIndex;
        CurrSelectItemInventorySlotIndex = currentItemInvenSlotIndex;
    }

    public void SetActiveCalculater()
    {
        if (null != calculater)
        {
            calculater.SetActivate(7, true, -1, -1, 0);
        }
    }

    public void OnClickTradeRegisterdItemComplete()
    {
        int myActionStage = -1;
        int TargetObjectIndex = UIInGame.Instance.TradePlayerIndex;

        if (null != InGameManager.Instance && null != InGameManager.Instance.Players[0])
        {
            myActionStage = InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[1];
        }

        if (myActionStage == 0)
        {
            S02_NETWORK_OBJECT.Instance.T_COMMUNITY((int)S06_ENUM_DATA.ST_OBJECT_COMMUNITY.OBJECT_COMMUNITY_TRADE_REQ, 
                InGameManager.Instance.Players[TargetObjectIndex].ObjectIndex, InGameManager.Instance.Players[TargetObjectIndex].UniqueNumber);
        }
        else if (myActionStage == 1)
        {
            int otherActionStage = -1;
            if(null != InGameManager.Instance.Players && InGameManager.Instance.Players[TargetObjectIndex].mValidState)
            {
                otherActionStage = InGameManager.Instance.Players[TargetObjectIndex].AvatarInfo.mCommunityObjectInfo[1];
            }

            Debug.Log("!!!!!" + otherActionStage);
            if (otherActionStage != 0)
            {
                Debug.Log("!!!!! 승인 !!!!!!! " + myActionStage + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex + " , " + S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
                S02_NETWORK_OBJECT.Instance.T_COMMUNITY((int)S06_ENUM_DATA.ST_OBJECT_COMMUNITY.OBJECT_COMMUNITY_TRADE_APPROVE, 
                    InGameManager.Instance.Players[TargetObjectIndex].ObjectIndex, InGameManager.Instance.Players[TargetObjectIndex].UniqueNumber);
            }
            else
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 상대가 거래 준비중이 아닙니다. 기다려 주세요.", Color.red);
            }
        }


        
    }

    public void CancelTrade(int targetObjectIndex, int targetObjectUniqNumber)
    {
        DeActivateUI();
    }

    public void OnClickCancelTrade()
    {
        int TargetObjectIndex = UIInGame.Instance.TradePlayerIndex;
        S02_NETWORK_OBJECT.Instance.T_COMMUNITY((int)S06_ENUM_DATA.ST_OBJECT_COMMUNITY.OBJECT_COMMUNITY_TARGET, 
            InGameManager.Instance.Players[TargetObjectIndex].ObjectIndex, InGameManager.Instance.Players[TargetObjectIndex].UniqueNumber);
    }

    public void OnClickInvenTypeButton(GameObject obj)
    {
        int num = 0;
        if (obj.name.Contains("1"))
        {
            num = 0;
        }
        else if (obj.name.Contains("2"))
        {
            num = 1;
        }
        else if (obj.name.Contains("3"))
        {
            num = 2;
        }
        else if (obj.name.Contains("4"))
        {
            num = 3;
        }

        SetInvenTypeButton(num);
        SetInvenTypeScrollList(num);
    }

    public void UpdateTradeInventory()
    {
        if (null != scrollView)
        {
            scrollView.Reset_ScrollView();
        }
    }

    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);

        initialize();

        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        base.ActivateUI();

        if (null != scrollView)
        {
            scrollView.Reset();
        }
        if (null != myTradeCartInfo)
        {
            {
                myTradeCartInfo.SetActive(true, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName);
            }
           
        }

        if(null == InGameManager.Instance.Players)
        {
            return;
        }

        for (int i = 0; i < InGameManager.Instance.Players.Length; i++)
        {
            if(!InGameManager.Instance.Players[i].mValidState)  continue;

            if (S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex == InGameManager.Instance.Players[i].ObjectIndex &&
                S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex == InGameManager.Instance.Players[i].UniqueNumber)
            {
                targetAvatarName = InGameManager.Instance.Players[i].AvatarInfo.mAvatarName;
                break;
            }
        }

        if (null != targetTradeCartInfo)
        {
            targetTradeCartInfo.SetActive(true, targetAvatarName);
        }

        if (null != RegisterCompleteBtnSpr)
        {
            RegisterCompleteBtnSpr.color = Color.white;
        }
        setTradeCompleteBtnlabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(487));

        myTradeCartInfo.Reset();
        targetTradeCartInfo.Reset();

        SetInvenTypeButton(3);
        SetInvenTypeScrollList(3);

        setActive(true);
    }

    public override void DeActivateUI()
    {
        Reset();

        AcceptDesc.gameObject.SetActive(false);
        ButtonRoot.SetActive(true);
        RegistButtonRoot.SetActive(true);
        setActivateTradeBtnBoxCollider(true);
        setActivateTradeCancelBtnBoxCollicer(true);
        targetPlayerIndex = -1;

        setactivate(false);
        base.DeActivateUI();
    }

    public void OnClickRegister()
    {
        bool isHaveCheckTradeItem = false;
        for (int i = 0; i < myTradeCartInfo.registerSlotItems.Length; i++)
        {
            if (myTradeCartInfo.registerSlotItems[i].currRegisteredItemIndex == CurrSelectItemIndex)
            {
                isHaveCheckTradeItem = true;
            }
        }

        if (CurrSelectItemIndex < 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 선택된 아이템이 없습니다.", Color.red);
            return;
        }

        if (myTradeCartInfo.CheckTradeInfoFull())
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("더 이상 아이템을 등록할 수 없습니다.", Color.red);
            return;
        }

        if (isHaveCheckTradeItem)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("같은 아이템을 등록할 수 없습니다.");
            return;
        }

        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[CurrSelectItemInventorySlotIndex].mDuplication > 1)
        {
            calculater.SetActivate((int)UIInven_Calculater._E_Type.eRegistItem, true, CurrSelectItemIndex, CurrSelectItemInventorySlotIndex, -1);
            if (null != UIController.Instance)
                UIController.Instance.ClearPopup();
        }
        else
        {

            SetRegisterItem(CurrSelectItemIndex, CurrSelectItemInventorySlotIndex, 1);
            CurrSelectItemIndex = -1;
            CurrSelectItemInventorySlotIndex = -1;
            if (null != UIController.Instance)
                UIController.Instance.ClearPopup();
        }
    }

    public void OnClickSilverRegister()
    {
        SetActiveCalculater();
        CurrSelectItemIndex = -1;
        CurrSelectItemInventorySlotIndex = -1; 
        if (null != UIController.Instance)
            UIController.Instance.ClearPopup();
    }

    public void OnTradeItemClick()
    {
        scrollView.OnDeactive_AllCheckerItem();
    }

    public void OnOpenChatDetail()
    {
        //1. UIChatting을 가져온다.
        UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIChatting");
        if (null != tUIObj)
        {
            UIChat tChatUI = tUIObj.CurrSceneUIObj.GetComponent<UIChat>();
            tChatUI.ActivateUI();
            tChatUI.OnOpenFromTrade(targetAvatarName);
        }
    }

    private void initialize()
    {
        reset();
        setActivateTradeBtnBoxCollider(true);
        setActivateTradeCancelBtnBoxCollicer(true);
    }

    private void setTradeCompleteBtnlabel(string message)
    {
        if (null != TradeBtnLabel)
        {
            UtilitySetting.SET_LABEL(TradeBtnLabel, message, Color.white);
        }
    }

    private void setCancelBtnLabel()
    {
        if (null != CancelBtnLabel)
        {
            UtilitySetting.SET_LABEL(CancelBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(85), Color.white);
        }
    }

    private void setActivateTradeBtnBoxCollider(bool isActive)
    {
        if (null != RegisterCompleteBtnBoxCollider)
        {
            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, RegisterCompleteBtnBoxCollider);
        }
    }

    private void setActivateTradeCancelBtnBoxCollicer(bool isActive)
    {
        if (null != RegisterCancelBtnBoxCollider)
        {
            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, RegisterCancelBtnBoxCollider);
        }
    }

    IEnumerator steadyDelay(float t)
    {
        if(null != UIController.Instance)
            UIController.Instance.SetActiveServerLoadingSequence(true);
        setActivateTradeBtnBoxCollider(false);
        yield break;
    }

    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    private void onRegisterItemConfirmCallback()
    {
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[CurrSelectItemInventorySlotIndex].mDuplication > 1)
        {
            calculater.SetActivate((int)UIInven_Calculater._E_Type.eRegistItem, true, CurrSelectItemIndex, CurrSelectItemInventorySlotIndex, -1);
            if (null != UIController.Instance)
                UIController.Instance.ClearPopup();
        }
        else
        {
            SetRegisterItem(CurrSelectItemIndex, CurrSelectItemInventorySlotIndex, 1);
            CurrSelectItemIndex = -1;
            CurrSelectItemInventorySlotIndex = -1;
            if (null != UIController.Instance)
                UIController.Instance.ClearPopup();
        }
    }

    private void onRegisterItemCancelCallback()
    {
        CurrSelectItemIndex = -1;
        CurrSelectItemInventorySlotIndex = -1;
        if (null != UIController.Instance)
            UIController.Instance.ClearPopup();
    }

    private void onRegisterSilverItemConfirmCallback()
    {
        SetActiveCalculater();
        CurrSelectItemIndex = -1;
        CurrSelectItemInventorySlotIndex = -1;
        if (null != UIController.Instance)
            UIController.Instance.ClearPopup();
    }

    private void onRegisterSilverItemCancelCallback()
    {
        if(null != UIController.Instance)
            UIController.Instance.ClearPopup();
    }

    ////////////////////////////Inven Scroll Set
    private void SetInvenTypeButton(int index)
    {
        InitInvenTypeButton();
        Img_InvenTypeButton[index].spriteName = "UI_IMG_TAP_BG_ON";
        LB_InvenTypeButton[index].color = Color.white;
    }

    private void InitInvenTypeButton()
    {
        for (int i = 0; i < Img_InvenTypeButton.Length; i++)
        {
            Img_InvenTypeButton[i].spriteName = "UI_IMG_TAP_BG_OFF";
            LB_InvenTypeButton[i].color = new Color32(128, 121, 141, 255);
        }
    }

    private void SetInvenTypeScrollList(int index)
    {
        if (null != scrollView)
        {
            if (index == 0)
            {
                scrollView.SetCurrSelectItemTypeSort(0);
            }
            else if (index == 1)
            {
                scrollView.SetCurrSelectItemTypeSort(1);
            }
            else if (index == 2)
            {
                scrollView.SetCurrSelectItemTypeSort(2);
            }
            else if (index == 3)
            {
                scrollView.SetCurrSelectItemTypeSort(3);
            }
        }
    }

    private void reset()
    {
        if (null != RegisterCompleteBtnSpr)
        {
            RegisterCompleteBtnSpr.color = Color.white;
        }

        if (null != myTradeCartInfo)
        {
            myTradeCartInfo.Initialize();
        }

        if (null != targetTradeCartInfo)
        {
            targetTradeCartInfo.Initialize();
        }

        if (null != scrollView)
        {
            scrollView.Initialize();
        }

        if(null != uiEquipmentInfo)
        {
            uiEquipmentInfo.Initialize();
        }

        if (null != calculater)
        {
            calculater.Initialize();
        }

        setTradeCompleteBtnlabel(string.Empty);
        setactivate(false);
    }
}
