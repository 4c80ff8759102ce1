/*
 * Lets the player list one inventory item on the market by entering a quantity and per-unit silver
 * and gold prices on a shared keypad. OpenPopup loads the item from the current avatar's inventory
 * slot, sets the buttons for the open type, then calls Reset. The player picks a field, and keypad
 * input comes back through SetCalculator into whichever field SelectType names. After each input
 * both totals are recomputed, and a unit price is lowered if quantity times price would pass the
 * limit. OnClick_RegistItem checks the entry and sends the slot, quantity and both totals to the
 * server.
 */
using UnityEngine;

public class UIMarketRegistPopup : MonoBehaviour
{
    public enum SELECT_TYPE
    {
        NONE,
        AMOUNT,
        SILVER,
        GOLD,
    }

    private int inventSlotIndex;
    private int itemAmount;
    private int silverMoney;
    private int goldMoney;
    private int totalSilverMoney;
    private int totalGoldMoney;
    private SELECT_TYPE SelectType;
    /// <summary>
    /// Inventory entry of the item being listed. OpenPopup sets it; Reset and the select handlers
    /// read mDuplication from it, so they need OpenPopup to have run first.
    /// </summary>
    private ITEM_FACTOR clickItem;

    [Tooltip("장비정보")]
    public UIEquipmentInfo_new Equipment;

    [Tooltip("계산기")]
    public UIMarketCalculator Calculator;

    [Tooltip("거래 수량")]
    public UILabel Lb_InputAmount;

    [Tooltip("은화 개당 금액")]
    public UILabel Lb_InputSilver;

    [Tooltip("금화 개당 금액")]
    public UILabel Lb_InputGold;

    [Tooltip("은화 총 금액")]
    public UILabel Lb_TotalSilver;

    [Tooltip("금화 총 금액")]
    public UILabel Lb_TotalGold;

    [Tooltip("등록불가 수량")]
    public UILabel Lb_ImpossibleRegist;

    [Tooltip("수량 선택 픽(삼각형)")]
    public UISprite Sp_SelectAmount;

    [Tooltip("은화 선택 픽(삼각형)")]
    public UISprite Sp_SelectSilver;

    [Tooltip("금화 선택 픽(삼각형)")]
    public UISprite Sp_SelectGold;

    [Tooltip("등록버튼")]
    public GameObject Obj_RegistButton;

    [Tooltip("취소버튼")]
    public GameObject Obj_CancelButton;

    [Tooltip("등록 불가 장비 여부")]
    public GameObject Obj_EquipImpossible;

    [Tooltip("코스튬 조합가능 아이콘")]
    public UISprite CostumeCombineIcon;

    /// <summary>
    /// 초기화
    /// </summary>
    public void Init(UIMarketRegistTab owner)
    {
        // Calculator gets this popup, and the popup's SetCalculator region receives the keypad's
        // input.
        Calculator.Init(this);
        Equipment.Initialize();
    }

    /// <summary>
    /// 거래소 등록 팝업
    /// </summary>
    /// <param name="index">등록할 아이템 인덱스</param>
    public void OpenPopup(int index, MARKET_OPENTYPE type)
    {
        inventSlotIndex = index;
        clickItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[index];
        itemAmount = clickItem.mDuplication;

        //등록 불가 장비
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(UtilitySetting.GetIsItemEquip(clickItem.mIndex), Obj_EquipImpossible);

        // Only an NPC open shows the register and cancel buttons; any other open type shows the
        // cannot-register label instead.
        bool isNpcRegist = type == MARKET_OPENTYPE.NPC;

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(!isNpcRegist, Lb_ImpossibleRegist.gameObject);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isNpcRegist, Obj_CancelButton);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isNpcRegist, Obj_RegistButton);

        //조합 가능 코스튬
        if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(clickItem.mIndex) == 29)
        {
            setActivateCostumeCombineIcon(UtilitySetting.IsCombineCostume(clickItem.mIndex, clickItem.mExperience));
        }
        else
        {
            setActivateCostumeCombineIcon(false);
        }

        // Reset sets the quantity back to 0, so the player starts with an empty quantity even
        // though itemAmount was just set to the stack size.
        Reset();
        Equipment.SetItemData_Market(true, clickItem, S03_DATA_OBJECT.Instance.GetItemAtlas(clickItem.mIndex));
    }


    public void Reset()
    {
        itemAmount = 0;
        silverMoney = 0;
        goldMoney = 0;

        Lb_InputAmount.text = itemAmount.ToString();
        Lb_InputSilver.text = silverMoney.ToString("n0");
        Lb_InputGold.text = goldMoney.ToString("n0");

        SetTotalSilverMoney();
        SetTotalGoldMoney();

        // Reset ends with the quantity field selected and the keypad opened on it.
        OnClickInputAmount();
    }

    /// <summary>
    /// 등록버튼
    /// </summary>
    public void OnClick_RegistItem()
    {
        if (itemAmount <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("아이템 수량을 입력하세요.");
            return;
        }

        // A new listing is refused once ten of the player's listings are already in the list.
        if (S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Count >= 10)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("아이템 등록이 더 이상 불가능합니다.", Color.red);
            return;
        }

        // A listing needs at least one currency total above zero; either one alone is enough.
        if (totalGoldMoney <= 0 && totalSilverMoney <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("재화정보를 입력해주세요.", Color.red);
            return;
        }
        
        // The arguments go in this order: slot, quantity, gold total, silver total. A false return
        // only writes a log line, and the popup stays open.
        if (S02_NETWORK_OBJECT.Instance.T_MARKET_REGISTER(inventSlotIndex, itemAmount, totalGoldMoney, totalSilverMoney) == false)
        {
            Debug.Log("패킷 전송 실패");
            return;
        }
    }

    /// <summary>
    /// 닫기
    /// </summary>
    public void OnClickClose()
    {
        gameObject.SetActive(false);
    }     

    /// <summary>
    /// 수량을 선택
    /// </summary>
    public void OnClickInputAmount()
    {
        SelectType = SELECT_TYPE.AMOUNT;

        Sp_SelectAmount.gameObject.SetActive(true);
        Sp_SelectSilver.gameObject.SetActive(false);
        Sp_SelectGold.gameObject.SetActive(false);

        // The quantity field is bounded by the stack size held in the inventory slot.
        Calculator.OpenCalculator(itemAmount, clickItem.mDuplication);
    }

    /// <summary>
    /// 은화를 선택
    /// </summary>
    public void OnClickInputSilver()
    {
        SelectType = SELECT_TYPE.SILVER;

        Sp_SelectSilver.gameObject.SetActive(true);
        Sp_SelectAmount.gameObject.SetActive(false);
        Sp_SelectGold.gameObject.SetActive(false);

        Calculator.OpenCalculator(
            silverMoney,
            itemAmount == 0 ? UtilitySetting.LIMIT_SILVER_AMOUNT : UtilitySetting.LIMIT_SILVER_AMOUNT / itemAmount);
    }

    /// <summary>
    /// 금화를 선택
    /// </summary>
    public void OnClickInputGold()
    {
        SelectType = SELECT_TYPE.GOLD;

        Sp_SelectGold.gameObject.SetActive(true);
        Sp_SelectAmount.gameObject.SetActive(false);
        Sp_SelectSilver.gameObject.SetActive(false);

        Calculator.OpenCalculator(
            goldMoney, 
            itemAmount == 0 ? UtilitySetting.LIMIT_SILVER_AMOUNT : UtilitySetting.LIMIT_SILVER_AMOUNT / itemAmount);
    }

    #region 계산기로부터 인풋값을 넘겨받음
    /// <summary>
    /// The value goes into the field chosen by the last select handler. Both totals are then
    /// recomputed, so a new quantity can lower prices that were already entered.
    /// </summary>
    public void SetCalculator(int inputData)
    {
        switch (SelectType)
        {
            case SELECT_TYPE.AMOUNT:
                itemAmount = inputData;
                break;

            case SELECT_TYPE.SILVER:
                silverMoney = inputData;
                break;

            case SELECT_TYPE.GOLD:
                goldMoney = inputData;
                break;
        }

        if (inputData == 0)
        {
            if (SelectType == SELECT_TYPE.AMOUNT)
            {
                itemAmount = 0;
            }
            else if (SelectType == SELECT_TYPE.SILVER)
            {
                silverMoney = 0;
            }
            else
            {
                goldMoney = 0;
            }
        }

        SetTotalSilverMoney();
        SetTotalGoldMoney();

        Lb_InputAmount.text = itemAmount.ToString();
        Lb_InputSilver.text = silverMoney.ToString("n0");
        Lb_InputGold.text = goldMoney.ToString("n0");
    }
    #endregion

    #region 은화 계산식
    public void SetTotalSilverMoney()
    {
        // The multiplication is done in long so that a large quantity times a large price cannot
        // overflow int before the compare. With a quantity of 0 the product is 0, so the division
        // below never runs on zero. As an example, with a limit of 1,000,000, a quantity of 3 and
        // a price of 500,000, the price becomes 333,333 and the total 999,999.
        if ((long)itemAmount * (long)silverMoney > UtilitySetting.LIMIT_SILVER_AMOUNT)
        {
            silverMoney = UtilitySetting.LIMIT_SILVER_AMOUNT / itemAmount;
        }

        totalSilverMoney = itemAmount * silverMoney;
        Lb_TotalSilver.text = totalSilverMoney.ToString("n0");
    }
    #endregion

    #region 금화 계산식
    public void SetTotalGoldMoney()
    {
        // Gold uses the same long compare and the same LIMIT_SILVER_AMOUNT cap as silver, and
        // lowers goldMoney the same way.
        if ((long)itemAmount * (long)goldMoney > UtilitySetting.LIMIT_SILVER_AMOUNT)
        {
            goldMoney = UtilitySetting.LIMIT_SILVER_AMOUNT / itemAmount;
        }

        totalGoldMoney = itemAmount * goldMoney;
        Lb_TotalGold.text = totalGoldMoney.ToString("n0");
    }
    #endregion

    #region 코스튬 조합 가능 여부 설정
    private void setActivateCostumeCombineIcon(bool isActive)
    {
        // The icon field may be left unassigned, so the null check keeps this call from failing on
        // a popup without it.
        if (null != CostumeCombineIcon)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CostumeCombineIcon.gameObject);
        }
    }
    #endregion
}
