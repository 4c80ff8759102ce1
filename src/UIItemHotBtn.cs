/*
 * Drives one item hotkey button in the in-game UI. It shows the bound item's icon and count, sends
 * a use request to the server when tapped, and shades the button with a radial cooldown overlay.
 * The overlay is refilled when a cool-time broadcast arrives for this button's potion type, and
 * Update or CoUpdateBGSprite then drains it from the first player's life cool-time value. Holding
 * the button longer than PotionPressTime opens the PotionOption panel instead of using the item.
 * SetHotKeyItem or Reset binds the item whose index every check below reads.
 */
using UnityEngine;
using System.Collections;

public class UIItemHotBtn : MonoBehaviour
{
    #region Field

    public UISprite ItemSpr;
    public UISprite ItemAmountBgSpr;
    public UILabel ItemCntLabel;

    public UISprite bgSpr;

    /// <summary>
    /// Seconds the button must stay held before Update opens the potion option panel. It is
    /// compared with Time.time minus pressStartTime, so with 0.5 a press that starts at 10.0 opens
    /// the panel on the first frame after 10.5.
    /// </summary>
    public float PotionPressTime = 0.5f;
    private int currHotKeyItemIndex;	// 퀵슬롯의 아이템 인덱스
    private int amount;					// 퀵슬롯의 아이템 개수
    /// <summary>
    /// Time.time captured by OnPressedButton; OnReleaseButton sets it back to 0.
    /// </summary>
    private float pressStartTime;

    public UIIngamePotionOption PotionOption;
    /// <summary>
    /// True between OnPressedButton and OnReleaseButton; Update only checks for a long press while
    /// this is set.
    /// </summary>
    private bool isPressButton;

    /// <summary>
    /// Position of this item in the avatar's hotkey array, as found by OnClickUseHotKeyItem; -1
    /// means not looked up or not found.
    /// </summary>
    private int slotIndex;
    #endregion

    #region Get Property
    public int CurrHotKeyItemIndex
    {
        get
        {
            return currHotKeyItemIndex;
        }
    }
    #endregion
    #region Unity Methods
    private void OnEnable()
    {
        // Listeners are added here and removed in OnDisable, so a disabled button no longer reacts
        // to cool-time broadcasts.
        BroadCastMessenger<int>.AddListener((int)GlobalEnumList.E_GlobalMessageType.E_CoolTimePotionIngame, ServerRecv_UseHotKey);
        BroadCastMessenger<int>.AddListener((int)GlobalEnumList.E_GlobalMessageType.E_Empty, EmptyFunc);
    }
    private void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener((int)GlobalEnumList.E_GlobalMessageType.E_CoolTimePotionIngame, ServerRecv_UseHotKey);
        BroadCastMessenger<int>.RemoveListener((int)GlobalEnumList.E_GlobalMessageType.E_Empty, EmptyFunc);
    }

    public void UpdateBGSPrite()
    {
        // Stopping by name before starting keeps two copies of the coroutine from running at once.
        StopCoroutine("CoUpdateBGSprite");
        StartCoroutine("CoUpdateBGSprite");
    }

    /// <summary>
    /// Every frame while the first player is on cool-time and the bound item's potion type is 2,
    /// sets the overlay fill to mPostTimeForLifeCoolTime * 0.333; for example 1.5 gives about 0.5.
    /// When the fill reaches 0 it hides the overlay, clears the player's cool-time state and ends;
    /// otherwise it keeps looping until stopped.
    /// </summary>
    private IEnumerator CoUpdateBGSprite()
    {
        if (null == InGameManager.Instance)
            yield break;
        InGameManager _ingame = InGameManager.Instance;

        while (true)
        {
            
            if (_ingame.Players[0].isCoolTime && S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currHotKeyItemIndex) == 2 && bgSpr != null)
            {
                bgSpr.fillAmount = InGameManager.Instance.Players[0].mPostTimeForLifeCoolTime * 0.333f;
                if (bgSpr.fillAmount <= 0)
                {
                    bgSpr.gameObject.SetActive(false);
                    // Setting -1 rather than 0 matters because OnClickUseHotKeyItem blocks type-2
                    // potions while this value is 0 or more.
                    InGameManager.Instance.Players[0].mPostTimeForLifeCoolTime = -1;
                    InGameManager.Instance.Players[0].isCoolTime = false;
                    yield break;
                }
            }
            yield return null;
        }
        
        
    }
    void Update ()
    {
        if (null != InGameManager.Instance)
        {
            InGameManager _ingame = InGameManager.Instance;
            // Same drain as CoUpdateBGSprite, checked every frame whether or not the coroutine is
            // running.
            if (_ingame.Players[0].isCoolTime && S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currHotKeyItemIndex) == 2 && bgSpr != null)
            {
                bgSpr.fillAmount = InGameManager.Instance.Players[0].mPostTimeForLifeCoolTime * 0.333f;
                if (bgSpr.fillAmount <= 0)
                {
                    bgSpr.gameObject.SetActive(false);
                    InGameManager.Instance.Players[0].mPostTimeForLifeCoolTime = -1;
                    InGameManager.Instance.Players[0].isCoolTime = false;
                }
            }
        }
        #region Pressed Button
        if (isPressButton)
        {
            // Once the hold passes PotionPressTime, the panel opens only if the option panel of
            // the UIUseItem hotkey button at index tempType is not already showing.
            // OnReleaseButton then ends the press, so the panel opens once per hold.
            if (UnityEngine.Time.time - pressStartTime > PotionPressTime)
            {
                int tempType = 0;
                // PotionType 1 selects hotkey button 1; any other value selects button 0.
                if (PotionOption.PotionType == 1)
                    tempType = 1;
                else
                    tempType = 0;
                if (null != UIInGame.Instance)
                {
                   
                    if (!UIInGame.Instance.UIUseItem.ItemHotkeyBtns[tempType].PotionOption.gameObject.activeSelf)
                    {
                        PotionOption.SetActivate(true);
                        PotionOption.ActivateUI();
                        OnReleaseButton();
                    }
                   
                }
            }
        }
        #endregion
    }
    #endregion
    #region Methods
    public void Init()
    {
        if(null != PotionOption)
            PotionOption.Init();
    }
    /// <summary>
    /// Binds a new item and clears the overlay; slotIndex goes back to -1 so the next use searches
    /// again. setHotKeyItemSpr always turns the icon on, so setHotKeyItemActivate must run after it
    /// for isActivate to take effect.
    /// </summary>
    public void SetHotKeyItem(bool isActivate, int itemIndex, int itemAmount)
    {
        currHotKeyItemIndex = itemIndex;
        amount = itemAmount;
        slotIndex = -1;
        if (null != bgSpr)
            bgSpr.fillAmount = 0.0f;

        setHotKeyItemSpr(itemIndex);
        setHotKeyItemAmount(itemAmount);
        setHotKeyItemActivate(isActivate);
        setItemAmountBgSpr(false);
        setCoolTimeBgSpr(false);
    }

    /// <summary>
    /// Takes the count left after a use: fills and shows the overlay, greys the icon and updates
    /// the label.
    /// </summary>
    public void UseItem(int itemAmount)
    {
        if (null != bgSpr)
            bgSpr.fillAmount = 1.0f;

        amount = itemAmount;
        setHotKeyItemAmount(amount);
        if (null != ItemSpr)
            ItemSpr.color = Color.gray;

        setCoolTimeBgSpr(true);
    }
    public void OnClickUseHotKeyItem()
    {
        // Checks run in order and each one returns early. A value above 0 in this buff slot shows
        // message 564. A type-2 potion while the life cool-time value is 0 or more shows a
        // cool-time message. A type-2 potion at full life, a type-4 potion at full mana, or an
        // item index of 0 does nothing.
        if (InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[(int)GlobalEnumList.E_SkillTable.BD_NORMAL_5, 0] > 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(564), Color.white);
            return;
        }
        if (InGameManager.Instance.Players[0].mPostTimeForLifeCoolTime >= 0 && S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currHotKeyItemIndex) == 2)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 물약 사용 쿨타임 ",Color.white);
            return;
        }
       if(S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currHotKeyItemIndex) ==2 &&InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[(int)GlobalEnumList.E_AVATAR_FACTOR1.E_AVATAR_FACTOR1_CURR] == InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[(int)GlobalEnumList.E_AVATAR_FACTOR1.E_AVATAR_FACTOR1_MAX])
        {
            return;
        }
       if (S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(currHotKeyItemIndex) == 4 && InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[(int)GlobalEnumList.E_AVATAR_FACTOR1.E_AVATAR_FACTOR1_CURR] == InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[(int)GlobalEnumList.E_AVATAR_FACTOR1.E_AVATAR_FACTOR1_MAX])
       {
           return;
       }

        if (currHotKeyItemIndex == 0)
            return;
        slotIndex = -1;
        // Finds the first slot in the current avatar's hotkey array that holds this item; if the
        // item is in more than one slot, the lowest slot wins.
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo.Length; ++i)
        {
            if (currHotKeyItemIndex == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i])
            {
                slotIndex = i;
                break;
            }
        }
        // The found slot is sent plus one, so slot 0 goes out as 1; if nothing matched, -1 + 1
        // sends 0.
        S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY(slotIndex + 1);
    }

    public void OnPressedButton()
    {
        isPressButton = true;
        pressStartTime = UnityEngine.Time.time;
    }

    public void OnReleaseButton()
    {
        isPressButton = false;
        pressStartTime = 0.0f;
    }

    public void OnClickCloseChangePotion()
    {
        // Only hides the option panel; the bound item and count stay as they are.
        PotionOption.SetActivate(false);
    }

    /// <summary>
    /// true clears and hides the overlay and restores the icon color; false shows a full overlay
    /// and a grey icon like UseItem, but does not change the count.
    /// </summary>
    public void SetEnable(bool isEnable)
    {
        if (isEnable)
        {
            if (null != bgSpr)
                bgSpr.fillAmount = 0.0f;

            if (null != ItemSpr)
                ItemSpr.color = Color.white;

            setCoolTimeBgSpr(false);
        }
        else
        {
            if (null != bgSpr)
                bgSpr.fillAmount = 1.0f;

            if (null != ItemSpr)
                ItemSpr.color = Color.gray;

            setCoolTimeBgSpr(true);
        }
    }

    /// <summary>
    /// Rebinds item and count like SetHotKeyItem, but leaves bgSpr.fillAmount as it is and leaves
    /// the icon on through setHotKeyItemSpr.
    /// </summary>
    public void Reset(int itemAmount, int itemIdx)
    {
        currHotKeyItemIndex = itemIdx;
        amount = itemAmount;
        slotIndex = -1;

        if (null != ItemSpr)
            ItemSpr.color = Color.white;

        setItemAmountBgSpr(false);
        setCoolTimeBgSpr(false);
        setHotKeyItemAmount(itemAmount);
        setHotKeyItemSpr(currHotKeyItemIndex);
    }
    #endregion

    #region Private Methods
    private void setCoolTimeBgSpr(bool isActive)
    {
        if (null != bgSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, bgSpr.gameObject);
    }

    private void setHotKeyItemActivate(bool isActive)
    {
        if (null != ItemSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ItemSpr.gameObject);
    }

    private void setHotKeyItemSpr(int itemIndex)
    {
        if (null != ItemSpr)
        {
            // The item's 2D data number is turned into a sprite name; the icon is turned back on
            // in case setHotKeyItemActivate hid it.
            string hotKeyItemSprName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));

            ItemSpr.spriteName = hotKeyItemSprName;
            if (!ItemSpr.gameObject.activeSelf)
                ItemSpr.gameObject.SetActive(true);
        }
    }

    private void setItemAmountBgSpr(bool isActive)
    {
        if (null != ItemAmountBgSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ItemAmountBgSpr.gameObject);
    }

    private void setHotKeyItemAmount(int itemAmount)
    {
        if (null != ItemCntLabel)
        {
            // A count of 0 blanks the label instead of showing 0; other counts get group
            // separators under the current culture, so 1500 shows as 1,500 with en-US settings.
            if (itemAmount == 0)
                UtilitySetting.SET_LABEL(ItemCntLabel, string.Empty, Color.white);
            else
            {
                UtilitySetting.SET_LABEL(ItemCntLabel, string.Format("{0:n0}", itemAmount), Color.white);
            }
        }
    }
    #endregion
    #region Mesaages
    /// <summary>
    /// The broadcast value is matched against PotionOption.PotionType, so only the button whose
    /// panel type matches shows a full overlay; the value 2 is ignored by every button.
    /// </summary>
    private void ServerRecv_UseHotKey(int hotkeyIndex)
    {
        if (hotkeyIndex == 2)
            return;
        if (hotkeyIndex != PotionOption.PotionType)
            return;
        bgSpr.gameObject.SetActive(true);
        bgSpr.fillAmount = 1;
    }

    private void EmptyFunc(int temp)
    {

    }
    #endregion
}
