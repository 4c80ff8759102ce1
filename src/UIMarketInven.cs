/*
 * Runs the market inventory tab: it keeps the selected inventory category, highlights the matching
 * tab button and has UIMarketInvenScrollview rebuild its item list for that category. Reset
 * returns to the weapon tab, and broadcast message 32 rebuilds the list for the current category
 * while this component is enabled.
 */
using UnityEngine;

public class UIMarketInven : MonoBehaviour
{
	private int currentItemSlotIndex = -1;
	private int currentItemIndex = -1;
	private INVEN_TYPE selectInvenType;

	public UISprite[] Sp_ItemType;
	public UILabel[] Lb_ItemType;
	public UISprite Sp_Regist;
	public UIMarketInvenScrollview MarketScrollview;

   private void OnEnable()
	{
		// Registered only while enabled and removed again in OnDisable, so a hidden tab doesn't
		// rebuild its list.
		BroadCastMessenger.AddListener(32, MarketInven_Update);
	}

	private void OnDisable()
	{
		BroadCastMessenger.RemoveListener(32, MarketInven_Update);
	}

	public void Init()
	{
		MarketScrollview.Initialize();
	}

	public void OpenTab()
	{
		MarketScrollview.Reset_ScrollView();
		Reset();
	}

	public void Reset()
	{
		currentItemSlotIndex = -1;
		currentItemIndex = -1;

      selectInvenType = INVEN_TYPE.WEAPON;
      MarketScrollview.Reset();
      SetInvenTypeScrollList((int)selectInvenType);
      SetItemType((int)selectInvenType);
	}

	void MarketInven_Update()
	{
		MarketScrollview.Reset_ScrollView();
	}

	/// <summary>
	/// The digit in the button name is cast straight to INVEN_TYPE, so the tab order must match
	/// that enum; a name with no digit 0–3 leaves index at -1.
	/// </summary>
	public void OnclickInvenType(GameObject _obj)
	{
		int index = -1;
		if (_obj.name.Contains("0"))
			index = 0;
		else if (_obj.name.Contains("1"))
			index = 1;
		else if (_obj.name.Contains("2"))
			index = 2;
		else if (_obj.name.Contains("3"))
			index = 3;

		if ((int)selectInvenType == index)
			return;

		selectInvenType = (INVEN_TYPE)index;
		SetInvenTypeScrollList(index);
		SetItemType(index);
	}

	/// <summary>
	/// Sp_ItemType and Lb_ItemType are parallel; the selected tab gets the ON sprite and white
	/// text, and every other tab gets the OFF sprite and grey text.
	/// </summary>
	void SetItemType(int _index)
	{
		for(int i = 0; i < Sp_ItemType.Length; ++i)
		{
			if(i == _index)
			{
				Sp_ItemType[i].spriteName = "UI_IMG_TAP_BG_ON";
				Lb_ItemType[i].color = Color.white;
			}		
			else
			{
				Sp_ItemType[i].spriteName = "UI_IMG_TAP_BG_OFF";
				Lb_ItemType[i].color = new Color32(128, 121, 141, 255);
			}
				
		}
	}

	//탭 종류
	void SetInvenTypeScrollList(int index)
	{
		if(null != MarketScrollview)
		{
         if (index == 0)
			   MarketScrollview.SetCurrSelectItemTypeSort(index);
         else if(index == 1)
            MarketScrollview.SetCurrSelectItemTypeSort(index);
         else if(index == 2)
            MarketScrollview.SetCurrSelectItemTypeSort(index);
         else if(index == 3)
            MarketScrollview.SetCurrSelectItemTypeSort(index);
      }
	}
}
