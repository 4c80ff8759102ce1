/*
 * Holds the three card slots of a draw result and deals them in with staggered delays. It counts
 * how many cards have finished appearing, so AllItemOpen can flip every card at once only after
 * all three are down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGachaResult : MonoBehaviour
{
    public UIGachaResultItem[] Items;
    /// <summary>
    /// Each card increments this at the end of its appear animation; AllItemOpen acts only once it
    /// reaches 3.
    /// </summary>
    public int AppearItemCount = 0;
    public void AllItemOpen()
    {
        // Before the third card lands this does nothing, so open-all has no effect mid-deal; after
        // the flip it is zeroed again.
        if (AppearItemCount >= 3)
        {
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].ClickOpenCover();
            }
            AppearItemCount = 0;
        }
    }
    public void ResetItems()
    {
        AppearItemCount = 0;
        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].Init(this);
            Items[i].gameObject.SetActive(false);
        }
    }
    public void OpenItems(List<UIGacha.ItemInfo> ItemInfoList)
    {
        StartCoroutine(C_OpenItem(ItemInfoList));
    }
    /// <summary>
    /// Deals slot 1 after 0.2 s, slot 2 at 0.45 s and slot 0 at 0.95 s. The first sorted entry, the
    /// top grade, therefore appears last in slot 0, and the list must hold at least three entries.
    /// </summary>
    IEnumerator C_OpenItem(List<UIGacha.ItemInfo> ItemInfoList)
    {
        yield return new WaitForSeconds(0.2f);
        Items[1].gameObject.SetActive(true);
        Items[1].SetIcon(ItemInfoList[1]);
        Items[1].DirectionAppear();
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(410);

        yield return new WaitForSeconds(0.25f);
        Items[2].gameObject.SetActive(true);
        Items[2].SetIcon(ItemInfoList[2]);
        Items[2].DirectionAppear();
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(410);

        yield return new WaitForSeconds(0.5f);
        Items[0].gameObject.SetActive(true);
        Items[0].SetIcon(ItemInfoList[0]);
        Items[0].DirectionAppear();
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(410);
    }
}
