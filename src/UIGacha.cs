/*
 * Drives a three-card draw result screen. SetResultInfo takes the drawn item ids, orders them by
 * grade and then part rank, pairs each with an icon atlas, and starts the opening animation when
 * there are exactly three. The opening coroutine plays the box animation and sound, then finishes
 * through OnClickSkip, which the skip button can also call early. Both paths stop the sound, hide
 * the animation and hand the ordered list to UIGachaResult. Each card flip broadcasts
 * GACHA_OPENED_ITEM, and OpenItem counts these so the button row appears after the third. Retry
 * asks the network object to use the same inventory slot again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UIGacha : MonoBehaviour
{
    /// <summary>
    /// Pairs a drawn item id with the atlas its icon sprite lives in; UIGachaResultItem.SetIcon
    /// reads both fields.
    /// </summary>
    public struct ItemInfo
    {
        public int ItemIndex;
        public UIAtlas Atlas;
    }
    /// <summary>
    /// Sort keys computed once per item in SortItemList so the LINQ ordering does not query item
    /// data repeatedly.
    /// </summary>
    public struct ItemSortInfo
    {
        public int ItemIndex;
        public int Grade;
        public int Parts;
    }
    public Animation OpenAnim;
    public UIGachaResult Result;
    public UIAtlas[] Arr_Atlas;
    public UILabel RemainCount;
    public GameObject Btn_Root;
    public GameObject Btn_Retry;

    /// <summary>
    /// Inventory slot the draw came from. SetButton resets it to 0 when that slot is empty, and
    /// OnRetryOpenBox uses it to request another draw.
    /// </summary>
    int invenSlotIndex;

    /// <summary>
    /// Counts card-open broadcasts for the current set and goes back to 0 on the third.
    /// </summary>
    int opened_ItemCount;
    private List<ItemInfo> itemInfoList = new List<ItemInfo>();
    /// <summary>
    /// Handle returned by PLAY_UI_EFFECT_SOUND2, kept so OnClickSkip can stop the opening sound; it
    /// is -1 once stopped.
    /// </summary>
    private int soundIndex = -1;
    #region UNITY_FUNC
    void OnEnable()
    {
        // The subscription exists only while enabled; OnDisable removes it and also resets the
        // view through Init.
        BroadCastMessenger.AddListener(BroadCastEventType.GACHA_OPENED_ITEM, OpenItem);
    }
    void OnDisable()
    {
        BroadCastMessenger.RemoveListener(BroadCastEventType.GACHA_OPENED_ITEM, OpenItem);
        Init();
    }
    #endregion
    /// <summary>
    /// Returns the screen to its pre-draw state by hiding the animation, the result cards and the
    /// button row; it runs on disable, close and retry.
    /// </summary>
    public void Init()
    {
        OpenAnim.gameObject.SetActive(false);
        Result.gameObject.SetActive(false);
        Btn_Root.SetActive(false);
    }
    public void SetResultInfo(List<int> itemList, int invenIndex)
    {
        // SetButton reads invenSlotIndex, so the index must be stored before that call.
        invenSlotIndex = invenIndex;
        // The sorted list replaces the argument, so itemInfoList and the card slots follow the
        // sorted order.
        itemList = SortItemList(itemList);
        itemInfoList.Clear();
        SetButton();
        for (int i = 0; i < itemList.Count; i++)
        {
            ItemInfo tmp;
            tmp.ItemIndex = itemList[i];
            tmp.Atlas = GetAtlas(itemList[i]);
            itemInfoList.Add(tmp);
        }
        // Only a set of exactly three starts the animation. Any other count fills itemInfoList but
        // shows nothing, in line with the three fixed card slots in UIGachaResult.
        if (itemInfoList.Count == 3)
            PlayGachaOpen();
    }
    List<int> SortItemList(List<int> itemList)
    {
        List<ItemSortInfo> infoList = new List<ItemSortInfo>();
        List<int> rtnList = new List<int>();

        for (int i = 0; i < itemList.Count; i++)
        {
            ItemSortInfo info;
            info.ItemIndex = itemList[i];
            info.Grade = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemList[i]);
            info.Parts = SetItemSortPartsIndex(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemList[i]));
            infoList.Add(info);
        }
        // Highest grade comes first, with ties broken by part rank; LINQ orderby is stable, so
        // items equal on both keys keep their input order. Example: grade-4 items with part types
        // 7 and 13 plus one grade-3 item gives 13 (rank 4), then 7 (rank 2), then the grade-3
        // item.
        infoList = (from x in infoList
                    orderby x.Grade descending, x.Parts descending
                    select x).ToList();
        for (int i = 0; i < infoList.Count; i++)
        {
            rtnList.Add(infoList[i].ItemIndex);
        }
        return rtnList;
    }
    /// <summary>
    /// Maps a part type to a sort rank: 9 and 13–21 give 4, 10 and 11 give 3, 7 and 12 give 2, and
    /// anything else gives 0, so unlisted types sort last within a grade.
    /// </summary>
    int SetItemSortPartsIndex(int partsType)
    {
        int index = 0;
        if (partsType >= 13 && partsType <= 21)
            index = 4;
        else if (partsType == 11)
            index = 3;
        else if (partsType == 7)
            index = 2;
        else if (partsType == 9)
            index = 4;
        else if (partsType == 10)
            index = 3;
        else if (partsType == 12)
            index = 2;
        return index;
    }
    /// <summary>
    /// Turning the colliders off keeps the cards from being clicked while they deal in.
    /// </summary>
    void ActiveCoverCol(bool val)
    {
        for (int i = 0; i < Result.Items.Length; i++)
        {
            Result.Items[i].ActiveCoverCol(val);
        }
    }
    void SetButton()
    {
        // An item index of 0 means the slot holds nothing more, so retry is hidden and the slot
        // index cleared. Otherwise the label shows mDuplication as the remaining count.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[invenSlotIndex].mIndex == 0)
        {
            Btn_Retry.SetActive(false);
            invenSlotIndex = 0;
        }
        else
        {
            RemainCount.text = string.Format("남은 횟수 : {0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[invenSlotIndex].mDuplication);
            Btn_Retry.SetActive(true);
        }
    }
    void PlayGachaOpen()
    {
        ActiveCoverCol(false);
        // Stopping by name first restarts the sequence instead of running two copies if results
        // arrive twice; the string overloads pair by coroutine name.
        StopCoroutine("DirectionOpen");
        StartCoroutine("DirectionOpen");
    }
    IEnumerator DirectionOpen()
    {
        Result.gameObject.SetActive(false);
        // Rewinds the clip, because a skip leaves it parked at its end, so a replay starts from
        // the beginning.
        OpenAnim["temp_gacha_openning"].normalizedTime = 0f;
        OpenAnim.gameObject.SetActive(true);
        OpenAnim.Play("temp_gacha_openning");
        soundIndex = S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND2(409);
        // Waits for the full clip length, then ends the same way a manual skip does.
        yield return new WaitForSeconds(OpenAnim["temp_gacha_openning"].length);
        OnClickSkip();
    }
    /// <summary>
    /// Works mid-animation or after it. It stops the coroutine and sound, parks the clip at its
    /// end, rebuilds the result cards and starts dealing them.
    /// </summary>
    public void OnClickSkip()
    {
        ActiveCoverCol(false);
        S01_GLOBAL_OBJECT.Instance.STOP_UI_EFFECT_SOUND2(soundIndex);
        soundIndex = -1;
        StopCoroutine("DirectionOpen");
        OpenAnim["temp_gacha_openning"].normalizedTime = 1f;
        OpenAnim.gameObject.SetActive(false);
        // ResetItems hides every slot and zeroes the appear count before OpenItems deals the new
        // set.
        Result.ResetItems();
        Result.gameObject.SetActive(true);
        Result.OpenItems(itemInfoList);
    }
    /// <summary>
    /// Runs on each GACHA_OPENED_ITEM broadcast from a card's open coroutine; the third one shows
    /// the button row and restarts the count.
    /// </summary>
    void OpenItem()
    {
        opened_ItemCount++;
        if (opened_ItemCount == 3)
        {
            Btn_Root.SetActive(true);
            opened_ItemCount = 0;
        }
    }
    public void OnClose()
    {
        Init();
        gameObject.SetActive(false);
    }
    public void OnRetryOpenBox()
    {
        // Requests another use of the slot only while it still holds an item; Init hides the
        // current result either way.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[invenSlotIndex].mIndex != 0)
        {
            if (invenSlotIndex >= 0)
                S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(invenSlotIndex, -1);
        }
        Init();
    }
    /// <summary>
    /// Chooses the icon atlas from the item's equip type. All weapon kinds share Arr_Atlas[6],
    /// Helmet and dualBlade share index 4, and types below 1 or not listed get null.
    /// </summary>
    private UIAtlas GetAtlas(int itemindex)
    {
        int type = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemindex);
        if (type < 1)
            return null;
        switch (type)
        {
            case (int)EItemSortType.sword:
            case (int)EItemSortType.gauntlet:
            case (int)EItemSortType.dagger:
            case (int)EItemSortType.heavyWeapon:
            case (int)EItemSortType.spear:
            case (int)EItemSortType.gun:
                return Arr_Atlas[6];
            case (int)EItemSortType.Helmet:
            case (int)EItemSortType.dualBlade:
                return Arr_Atlas[4];
            case (int)EItemSortType.Mask:
                return Arr_Atlas[5];
            case (int)EItemSortType.Armor:
                return Arr_Atlas[1];
            case (int)EItemSortType.Wing:
                return Arr_Atlas[2];
            case (int)EItemSortType.Cape:
                return Arr_Atlas[3];
            case (int)EItemSortType.Goggle:
                return Arr_Atlas[0];
            default:
                return null;
        }
    }
}
