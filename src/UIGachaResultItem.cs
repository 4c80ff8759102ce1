/*
 * One result card. SetIcon loads its sprites and grade, and DirectionAppear plays the deal-in clip
 * and then enables the cover colliders. A click on a cover runs ClickOpenCover, which plays the
 * flip clip once. Grade-4 cards use the second clip set and send a news request on flip, and every
 * flip ends with a GACHA_OPENED_ITEM broadcast that UIGacha counts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGachaResultItem : MonoBehaviour
{
    public UISprite ItemIcon;
    public UISprite ItemBg;
    public Animation ItemAnim;
    public GameObject[] Effects;
    public BoxCollider[] Covers;
    /// <summary>
    /// Set by UIGachaResult.ResetItems; C_Appear increments its AppearItemCount.
    /// </summary>
    private UIGachaResult onwerObj;
    private int ItemIndex;
    /// <summary>
    /// Blocks a second flip when a click and AllItemOpen both arrive; SetIcon clears it.
    /// </summary>
    private bool isOpen;
    /// <summary>
    /// Grade 4 selects the "_2" clips and the news request. SetIcon replaces the starting value for
    /// any item id above 0.
    /// </summary>
    private int itemGrade = 4;
    public void Init(UIGachaResult owner)
    {
        onwerObj = owner;
    }
    public void SetIcon(UIGacha.ItemInfo itemInfo)
    {
        ResetEffect();
        isOpen = false;
        // An id of 0 or below leaves the card's sprites, index and grade as they were.
        if (itemInfo.ItemIndex <= 0)
            return;

        ItemIndex = itemInfo.ItemIndex;
        itemGrade = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemInfo.ItemIndex);
        ItemIcon.atlas = itemInfo.Atlas;
        // The background sprite name is built from the grade digit, so grade 3 gives
        // "UI_SLOT_ITEM03".
        ItemBg.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemInfo.ItemIndex));
        ItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemInfo.ItemIndex));
        ActiveCoverCol(false);
    }
    public void DirectionAppear()
    {
        ActiveCoverCol(false);
        StartCoroutine("C_Appear");
    }

    IEnumerator C_Appear()
    {
        ItemAnim.Stop();
        if (itemGrade == 4)
        {
            ItemAnim.Play("temp_gacha_carddown_2");
            yield return new WaitForSeconds(ItemAnim["temp_gacha_carddown_2"].length);
            ItemAnim.Play("temp_gacha_card_closeidle_2");
        }
        else
        {
            ItemAnim.Play("temp_gacha_carddown_1");
            yield return new WaitForSeconds(ItemAnim["temp_gacha_carddown_1"].length);
            ItemAnim.Play("temp_gacha_card_closeidle_1");
        }
        // Covers become clickable only after the card has landed, and the owner's count lets
        // AllItemOpen proceed after the third card.
        ActiveCoverCol(true);
        onwerObj.AppearItemCount++;
    }
    /// <summary>
    /// 카드가 등장 하였을 경우에만 표시 되고, 한세트에 3카드 연속 오픈시에 스크립트상 카드가 3장이 뜨게 됨
    /// </summary>
    public void ClickOpenCover()
    {
        if (isOpen) return;
        isOpen = true;
        // isOpen is set even when the card is inactive, so that card stays unflippable until the
        // next SetIcon.
        if (gameObject.activeSelf)
            StartCoroutine("C_Open");
    }
    IEnumerator C_Open()
    {
        ItemAnim.Stop();
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(411);
        if (itemGrade == 4)
        {
            ItemAnim.Play("temp_gacha_card_open_2");
            yield return new WaitForSeconds(ItemAnim["temp_gacha_card_open_2"].length);
            ItemAnim.Play("temp_gacha_card_openidle");
            S02_NETWORK_OBJECT.Instance.T_NEWS((int)NETWORK_ENUM_2.ZONE_GRADE_UP_ITEM, ItemIndex, 0, 0, 0);
        }
        else
        {
            ItemAnim.Play("temp_gacha_card_open_1");
            yield return new WaitForSeconds(ItemAnim["temp_gacha_card_open_1"].length);
        }
        ActiveCoverCol(false);
        // UIGacha.OpenItem counts this broadcast; three of them reveal the button row.
        BroadCastMessenger.Broadcast(BroadCastEventType.GACHA_OPENED_ITEM);
    }
    /// <summary>
    /// 모든 카드가 뜨기까지 COLLIDER를 False 하여 막음
    /// </summary>
    public void ActiveCoverCol(bool var)
    {
        for (int i = 0; i < Covers.Length; i++)
        {
            Covers[i].enabled = var;
        }
    }
    void ResetEffect()
    {
        for (int i = 0; i < Effects.Length; i++)
        {
            Effects[i].SetActive(false);
        }
    }
}
