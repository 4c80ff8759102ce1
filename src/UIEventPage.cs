/*
 * Drives an event reward page with three reward buttons: a basic reward, a 12sky letter set and a
 * Christmas letter set. ActivateUI subscribes to two broadcasts and calls ResetInfo. ResetInfo
 * refreshes every letter slot, works out how many exchanges each set allows, and shows the
 * matching Img_Btn_Black overlay on a button that cannot be used. The click handlers find an
 * inventory slot and send a use request. The server's answer comes back through
 * OnServer_UseItemOk, which reruns ResetInfo on success and names the item in a popup.
 */
using UnityEngine;

public class UIEventPage : UIObj
{
    public UILabel LB_Title = null;
    public UILabel LB_Desc = null;

    /// <summary>
    /// Indexed 0 to 2 in the same order as the three reward buttons; ResetInfo clears entry 0 and
    /// writes the exchange counts into entries 1 and 2.
    /// </summary>
    public UILabel[] LB_RemainCount = null;

    /// <summary>
    /// One overlay per reward button, indexed like LB_RemainCount: 0 is the basic reward, 1 the
    /// 12sky set and 2 the Christmas set.
    /// </summary>
    public GameObject[] Img_Btn_Black = null;

    public UIEventItem[] Grp_Text_12sky = null;
    public UIEventItem[] Grp_Text_Christmas = null;

    /// <summary>
    /// Cached by SetActiveButton_12sky and SetActiveButton_Christmas so the click handlers can
    /// refuse a request without recounting the slots.
    /// </summary>
    private int remainCount_12sky = 0;
    private int remainCount_christmas = 0;

    /// <summary>
    /// Item index from the latest GET_GACHA_ITEM_INFO broadcast. OnServer_UseItemOk names this item
    /// in its success message, so that broadcast has to arrive before the use result.
    /// </summary>
    private int getItemIndex = 0;
    /// <summary>
    /// Initializes the instance.
    /// </summary>
    /// <param name="depth">Depth.</param>
    public override void Initialize(int depth)
    {
        base.Initialize(depth);

        LB_Title.text = "크리스마스 글자조합 이벤트";
        LB_Desc.text = "이벤트 기간 2018년 12월 22일 ~ 2018년 12월 29일";
    }
    /// <summary>
    /// Actives the user interface.
    /// </summary>
    public override void ActivateUI()
    {
        base.ActivateUI();

        // 상점 구매 품목 정보 리스너
        BroadCastMessenger<ITEM_FACTOR>.AddListener(BroadCastEventType.GET_GACHA_ITEM_INFO,
                                                        new PCallback<ITEM_FACTOR>(GetGachaItemInfo));

        BroadCastMessenger<int>.AddListener(BroadCastEventType.SET_USE_ITEM_OK,
                                                            new PCallback<int>(OnServer_UseItemOk));

        // ResetInfo runs before the panel is switched on, so the first visible frame already has
        // current counts and overlays.
        ResetInfo();

        gameObject.SetActive(true);
    }
	/// <summary>
    /// Des the actives the user interface.
    /// </summary>
    public override void DeActivateUI()
    {
        // 상점 구매 품목 정보 리스너
        BroadCastMessenger<ITEM_FACTOR>.RemoveListener(BroadCastEventType.GET_GACHA_ITEM_INFO,
                                                        new PCallback<ITEM_FACTOR>(GetGachaItemInfo));

        BroadCastMessenger<int>.RemoveListener(BroadCastEventType.SET_USE_ITEM_OK,
                                                            new PCallback<int>(OnServer_UseItemOk));

        gameObject.SetActive(false);

        base.DeActivateUI();
    }

    public void ResetInfo()
    {
        // Slot SetInfo runs first because the SetActiveButton calls below read each slot's
        // ItemCount.
        for (int i = 0; i < Grp_Text_12sky.Length; i++)
        {
            Grp_Text_12sky[i].SetInfo();
        }

        for (int i = 0; i < Grp_Text_Christmas.Length; i++)
        {
            Grp_Text_Christmas[i].SetInfo();
        }

        SetActiveButton_BasicReward();
        SetActiveButton_12sky();
        SetActiveButton_Christmas();

        LB_RemainCount[0].text = string.Empty;
        LB_RemainCount[1].text = string.Format("교체 가능 횟수 : {0}", remainCount_12sky);
        LB_RemainCount[2].text = string.Format("교체 가능 횟수 : {0}", remainCount_christmas);
    }

    /// <summary>
    /// Returns how many full Christmas sets the slots allow: the smallest ItemCount across the
    /// slots, where a slot with ItemIndex 3003 counts with half its count (integer division).
    /// Example: counts 5, 9 (index 3003) and 6 give min(5, 4, 6) = 4. An empty slot array gives 0.
    /// </summary>
    private int CheckRemainCount_Christmas()
    {
        int currCount = 0;

        for (int i = 0; i < Grp_Text_Christmas.Length; i++)
        {
            // The first slot seeds currCount with its raw count and then still passes through the
            // min check below, so a first slot with index 3003 is halved as well.
            if (i == 0)
            {
                currCount = Grp_Text_Christmas[i].ItemCount;
            }

            if (Grp_Text_Christmas[i].ItemIndex == 3003)
            {
                if (currCount >= Grp_Text_Christmas[i].ItemCount / 2)
                {
                    currCount = Grp_Text_Christmas[i].ItemCount / 2;
                }
            }
            else
            {
                if (currCount >= Grp_Text_Christmas[i].ItemCount)
                {
                    currCount = Grp_Text_Christmas[i].ItemCount;
                }
            }
            // 메리 크리스마스 - 3003 슬롯 카운트는 / 2 처리 해서 하나 만들 수 있는 카운터로 계산 해줘야 함
        }

        return currCount;
    }

    /// <summary>
    /// Returns the smallest ItemCount among the 12sky slots. Counts 3, 1 and 4 give 1, and an empty
    /// array gives 0.
    /// </summary>
    private int CheckRemainCount_12sky()
    {
        int currCount = 0;

        for (int i = 0; i < Grp_Text_12sky.Length; i++)
        {
            if (i == 0)
            {
                currCount = Grp_Text_12sky[i].ItemCount;
            }
            else
            {
                if (currCount >= Grp_Text_12sky[i].ItemCount)
                {
                    currCount = Grp_Text_12sky[i].ItemCount;
                }
            }
        }

        return currCount;
    }

    /// <summary>
    /// Shows overlay 0 when item 4001 is anywhere in the current avatar's inventory or is equipped
    /// in the IF_SOLES slot; otherwise the overlay is hidden.
    /// </summary>
    private void SetActiveButton_BasicReward()
    {
        // 기본 보상 - 검은비단신 - 4001

        bool isActive = false;

        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 4001)
            {
                isActive = true;
                break;
            }
        }

        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[(int)GlobalEnumList.E_ITEM_FACTOR_TYPE.IF_SOLES].mIndex == 4001)
        {
            isActive = true;
        }


        Img_Btn_Black[0].SetActive(isActive);
    }

    private void SetActiveButton_12sky()
    {
        remainCount_12sky = CheckRemainCount_12sky();

        // A count of zero or less shows the overlay; the same <= 0 test gates OnClickReward_02.
        if (remainCount_12sky <= 0)
        {
            Img_Btn_Black[1].SetActive(true);
        }
        else
        {
            Img_Btn_Black[1].SetActive(false);
        }
    }

    private void SetActiveButton_Christmas()
    {
        remainCount_christmas = CheckRemainCount_Christmas();

        if (remainCount_christmas <= 0)
        {
            Img_Btn_Black[2].SetActive(true);
        }
        else
        {
            Img_Btn_Black[2].SetActive(false);
        }
    }

    public void OnClickReward_01()
    {
        // Sends -1 for both arguments, whereas the other two rewards pass the inventory slot of an
        // item they found.
        S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(-1, -1);
    }

    public void OnClickReward_02()
    {
        if (remainCount_12sky <= 0)
        {
            return;
        }

        // Uses the first inventory slot holding item 3001; if no slot has it, no request is sent.
        int selectedIndex = -1;

        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 3001)
            {
                selectedIndex = i;
                break;
            }
        }

        if (selectedIndex >= 0)
        {
            S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(selectedIndex, -1);
        }
    }

    public void OnClickReward_03()
    {
        if (remainCount_christmas <= 0)
        {
            return;
        }

        // Same search as OnClickReward_02, but for item 3008.
        int selectedIndex = -1;

        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 3008)
            {
                selectedIndex = i;
                break;
            }
        }

        if (selectedIndex >= 0)
        {
            S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(selectedIndex, -1);
        }
    }

    /// <summary>
    /// Gets the gacha item info.
    /// </summary>
    /// <param name="itemInfo">Item info.</param>
    void GetGachaItemInfo(ITEM_FACTOR itemInfo)
    {
        getItemIndex = itemInfo.mIndex;
    }

    /// <summary>
    /// Only results 0 and 2 produce feedback; any other value is ignored here.
    /// </summary>
    private void OnServer_UseItemOk(int result)
    {
        // result : 0 - 성공, 1 - 실패, 2 - 인벤토리 공간 없음
        if (result == 0)
        {
            // Refreshing first updates the counts and overlays before the popup appears.
            ResetInfo();

            S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND2((int)GlobalEnumList.E_SOUND_TYPE.E_LEVEL_UP_BASIC);

            // 결과창 Popup 출력
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(string.Format("{0}을 획득 하였습니다.", S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(getItemIndex)), Color.white);
        }
        else if (result == 2)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("행낭이 가득찼습니다.", Color.white);
        }
    }
}
