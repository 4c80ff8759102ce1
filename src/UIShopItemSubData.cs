/*
 * Drives the sub-menu strip of a shop screen. For a chosen main category and shop type it resets
 * every sub tab, initializes the first few, rebuilds the shared scroll view and lights one
 * highlight sprite. The category is stored in currMainTypeState and later read by
 * SetActiveSubTabSpr to map a sub tab index to a sprite slot, so it must be stored before the
 * rebuild. Initialize and Reset leave the object hidden, while both selection entry points show
 * it.
 */
using UnityEngine;

public class UIShopItemSubData : MonoBehaviour
{
    public UISprite[] SelectSubMenuTabSpr;
    public UIShopSubTab[] SubMenuItem;
    public UIShopScrollView ScrollView;

	/// <summary>
	/// Last picked main category, read by the set*Menu helpers and by SetActiveSubTabSpr.
	/// </summary>
	private int currMainTypeState;
	private int currActiveShopType;

	public void Initialize()
	{
		resetSelectMenuTabSpr();

		if( null != ScrollView )
		{
			ScrollView.Initialize();
		}

        setActivate(false);
	}

	/// <summary>
	/// Both fields are stored first because setSubItemCategoryDataSet reads them. The scroll view
	/// is then cleared, re-initialized and re-sorted in that order, and finally the first sub tab
	/// is told to select its entry 0.
	/// </summary>
	public void DefaultSelectedShopMenu(int menuIdx, int subMenuIdx, int shopType)
	{
		currMainTypeState = menuIdx;
		currActiveShopType = shopType;

		resetSelectMenuTabSpr();

		setSubItemCategoryDataSet(currMainTypeState);

		if(null != ScrollView)
		{
            ScrollView.ClearSortOrderShopItemList();
			ScrollView.Initialize();
			ScrollView.SortOrderRefresh();
		}

		SetActiveSubTabSpr(subMenuIdx);

		if( null != SubMenuItem[0] )
		{
			SubMenuItem[0].DefaultSelectedSubItem(currMainTypeState, 0, currActiveShopType);
		}

		setActivate(true);
	}

	/// <summary>
	/// Same rebuild as DefaultSelectedShopMenu, for a category change only. The shop type stays as
	/// last set, the highlight goes to sub tab 0 and no sub tab gets a default selection.
	/// </summary>
	public void SetSubMenuTabDataActive(int index)
	{
		currMainTypeState = index;
		
		resetSelectMenuTabSpr();
		
		setSubItemCategoryDataSet(currMainTypeState);
		
		if(null != ScrollView)
		{
			ScrollView.ClearSortOrderShopItemList();
			ScrollView.Initialize();
			ScrollView.SortOrderRefresh();
		}

		SetActiveSubTabSpr(0);

		setActivate(true);
	}

	public void OnCurrSelectShopItem(int currSelectShopItem)
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		if(null != ScrollView)
		{
			ScrollView.OnCurrSelectItem(currSelectShopItem);
		}
	}

	/// <summary>
	/// Plays UI effect sound 3, clears every highlight, then lights the slot equal to the sub tab
	/// index minus a per-category offset. The offset is 3 for category 1, 6 for category 2, 7 for
	/// category 3 and 0 otherwise. For example, category 2 with index 7 lights slot 1, and an index
	/// below the offset lights nothing.
	/// </summary>
	public void SetActiveSubTabSpr(int currSubTabIndex)
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		for(int i = 0 ; i < SelectSubMenuTabSpr.Length ; i++ )
		{
			setSelectMenuTabSpr(i, false);
		}

		switch(currMainTypeState)
		{
		case 0: // 장비
		{
			for(int i = 0 ; i < SelectSubMenuTabSpr.Length ; i++ )
			{
				if(i == currSubTabIndex)
				{
					setSelectMenuTabSpr(i, true);
				}
				else
				{
					setSelectMenuTabSpr(i, false);
				}
			}
		}
		break;
		case 1:
		{
			for(int i = 0 ; i < SelectSubMenuTabSpr.Length ; i++ )
			{
				if(i == currSubTabIndex - 3)
				{
					setSelectMenuTabSpr(i, true);
				}
				else
				{
					setSelectMenuTabSpr(i, false);
				}
			}
		}
		break;
		case 2: // 포션
		{
			for(int i = 0 ; i < SelectSubMenuTabSpr.Length ; i++ )
			{
				if(i == currSubTabIndex - 6)
				{
					setSelectMenuTabSpr(i, true);
				}
				else
				{
					setSelectMenuTabSpr(i, false);
				}
			}
		}
		break;
		case 3: // 기타
		{
			for(int i = 0 ; i < SelectSubMenuTabSpr.Length ; i++ )
			{
				if(i == currSubTabIndex - 7)
				{
					setSelectMenuTabSpr(i, true);
				}
				else
				{
					setSelectMenuTabSpr(i, false);
				}
			}
		}
		break;
		case 4:
		{
			for(int i = 0 ; i < SelectSubMenuTabSpr.Length ; i++ )
			{
				if(i == currSubTabIndex)
				{
					setSelectMenuTabSpr(i, true);
				}
				else
				{
					setSelectMenuTabSpr(i, false);
				}
			}
		}
		break;
		default:
		{
			for(int i = 0 ; i < SelectSubMenuTabSpr.Length ; i++ )
			{
				if(i == currSubTabIndex)
				{
					setSelectMenuTabSpr(i, true);
				}
				else
				{
					setSelectMenuTabSpr(i, false);
				}
			}
		}
		break;
		}
	}

	/// <summary>
	/// Empties and re-sorts the scroll view before resetting it, then resets every sub tab and
	/// hides this object.
	/// </summary>
	public void Reset()
	{
		if(null != ScrollView)
		{
			ScrollView.ClearSortOrderShopItemList();
			ScrollView.SortOrderRefresh();
			ScrollView.Reset();
		}

		resetSubMenu();

		setActivate(false);
	}

	public void SetActivate(bool isActive)
	{
		setActivate(isActive);
	}

	/// <summary>
	/// After resetting all tabs, it initializes the first N. Category 0 gives 3 with shop type 0
	/// and 1 with shop type 1, category 1 gives 3, categories 2 and 3 give 1, and other values give
	/// 5. Categories 1 to 3 with shop type 1 leave every tab reset.
	/// </summary>
	private void setSubItemCategoryDataSet(int mainTypeState)
	{
		resetSubMenu();

		switch(mainTypeState)
		{
		case 0:
		{
			// 장비
			if(0 == currActiveShopType)
			{
				setWeaponSubMenu(3);
			}
			else if(1 == currActiveShopType)
			{
				setGoldMoneyMenu(1);
			}
		}
		break;
		case 1:
		{
			if(0 == currActiveShopType)
			{
				setEquipmentSubMenu(3);
			}
			else if(1 == currActiveShopType)
			{
			}
		}
		break;
		case 2:
		{
			// 포션
			if(0 == currActiveShopType)
			{
				setPotionSubMenu(1);
			}
			else if(1 == currActiveShopType)
			{
			}
		}
		break;
		case 3:
		{
			// 기타
			if(0 == currActiveShopType)
			{
				setEtcSubMenu(1);
			}
			else if(1 == currActiveShopType)
			{
			}
		}
		break;
		default:
			setEquipmentSubMenu(5);
			break;
		}
	}

	private void resetSubMenu()
	{
		if( null == SubMenuItem )
		{
			return;
		}

		for( int i = 0 ; i < SubMenuItem.Length ; ++i )
		{
			SubMenuItem[i].Reset();
		}
	}

	/// <summary>
	/// Each set*Menu helper initializes the first activeMenuCnt tabs with the current category and
	/// their position. Later tabs stay as resetSubMenu left them.
	/// </summary>
	private void setGoldMoneyMenu(int activeMenuCnt)
	{
		if( null == SubMenuItem )
		{
			return;
		}
		
		for( int i = 0 ; i < SubMenuItem.Length ; ++i )
		{
			if(i < activeMenuCnt)
			{
				SubMenuItem[i].Initialize(currMainTypeState, i);
			}
		}
	}

	private void setEtcSubMenu(int activeMenuCnt)
	{
		if( null == SubMenuItem )
		{
			return;
		}
		
		for( int i = 0 ; i < SubMenuItem.Length ; ++i )
		{
			if(i < activeMenuCnt)
			{
				SubMenuItem[i].Initialize(currMainTypeState, i);
			}
		}
	}

	private void setPotionSubMenu(int activeMenuCnt)
	{
		if( null == SubMenuItem )
		{
			return;
		}

		for( int i = 0 ; i < SubMenuItem.Length ; ++i )
		{
			if(i < activeMenuCnt)
			{
				SubMenuItem[i].Initialize(currMainTypeState, i);
			}
		}
	}

	private void setWeaponSubMenu(int activeMenuCnt)
	{
		if( null == SubMenuItem )
		{
			return;
		}
		
		for( int i = 0 ; i < SubMenuItem.Length ; ++i )
		{
			if(i < activeMenuCnt)
			{
				SubMenuItem[i].Initialize(currMainTypeState, i);
			}
		}
	}

	private void setEquipmentSubMenu(int activeMenuCnt)
	{
		if( null == SubMenuItem )
		{
			return;
		}

		for( int i = 0 ; i < SubMenuItem.Length ; ++i )
		{
			if(i < activeMenuCnt)
			{
				SubMenuItem[i].Initialize(currMainTypeState, i);
			}
		}
	}

	private void resetSelectMenuTabSpr()
    {
		if( null == SelectSubMenuTabSpr )
		{
			return;
		}

        for (int i = 0; i < SelectSubMenuTabSpr.Length; ++i)
        {
            setSelectMenuTabSpr(i, false);
        }
    }

    /// <summary>
    /// Callers loop over the array, so the index stays between 0 and Length - 1.
    /// </summary>
    private void setSelectMenuTabSpr(int index, bool isActive)
    {
        if (SelectSubMenuTabSpr != null)
        {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectSubMenuTabSpr[index].gameObject);
        }
    }

    private void setActivate(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }
}
