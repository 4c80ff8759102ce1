/*
 * Shows the player's registered listings in up to ten slots and runs the settlement of finished
 * sales. OpenTab and every collect reply request a fresh search, and Server_SearchResult redraws
 * the slots from S02_NETWORK_OBJECT.ListMarketItemInfo. Settling everything is a chain of calls:
 * OnClick_AllCalculate sends a collect for the first entry in state 3. Each
 * S_MARKET_COLLECT_COMPLETE reply with index -1 then advances calculateCount and sends the next
 * collect, until the count reaches the number of state-3 entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class UIMarketRegistItemList : MonoBehaviour
{
    // 현재 정산 카운트.
    private int calculateCount;
    // 정산 완료 유무.
    private bool isComplte;
    private UIMarketRegistTab ownerTab;

    /// <summary>
    /// Also the number of slots Server_SearchResult walks, so Arr_MarketItem must hold at least
    /// this many entries.
    /// </summary>
    private const int MAX_REGIST_AMOUNT = 10;

    // 슬롯 그리드.
    public GameObject Obj_EmptyRegistList;
    public Transform Tran_RegistItemGrid;
    public UILabel Lb_RegistAmount;
    public UIScrollView ScrollView_Regist;

    public UIMarketItem[] Arr_MarketItem;

    public List<MARKET_ITEMFACTOR> ListItemInfo = new List<MARKET_ITEMFACTOR>();

    private void OnEnable()
    {
        // These listeners exist only while this object is active, so a collect reply that arrives
        // while it is hidden does not advance the settlement chain.
        BroadCastMessenger.AddListener(BroadCastEvent.S_MARKET_SEARCH_RESULT ,Server_SearchResult);
        BroadCastMessenger<int>.AddListener(BroadCastEvent.S_MARKET_COLLECT_COMPLETE, Server_Collect_Complete);
        BroadCastMessenger.AddListener(BroadCastEvent.S_MARKET_COLLECT_FAIL, Server_MarketCollectFail);
    }

    private void OnDisable()
    {
        BroadCastMessenger.RemoveListener(BroadCastEvent.S_MARKET_SEARCH_RESULT, Server_SearchResult);
        BroadCastMessenger<int>.RemoveListener(BroadCastEvent.S_MARKET_COLLECT_COMPLETE, Server_Collect_Complete);
        BroadCastMessenger.RemoveListener(BroadCastEvent.S_MARKET_COLLECT_FAIL, Server_MarketCollectFail);
    }

    public void Init(UIMarketRegistTab owner)
    {
        ownerTab = owner;
    }

    public void OpenTab()
    {
        // Shows the cached count at once; Server_SearchResult overwrites the label when the search
        // result arrives.
        Lb_RegistAmount.text = string.Format("판매등록 {0}/{1}", S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Count, MAX_REGIST_AMOUNT);
        S02_NETWORK_OBJECT.Instance.T_MARKET_SEARCH(2, 0, 0, 0, 0, 0, 0, 0);
    }

    private void Server_Collect_Complete(int inventoryIdx)
    {
        // Any index other than -1 is handled as a single cancelled sale; -1 is one step of the
        // chain started by OnClick_AllCalculate.
        if (inventoryIdx != -1)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("판매 취소 완료.", Color.white);

            BroadCastMessenger.Broadcast(BroadCastEvent.S_UI_MARKET_REFRESH);

            // If the cached list still holds one entry, the label shows 0 now instead of waiting
            // for the search result.
            if (S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Count == 1)
            {
                Lb_RegistAmount.text = string.Format("판매등록 {0}/{1}", 0, MAX_REGIST_AMOUNT);
            }

            if (!S02_NETWORK_OBJECT.Instance.T_MARKET_SEARCH(2, 0, 0, 0, 0, 0, 0, 0))
            {
                Debug.Log("Server_Collect_Complte 검색 실패.");
                return;
            }

            return;
        }


        // Rebuilt on every reply, so indexing with calculateCount relies on the cached state-3
        // entries keeping their order until the final search refreshes them.
        List<MARKET_ITEMINFO> listMarketInfo =
            S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.FindAll(x => x.mState == 3);

        ++calculateCount;

        // With three state-3 entries, the click collects entry 0. The next two replies raise the
        // count to 1 and 2 and collect entries 1 and 2. The third reply reaches 3 and ends the
        // chain.
        if (calculateCount >= listMarketInfo.Count)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("정산 완료.", Color.white);
            // The cached list is not yet refreshed, so collected entries are subtracted for
            // display: 5 listed with 3 collected shows 2/10.
            Lb_RegistAmount.text = string.Format("판매등록 {0}/{1}", S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Count - calculateCount, MAX_REGIST_AMOUNT);
            calculateCount = 0;

            BroadCastMessenger.Broadcast(BroadCastEvent.S_UI_MARKET_REFRESH);


            if (!S02_NETWORK_OBJECT.Instance.T_MARKET_SEARCH(2, 0, 0, 0, 0, 0, 0, 0))
            {
                Debug.Log("Server_Collect_Complte 검색 실패.");
                return;
            }
            return;
        }

        // If sending fails, the chain stops with calculateCount left as it is; the next
        // OnClick_AllCalculate resets it.
        if (!S02_NETWORK_OBJECT.Instance.T_MARKET_COLLECT(listMarketInfo[calculateCount].mMarketInfoIndex, -1))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("정산을 실패했습니다.다시 시도해주세요.", Color.white);
            return;
        }
    }

    private void Server_MarketCollectFail()
    {
        // After a failed collect, the list is searched again so the slots match the server;
        // calculateCount is not reset here.
        if (!S02_NETWORK_OBJECT.Instance.T_MARKET_SEARCH(2, 0, 0, 0, 0, 0, 0, 0))
        {
            Debug.Log("Server_Collect_Complte 검색 실패.");
            return;
        }
    }

    // - 서버 통신 관련 .

    public void Server_SearchResult()
    {
        int marketItemCount = S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Count;

        Lb_RegistAmount.text = string.Format("판매등록 {0}/{1}", marketItemCount, MAX_REGIST_AMOUNT);

        if (marketItemCount == 0)
        {
            Obj_EmptyRegistList.SetActive(true);
            for (int i = 0; i < MAX_REGIST_AMOUNT; i++)
            {
                Arr_MarketItem[i].gameObject.SetActive(false);
            }
            return;
        }

        Obj_EmptyRegistList.SetActive(false);
        // Only the first MAX_REGIST_AMOUNT entries are shown, and unused slots are hidden.
        for (int i = 0; i < MAX_REGIST_AMOUNT; i++)
        {
            if (i < marketItemCount)
            {
                Arr_MarketItem[i].gameObject.SetActive(true);

                MARKET_ITEMINFO tempInfo = S02_NETWORK_OBJECT.Instance.ListMarketItemInfo[i];

                // The last argument marks entries in state 3, the same entries that settle-all
                // collects.
                Arr_MarketItem[i].SetItem_Regist(tempInfo, S03_DATA_OBJECT.Instance.GetItemAtlas(tempInfo.mItemFactor.mIndex), tempInfo.mState == 3);
            }
            else
            {
                Arr_MarketItem[i].gameObject.SetActive(false);
            }
        }

        ScrollView_Regist.ResetPosition();
    }

    public void OnClick_AllCalculate()
    {
        List<MARKET_ITEMINFO> listMarketInfo =
            S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.FindAll(x => x.mState == 3);

        int silverMoney = 0;
        int goldMoney = 0;

        for(int i = 0; i < listMarketInfo.Count; i++)
        {
            // Each entry is credited at 90 percent and truncated one entry at a time; for example
            // 1005 becomes 904.
            silverMoney += (int)(listMarketInfo[i].mSilverMoney * 0.9f);
            goldMoney += (int)(listMarketInfo[i].mGoldMoney * 0.9f);
        }

        // The sums are widened to long before the balance is added, so the comparison itself
        // cannot wrap; silver and gold are both checked against LIMIT_SILVER_AMOUNT.
        if ((long)silverMoney + (long)S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney > UtilitySetting.LIMIT_SILVER_AMOUNT ||
            (long)goldMoney + (long)S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney > UtilitySetting.LIMIT_SILVER_AMOUNT)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("은화 보관량이 최대치를 초과하여 정산이 불가능합니다.", Color.white);
            return;
        }


        // The limit check runs before the empty check, so with nothing to settle the limit message
        // still appears if the balance is already over the limit.
        calculateCount = 0;
        if (listMarketInfo.Count == 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("정산할 아이템이 없습니다.", Color.white);
            return;
        }
        if (!S02_NETWORK_OBJECT.Instance.T_MARKET_COLLECT(listMarketInfo[calculateCount].mMarketInfoIndex,-1))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("정산을 실패했습니다.다시 시도해주세요.", Color.white);
            return;
        }

        Lb_RegistAmount.text = string.Format("판매등록 {0}/{1}", S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Count, MAX_REGIST_AMOUNT);
    }

}
