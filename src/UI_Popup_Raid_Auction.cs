/*
 * Runs the client side of a raid loot auction popup. OnEnable subscribes to server-driven
 * broadcast messages, and OnDisable removes each of them again. ActivateUI shows a waiting message
 * and resets prices and lists. Items then arrive one per Raid_Start_ReceiveItem and are collected
 * until the end message builds one row per item. Each Raid_Auction_Start shows the item at
 * CurItemIndex, and each Cancel or Success marks that row and advances the index, so items are
 * auctioned in arrival order. Bid clicks only compute and send a price; the shown top price
 * changes only when the server reports a successful bid.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Popup_Raid_Auction : UIObj
{
    public GameObject Obj_Auction;
    public GameObject Obj_Msg;
    public UI_Popup_Raid_Detail_Info Detail_Info;

    public UILabel Lb_ItemName;
    public UILabel Lb_Type;
    public UILabel Lb_Grade;
    public UILabel Lb_Level;
    public UILabel Lb_Tribe;
    public UILabel Lb_Amount;
    public UILabel Lb_MaxPrice;
    public UILabel Lb_CurBidder;
    public UILabel Lb_MyPrice;
    public UILabel Lb_MyCurGold;
    public UILabel Lb_RemainTime;

    public UISprite Img_ItemBg;
    public UISprite Img_ItemIcon;
    public UISprite Img_GradeSmog;
    public UISprite Img_Gradient;

    public UIProgressBar RemainGuage;

    public UIGrid ItemList;

    /// <summary>
    /// Filled in arrival order. CurItemIndex indexes both this list and UIItemInfoList, which
    /// CreateItemList builds in the same order.
    /// </summary>
    private List<ITEM_FACTOR> ItemInfoList = new List<ITEM_FACTOR>();
    private List<UI_Item_Raid_Auction> UIItemInfoList = new List<UI_Item_Raid_Auction>();

    public UILabel AuctionMsg;

    public GameObject BlockOkBtn;
    public GameObject Obj_InputBlock;

    /// <summary>
    /// Full bid window in seconds, used as the denominator of the remaining-time gauge.
    /// </summary>
    private readonly float MaxBidTime = 30f;
    /// <summary>
    /// Starting price for every item; Init and each auction start reset both CurMaxPrice and
    /// MyPrice to it.
    /// </summary>
    private readonly int MinimumBidPrice = 100;

    /// <summary>
    /// Highest bid as last reported by the server. OnClickUpPrice and OnClickOK compare against it.
    /// </summary>
    private int CurMaxPrice;
    private int MyPrice;

    /// <summary>
    /// Position of the item currently on auction. It is set to 0 when the item list is complete and
    /// advanced by Cancel and Success.
    /// </summary>
    private int CurItemIndex;

    private void OnEnable()
    {
        BroadCastMessenger<ITEM_FACTOR>.AddListener((int)eBROAD_CAST_MESSAGE.Raid_Start_ReceiveItem, OnServer_ReceiveItemInfo);
        BroadCastMessenger.AddListener((int)eBROAD_CAST_MESSAGE.Raid_Start_ReceiveItem_End, OnServer_ReceiveItemInfo_End);

        BroadCastMessenger<ITEM_FACTOR, string, int, int>.AddListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_Start, OnServer_Auction_Start);
        BroadCastMessenger<ITEM_FACTOR, string, int, int>.AddListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_Timer, OnServer_Bid_Timer);
        BroadCastMessenger<ITEM_FACTOR, string, int, int>.AddListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_BidSuccess, OnServer_Bid);
        BroadCastMessenger<ITEM_FACTOR, string, int, int, int>.AddListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_Restart, OnServer_Auction_ReStart);
        BroadCastMessenger<ITEM_FACTOR, string, int, int>.AddListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_Cancel, OnServer_Auction_Cancel);
        BroadCastMessenger<ITEM_FACTOR, string, int, int>.AddListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_Success, OnServer_Auction_Success);
        BroadCastMessenger.AddListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_End, OnServer_Auction_End);

        BroadCastMessenger<ITEM_FACTOR>.AddListener((int)eBROAD_CAST_MESSAGE.Raid_Start_ItemInfo, OnOpenItemInfo);
    }

    private void OnDisable()
    {
        BroadCastMessenger<ITEM_FACTOR>.RemoveListener((int)eBROAD_CAST_MESSAGE.Raid_Start_ReceiveItem, OnServer_ReceiveItemInfo);
        BroadCastMessenger.RemoveListener((int)eBROAD_CAST_MESSAGE.Raid_Start_ReceiveItem_End, OnServer_ReceiveItemInfo_End);

        BroadCastMessenger<ITEM_FACTOR, string, int, int>.RemoveListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_Start, OnServer_Auction_Start);
        BroadCastMessenger<ITEM_FACTOR, string, int, int>.RemoveListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_Timer, OnServer_Bid_Timer);
        BroadCastMessenger<ITEM_FACTOR, string, int, int>.RemoveListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_BidSuccess, OnServer_Bid);
        BroadCastMessenger<ITEM_FACTOR, string, int, int, int>.RemoveListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_Restart, OnServer_Auction_ReStart);
        BroadCastMessenger<ITEM_FACTOR, string, int, int>.RemoveListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_Cancel, OnServer_Auction_Cancel);
        BroadCastMessenger<ITEM_FACTOR, string, int, int>.RemoveListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_Success, OnServer_Auction_Success);
        BroadCastMessenger.RemoveListener((int)eBROAD_CAST_MESSAGE.Raid_Auction_End, OnServer_Auction_End);

        BroadCastMessenger<ITEM_FACTOR>.RemoveListener((int)eBROAD_CAST_MESSAGE.Raid_Start_ItemInfo, OnOpenItemInfo);
    }

    public override void Initialize(int depth)
    {
        // Registers this popup for the PLAY scene before the base initialization runs.
        this.setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);
        base.Initialize(depth);
    }

    public override void ActivateUI()
    {
        base.ActivateUI();
        Obj_Auction.SetActive(false);
        Obj_Msg.SetActive(true);
        Detail_Info.gameObject.SetActive(false);
        BlockOkBtn.SetActive(false);
        Obj_InputBlock.SetActive(false);

        AuctionMsg.text = "잠시 후 경매가 시작됩니다.";
        Detail_Info.Init();
        // Init clears both lists, so the list from an earlier opening is dropped before new items
        // arrive.
        Init();
    }

    public override void DeActivateUI()
    {
        base.DeActivateUI();
    }

    private void Init()
    {
        S01_GLOBAL_OBJECT mG_SCRIPT = S01_GLOBAL_OBJECT.Instance;

        CurMaxPrice = MinimumBidPrice;
        Lb_MaxPrice.text = CurMaxPrice.ToString();
        Lb_CurBidder.text = string.Empty;
        MyPrice = MinimumBidPrice;
        Lb_MyPrice.text = MyPrice.ToString("n0");
        Lb_MyCurGold.text = mG_SCRIPT.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney.ToString("n0");

        ItemInfoList.Clear();
        UIItemInfoList.Clear();
    }
    #region ServerMsg

    private void OnServer_ReceiveItemInfo(ITEM_FACTOR itemInfo)
    {
        ItemInfoList.Add(itemInfo);
    }

    private void OnServer_ReceiveItemInfo_End()
    {
        // Resets the auction position before building the rows, so the first Raid_Auction_Start
        // shows the first received item.
        CurItemIndex = 0;
        CreateItemList(ItemInfoList);
    }

    private void OnServer_Auction_Start(ITEM_FACTOR itemInfo, string nickName, int price, int remainTime)
    {
        // Ignores a start once every item has been auctioned, e.g. with 3 items and CurItemIndex
        // 3. The message's own itemInfo is not used; the item comes from the local list.
        if (ItemInfoList.Count <= CurItemIndex)
            return;

        if(!Obj_Auction.activeSelf)
        {
            Obj_Auction.SetActive(true);
            Obj_Msg.SetActive(false);
        }

        // Each new item starts at the minimum price with no bidder; OnClickOK checks for this
        // state to allow an opening bid of exactly 100.
        CurMaxPrice = MinimumBidPrice;
        Lb_MaxPrice.text = CurMaxPrice.ToString();
        Lb_CurBidder.text = string.Empty;
        MyPrice = MinimumBidPrice;
        Lb_MyPrice.text = MyPrice.ToString("n0");
        Lb_MyCurGold.text = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney.ToString("n0");

        SetCurItemInfo(ItemInfoList[CurItemIndex]);

        // The previous row is switched to Done so that its price group shows. Success left it in
        // Calculate; Cancel had already set it to Done.
        if (CurItemIndex >= 1)
        {
            UIItemInfoList[CurItemIndex - 1].ChangeStatus(UI_Item_Raid_Auction.Status.Done);
        }

        UIItemInfoList[CurItemIndex].ChangeStatus(UI_Item_Raid_Auction.Status.Process);

        // Lifts the input block set by Restart, Cancel or Success, and any OK-button blocker set
        // by OnClickCancel.
        BlockOkBtn.SetActive(false);
        Obj_InputBlock.SetActive(false);
    }

    private void OnServer_Bid_Timer(ITEM_FACTOR itemInfo, string nickName, int price, int remainTime)
    {
        // Only remainTime is used here; price and bidder arrive through Raid_Auction_BidSuccess.
        SetRemainTimeGuage(remainTime);
    }

    private void OnServer_Bid(ITEM_FACTOR itemInfo, string nickName, int price, int remainTime)
    {
        // This is the only place CurMaxPrice rises, so the player's own bid counts only after the
        // server reports it here.
        CurMaxPrice = price;
        ChangeMaxBidInfo(price, nickName);
    }

    private void OnServer_Auction_ReStart(ITEM_FACTOR itemInfo, string nickName, int price, int remainTime, int reason)
    {
        // Blocks input until the next Raid_Auction_Start and tells the player why the item is
        // being auctioned again.
        Obj_InputBlock.SetActive(true);

        string desc = string.Empty;

        // Reasons 1 to 3 map to the messages below; any other value shows an empty message.
        switch(reason) // 1. 타임아웃 2.금화부족 3.행낭부족
        {
            case 1:
                desc = "최종 입찰자의 접속이 끊겨 경매가 다시 진행됩니다.";
                break;

            case 2:
                desc = "최종 입찰자의 금화가 부족하여 경매가 다시 진행됩니다.";
                break;

            case 3:
                desc = "최종 입찰자의 행낭이 가득차 경매가 다시 진행됩니다.";
                break;
        }

        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(desc);
    }

    private void OnServer_Auction_Cancel(ITEM_FACTOR itemInfo, string nickName, int price, int remainTime)
    {
        Obj_InputBlock.SetActive(true);
        // Resets the gauge to full (30 / 30 = 1) and records price 0 with no buyer before moving
        // to the next item.
        SetRemainTimeGuage(30);
        UIItemInfoList[CurItemIndex].SetPriceInfo(0, string.Empty);
        UIItemInfoList[CurItemIndex].ChangeStatus(UI_Item_Raid_Auction.Status.Done);
        CurItemIndex++;

        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("입찰자가 없어 해당 아이템은 소멸됩니다.");
    }

    private void OnServer_Auction_Success(ITEM_FACTOR itemInfo, string nickName, int price, int remainTime)
    {
        Obj_InputBlock.SetActive(true);

        SetRemainTimeGuage(30);

        // Shows the winner and price. The row stays in Calculate until the next auction start
        // marks it Done.
        UIItemInfoList[CurItemIndex].SetPriceInfo(price, nickName);
        UIItemInfoList[CurItemIndex].ChangeStatus(UI_Item_Raid_Auction.Status.Calculate);
        CurItemIndex++;

        // Refreshes the shown gold from the current avatar's info after each sale.
        Lb_MyCurGold.text = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney.ToString("n0");
    }

    private void OnServer_Auction_End()
    {
        Obj_Auction.SetActive(false);
        Obj_Msg.SetActive(true);
        // Final state. The input blocker stays as the last Cancel or Success left it.
        AuctionMsg.text = "모든 아이템의 경매가 종료되었습니다.\n잠시 후 마을로 이동합니다.";
    }

    #endregion
    private void SetCurItemInfo(ITEM_FACTOR info)
    {
        S03_DATA_OBJECT dataInfo = S03_DATA_OBJECT.Instance;
        Img_ItemIcon.atlas = dataInfo.GetItemAtlas(info.mIndex);
        Img_ItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(dataInfo.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(info.mIndex));
        Img_ItemBg.spriteName = string.Format("UI_SLOT_ITEM0{0}", (int)UtilitySetting.GetItemGrade(info.mIndex));
        Lb_ItemName.text = dataInfo.GET_NAME_WITH_ITEM_DATA(info.mIndex);

        Lb_Type.text = UtilitySetting.GetItemTypeLocalMessage(info.mIndex);
        Lb_Grade.text = UtilitySetting.GetItemGradeLocalMessage(info.mIndex);
        int reqLevel = dataInfo.GET_LEVEL_WITH_ITEM_DATA(info.mIndex);
        // The level text joins the formatted level and its description with a space.
        Lb_Level.text = UtilitySetting.GetObjectLv(reqLevel) + " " + UtilitySetting.GetAvatarLevelDesc(reqLevel);

        int race = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(info.mIndex);
        string desc = string.Empty;

        // Race 1 and any unlisted value share message 165; races 2, 3 and 4 use messages 53, 55
        // and 57.
        switch (race)
        {
            case 1:
                desc = S03_DATA_OBJECT.Instance.GET_MESSAGE(165);
                break;
            case 2:
                desc = S03_DATA_OBJECT.Instance.GET_MESSAGE(53);
                break;
            case 3:
                desc = S03_DATA_OBJECT.Instance.GET_MESSAGE(55);
                break;
            case 4:
                desc = S03_DATA_OBJECT.Instance.GET_MESSAGE(57);
                break;
            default:
                desc = S03_DATA_OBJECT.Instance.GET_MESSAGE(165);
                break;
        }
        Lb_Tribe.text = desc;
        // Hidden for every item first, so it stays visible only for grade 4.
        Img_GradeSmog.gameObject.SetActive(false);

        // 등급
        switch (dataInfo.GET_TYPE_INFO_1_WITH_ITEM_DATA(info.mIndex))
        {
            // Grade values outside 1 to 4 leave the gradient color of the previously shown item.
            case 1: // 일반
                Img_Gradient.color = new Color32(116, 116, 116, 255);
                break;
            case 2: // 고급
                Img_Gradient.color = new Color32(75, 181, 0, 255);
                break;
            case 3: // 희귀
                Img_Gradient.color = new Color32(181, 121, 0, 255);
                break;
            case 4: // 전설
                Img_Gradient.color = new Color32(227, 0, 197, 255);
                Img_GradeSmog.gameObject.SetActive(true);
                break;
        }

        Lb_Amount.text = (info.mDuplication > 1) ? info.mDuplication.ToString("n0") : string.Empty;
    }

    private void CreateItemList(List<ITEM_FACTOR> infoList)
    {
        string mASSET_PATH = string.Empty;
        // Asset bundle mode loads the prefab by its bare name; otherwise the path includes the
        // Raid folder.
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            mASSET_PATH = "UI_Item_Raid_Auction";
        }
        else
        {
           mASSET_PATH = "Raid/UI_Item_Raid_Auction";
        }

        GameObject listPrefab = AssetLoad.CreateUIPrefabLoad_NEW(mASSET_PATH);

        if (listPrefab != null)
        {
            for (int i = 0; i < infoList.Count; i++)
            {
                GameObject createObj = GameObject.Instantiate(listPrefab) as GameObject;
                if (createObj != null)
                {
                    UI_Item_Raid_Auction obj = createObj.GetComponent<UI_Item_Raid_Auction>();
                    obj.transform.parent = ItemList.transform;
                    // Setting transform.parent keeps the world scale, so local scale is reset to
                    // one after parenting under the grid.
                    createObj.transform.localScale = Vector3.one;
                    // Init and SetInfo get the same index i; otherwise SetInfo would ignore the
                    // data.
                    obj.Init(i);
                    obj.SetInfo(i, infoList[i], UI_Item_Raid_Auction.Status.Wait);
                    UIItemInfoList.Add(obj);
                }
            }
        }
        // Lays out all new rows in the grid once they have been added.
        ItemList.Reposition();
    }

    private void ChangeMaxBidInfo(int price, string name)
    {
        Lb_MaxPrice.text = price.ToString("n0");
        Lb_CurBidder.text = name;
    }

    private void SetRemainTimeGuage(int time)
    {
        // The gauge fraction is time over 30 seconds, e.g. 15 gives 0.5; the label adds the
        // seconds suffix.
        RemainGuage.value = ((float)time / MaxBidTime);
        Lb_RemainTime.text = string.Format("{0}초", time);
    }

    public void OnClickUpPrice()
    {
        int mCurGold = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney;
        // Proposes 10% above the current top bid, truncated, e.g. 100 gives 110 and 105 gives 115.
        // It always starts from CurMaxPrice, so repeated clicks give the same value until a new
        // bid arrives.
        MyPrice = CurMaxPrice + (int)((CurMaxPrice) * 0.1f);

        // Capped at the player's gold. For example, with a top bid of 100 and 90 gold the proposal
        // becomes 90, which OnClickOK rejects as lower.
        if (MyPrice > mCurGold)
        {
            MyPrice = mCurGold;
        }
        Lb_MyPrice.text = MyPrice.ToString("n0");
    }

    private void OnOpenItemInfo(ITEM_FACTOR itemInfo)
    {
        // Reached through broadcasts from list rows. Fills the detail panel with the clicked item
        // and shows it.
        Detail_Info.SetItemnfo(itemInfo);
        Detail_Info.gameObject.SetActive(true);
    }

    public void OnClickOK()
    {
        // An equal price is accepted only as the opening bid: the top price is still the 100
        // minimum and no bidder is shown.
        if (CurMaxPrice == MyPrice)
        {
            if (CurMaxPrice == MinimumBidPrice && Lb_CurBidder.text == string.Empty)
            {
            }
            else
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("최고 입찰 금액과 같습니다.");
                return;
            }
        }
        else if (CurMaxPrice > MyPrice)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("최고 입찰 금액보다 낮습니다.");
            return;
        }
        else if(Lb_CurBidder.text == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName)
        {
			// The own-bidder check runs only for prices above the top bid, and it compares the
			// bidder label text with the current avatar's name.
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("현재 최고 입찰자 입니다.");
			return;
		}

        // Sends the bid. The displayed top price changes later, when Raid_Auction_BidSuccess
        // arrives.
        S02_NETWORK_OBJECT.Instance.T_AUCTION(MyPrice);
    }

    public void OnClickCancel()
    {
        // Shows the OK-button blocker, which stays until ActivateUI or the next Raid_Auction_Start
        // hides it.
        BlockOkBtn.SetActive(true);
    }

    public void OnClickChat()
    {
        // Only broadcasts Raid_Start_ChatForm; this popup changes nothing itself.
        BroadCastMessenger.Broadcast((int)eBROAD_CAST_MESSAGE.Raid_Start_ChatForm);
    }
}
