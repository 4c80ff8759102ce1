/*
 * Counts how many of ItemIndex the current avatar holds, and covers the icon in black when there
 * are none.
 */
using UnityEngine;

public class UIEventItem : MonoBehaviour
{
    public int index;
    public int ItemIndex;
    public int ItemCount;
    public UISprite Img_Icon;
    public GameObject Img_BlackCover;

    public void SetInfo()
    {
        // The cover also shows when the item isn't in the inventory at all, since the count stays
        // 0.
        if (CheckItemCount() <= 0)
        {
            Img_BlackCover.SetActive(true);
        }
        else
            Img_BlackCover.SetActive(false);
    }

    public int CheckItemCount()
    {
        int count = 0;
        // Takes the stack count from the first inventory slot holding ItemIndex; if no slot
        // matches, the count stays 0.
        for (int j = 0; j < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; j++)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[j].mIndex == ItemIndex)
            {
                count = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[j].mDuplication;
                // For the entry with index 8, holding exactly one counts as none, so its cover
                // stays on until two are held.
                if (index == 8 && count == 1)//마코 펫 체력 회복제
                    count = 0;
                break;
            }
        }
        ItemCount = count;
        return count;
    }
}
