/*
 * Wires up the registration tab. Init hands this tab to the popup and the listing list and sets up
 * the inventory, and OpenTab opens the inventory, hides the popup and reloads the listings. While
 * the tab is enabled, a slot-index broadcast opens the registration popup with the page's open
 * type. A registration-complete broadcast closes the popup, broadcasts S_UI_MARKET_REFRESH and
 * searches again.
 */
using UnityEngine;

public class UIMarketRegistTab : MonoBehaviour
{
    private UIMarketPage ownerManager;

    public UIMarketRegistPopup RegistPopup;
    public UIMarketRegistItemList RegistList;

    public UIMarketInven Inven;

    public void Init(UIMarketPage owner)
    {
        ownerManager = owner;

        RegistPopup.Init(this);
        RegistList.Init(this);

        Inven.Init();
    }

    public void OpenTab()
    {
        Inven.OpenTab();
        RegistPopup.gameObject.SetActive(false);
        RegistList.OpenTab();
    }

    private void OnEnable()
    {
        BroadCastMessenger<int>.AddListener(BroadCastEvent.S_MARKET_OPENPOPUP_REGIST, OpenRegistPopup);
        BroadCastMessenger.AddListener(BroadCastEvent.S_MARKET_REGIST_COMPLETE, Server_MarketRegist);
    }

    private void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener(BroadCastEvent.S_MARKET_OPENPOPUP_REGIST, OpenRegistPopup);
        BroadCastMessenger.RemoveListener(BroadCastEvent.S_MARKET_REGIST_COMPLETE, Server_MarketRegist);
    }

    private void OpenRegistPopup(int slotIndex)
    {
        RegistPopup.gameObject.SetActive(true);
        // ownerManager is set only in Init, so Init must run before this broadcast can be handled.
        RegistPopup.OpenPopup(slotIndex, ownerManager.MarketOpenType);
    }

    #region - 서버 -

    /// <summary> 마켓 등록 완료. </summary>
    private void Server_MarketRegist()
    {
        // 팝업 완료 처리.
        RegistPopup.OnClickClose();

        // 마켓 페이지 new 탭 초기화.
        BroadCastMessenger.Broadcast(BroadCastEvent.S_UI_MARKET_REFRESH);

        // 판매 등록 아이템 갱신.
        if (!S02_NETWORK_OBJECT.Instance.T_MARKET_SEARCH(2, 0, 0, 0, 0, 0, 0, 0))
        {
            // A failed request is only logged; by this point the popup is already closed.
            Debug.Log("Server_MarketRegist() 검색실패 ");
        }
    }

    #endregion
}
