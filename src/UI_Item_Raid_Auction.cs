/*
 * Displays one row of the raid auction list: item icon, grade background, name, stack amount, a
 * colored status label and, once sold, the price and buyer. The popup creates each row and calls
 * Init with the row's position, then SetInfo with the same position. As auctions progress it
 * drives ChangeStatus and SetPriceInfo. Clicking a row broadcasts its item so the popup can open
 * the detail panel.
 */
using UnityEngine;

public class UI_Item_Raid_Auction : MonoBehaviour
{
    public enum Status
    {
        Wait = 0,
        Process,
        Calculate,
        Done
    }

    /// <summary>
    /// Row position set by Init. SetInfo accepts data only when it carries this same index; the
    /// value is 0 until Init runs.
    /// </summary>
    private int myIndex;
    private ITEM_FACTOR ItemInfo;

    public UISprite Img_ItemBg;
    public UISprite Img_ItemIcon;
    public UILabel Lb_ItemName;
    public UILabel Lb_Status;

    public GameObject GrpBuyPriceObj;
    public UILabel Lb_BuyPrice;
    public UILabel Lb_BuyName;

    public UILabel Lb_Amount;

    public GameObject SelectObj;

    public Status E_Status;

    public void Init(int index)
    {
        myIndex = index;
    }

    public void SetInfo(int index, ITEM_FACTOR info, Status status)
    {
        if(index == myIndex)
        {
            E_Status = status;
            ItemInfo = info;
            SetItemInfo();
            ChangeStatus(E_Status);
        }
    }

    private void SetItemInfo()
    {
        S03_DATA_OBJECT dataInfo = S03_DATA_OBJECT.Instance;
        Img_ItemIcon.atlas = dataInfo.GetItemAtlas(ItemInfo.mIndex);
        Img_ItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(dataInfo.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(ItemInfo.mIndex));
        // The background sprite name comes from the item's grade, e.g. grade 3 gives
        // "UI_SLOT_ITEM03".
        Img_ItemBg.spriteName = string.Format("UI_SLOT_ITEM0{0}", (int)UtilitySetting.GetItemGrade(ItemInfo.mIndex));
        Lb_ItemName.text = dataInfo.GET_NAME_WITH_ITEM_DATA(ItemInfo.mIndex);

        // A stack count shows only when it is above 1, in n0 format, e.g. 1200 gives "1,200" under
        // en-US. Single items show nothing.
        Lb_Amount.text = (ItemInfo.mDuplication > 1) ? ItemInfo.mDuplication.ToString("n0") : string.Empty;
    }

    public void SetPriceInfo(int price, string name)
    {
        // The price is written without group separators; for an item nobody bought the popup
        // passes 0 and an empty name.
        Lb_BuyPrice.text = price.ToString();
        Lb_BuyName.text = name;
    }

    public void ChangeStatus(Status status)
    {
        switch(status)
        {
            case Status.Wait:
                Lb_Status.color = new Color32(190, 190, 190, 255);
                Lb_Status.text = "대기중";
                SelectObj.SetActive(false);
                GrpBuyPriceObj.SetActive(false);
                break;

            case Status.Process:
                Lb_Status.color = new Color32(149, 255, 78, 255);
                Lb_Status.text = "경매중";
                SelectObj.SetActive(true);
                GrpBuyPriceObj.SetActive(false);
                break;

            case Status.Calculate:
                Lb_Status.color = new Color32(201, 13, 157, 255);
                Lb_Status.text = "정산중";
                SelectObj.SetActive(true);
                GrpBuyPriceObj.SetActive(false);
                break;

            // Done clears the status text but keeps the last color, hides the selection object and
            // shows the price group instead.
            case Status.Done:
                Lb_Status.text = string.Empty;
                SelectObj.SetActive(false);
                GrpBuyPriceObj.SetActive(true);
                break;
        }
    }

    public void OnClickItem()
    {
        // While enabled, the popup listens for Raid_Start_ItemInfo and opens its detail panel for
        // this item.
        BroadCastMessenger<ITEM_FACTOR>.Broadcast((int)eBROAD_CAST_MESSAGE.Raid_Start_ItemInfo, ItemInfo);
    }
        
}
