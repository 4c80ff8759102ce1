/*
 * Fills an equipment card and amount label from one item record; closing just deactivates the
 * popup.
 */
using UnityEngine;

public class UI_Popup_Raid_Detail_Info : MonoBehaviour
{
	public UIEquipmentInfo_new Equipment;
	public UILabel Lb_Amount;

	public void Init()
	{
		Equipment.Initialize();
	}
	
	public void SetItemnfo(ITEM_FACTOR itemInfo)
	{
		Equipment.SetItemData_Market(true, itemInfo, S03_DATA_OBJECT.Instance.GetItemAtlas(itemInfo.mIndex));
		// "n0" adds group separators with no decimals, so 12345 shows as "12,345" under an English
		// culture.
		UtilitySetting.SET_LABEL_FIXCOLOR(Lb_Amount, itemInfo.mDuplication.ToString("n0"));
    }

	public void OnClickClose()
	{
		this.gameObject.SetActive(false);
	}
}
