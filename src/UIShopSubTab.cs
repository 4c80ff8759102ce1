/*
 * Drives one sub-tab button of a shop screen: it turns a main category and a position within it
 * into a flat sub-tab number, labels itself with looked-up message text, and, when chosen,
 * rebuilds the shop's scroll list with only the items that fit that sub-tab. Initialize or
 * DefaultSelectedSubItem has to run before OnClickSubMenuTab, because the click handler reuses the
 * flat number they store in currSubTabIndex. Filtering reads item data from S03_DATA_OBJECT and
 * the current avatar's first tribe value from S01_GLOBAL_OBJECT, so the same tab can list
 * different items for different avatars. The shop screen is found by name through UIController on
 * each call rather than kept in a field.
 */
using UnityEngine;

public class UIShopSubTab : MonoBehaviour
{
	/// <summary>
	/// Optional label; every write in setSubMenuNameLabel checks it for null first, so a tab
	/// without a label still works as a button.
	/// </summary>
	public UILabel SubTabNameLabel;

	/// <summary>
	/// Flat sub-tab number from getSubTabIndex, shared across all main categories so one switch in
	/// sortItemLists can serve them; it stays 0 until Initialize or DefaultSelectedSubItem runs and
	/// is not cleared by Reset.
	/// </summary>
	int currSubTabIndex;

	/// <summary>
	/// Sets up a tab that is not the selected one: it stores the number and label and shows the
	/// object, but unlike DefaultSelectedSubItem it leaves the shop list untouched.
	/// </summary>
	public void Initialize ( int mainTypeState, int index )
	{
		currSubTabIndex = getSubTabIndex ( mainTypeState, index );
		setSubMenuNameLabel ( mainTypeState, index );
		setActivate ( true );
	}

	public void DefaultSelectedSubItem ( int mainTypeState, int index, int shopType )
	{
		// A shopType of 1 overrides the caller's category with 4, which moves the tab into the
		// gold range; for example index 0 becomes flat number 10, the only case in sortItemLists
		// that reads gold items.
		if ( shopType == 1 )
			mainTypeState = 4;

		// The label uses the possibly overridden category too, so a gold shop tab shows the gold
		// label whatever category was passed in.
		currSubTabIndex = getSubTabIndex ( mainTypeState, index );
		setSubMenuNameLabel ( mainTypeState, index );

		// Looks up the active shop screen by name in the play scene each time; the list is only
		// rebuilt when a UIShop component is found on it.
		UIShop condition = UIController.Instance.FindCurrentSceneActivatUIObjByName ( UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop" ).CurrSceneUIObj.GetComponent<UIShop> ();
		if ( null != condition )
		{
			sortItemLists ( currSubTabIndex, condition );
		}
		setActivate ( true );
	}

	/// <summary>
	/// Highlights this tab through the shop's sub-tab sprite handling, then rebuilds the item list
	/// for the stored flat number.
	/// </summary>
	public void OnClickSubMenuTab ()
	{
		UIShop condition = UIController.Instance.FindCurrentSceneActivatUIObjByName ( UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop" ).CurrSceneUIObj.GetComponent<UIShop> ();
		if ( null != condition )
		{
			condition.SelectItemSubData.SetActiveSubTabSpr ( currSubTabIndex );
		}
		sortItemLists ( currSubTabIndex, condition );
	}

	/// <summary>
	/// Only hides the object; the stored number and label text stay as they were until the next
	/// Initialize or DefaultSelectedSubItem.
	/// </summary>
	public void Reset ()
	{
		setActivate ( false );
	}

	/// <summary>
	/// Rebuilds the scroll view's ordered list from scratch: it empties it, appends matching item
	/// indices case by case, then scrolls back to the start and refreshes. Within a pass items are
	/// added in the shop's own order, so where a case runs several passes, the order of the passes
	/// sets the display order.
	/// </summary>
	void sortItemLists ( int currSubTabIdx, UIShop uishop )
	{
		// Clearing first keeps entries from the previously shown tab out, since every case below
		// only appends.
		uishop.SelectItemSubData.ScrollView.ClearSortOrderShopItemList ();

		// Only the first entry of the current avatar's tribe array is read; values other than 1, 2
		// or 3 take the default branches, which match what tribe 1 gets.
		int tribe = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [ UtilitySetting.CURR_AVATAR_INDEX ].mTribe [ 0 ];
		// Cases 0 to 9 filter silver shop items and case 10 gold items; any other number adds
		// nothing, yet the emptied list is still reset and refreshed below.
		switch ( currSubTabIdx ) {
				// Tabs 0 to 2 keep items whose equip info 2 is 9 and then require a type info 2
				// value chosen by tribe: tab 0 wants 13, 17 or 19 for tribes 1, 2 and 3.
				case 0:
						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								// Items failing the category check are skipped before the tribe
								// switch, so the tribe only narrows the list within that category.
								if ( 9 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								switch ( tribe ) {
										case 1:
												if ( 13 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 2:
												if ( 17 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 3:
												if ( 19 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										default:
												if ( 13 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
								}
						}
						break;
				// Same pattern as tab 0, with type info 2 values 14, 16 or 20.
				case 1:
						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 9 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								switch ( tribe ) {
										case 1:
												if ( 14 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 2:
												if ( 16 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 3:
												if ( 20 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										default:
												if ( 14 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
								}
						}
						break;
				// Same pattern again, with 15, 18 or 21.
				case 2:
						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 9 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								switch ( tribe ) {
										case 1:
												if ( 15 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 2:
												if ( 18 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 3:
												if ( 21 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										default:
												if ( 15 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
								}
						}
						break;
				// Tabs 3 to 5 differ only in the equip info 2 value they require (4, 5 or 7), then
				// keep items whose equip info 1 equals the tribe plus one, for example 3 for tribe
				// 2.
				case 3:
						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 4 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								switch ( tribe ) {
										case 1:
												if ( 2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 2:
												if ( 3 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 3:
												if ( 4 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										default:
												if ( 2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
								}
						}
						break;
				case 4:
						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 5 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) ) {
										continue;
								}

								switch ( tribe ) {
										case 1:
												if ( 2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 2:
												if ( 3 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 3:
												if ( 4 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										default:
												if ( 2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
								}
						}
						break;
				case 5:
						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 7 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								switch ( tribe ) {
										case 1:
												if ( 2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 2:
												if ( 3 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										case 3:
												if ( 4 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
										default:
												if ( 2 == S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
														uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
												break;
								}
						}
						break;
				// Two passes: potion types 1 and 2 are appended before types 3 and 4, so folding
				// them into one loop would interleave them in shop order instead.
				case 6:
						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 1 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								// An item passes only if its potion type is 1 or 2; the two
								// inequalities joined by AND skip every other value.
								if ( 1 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) &&
										2 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );

						}

						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 1 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								if ( 3 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) &&
										4 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );

						}
						break;
				// Only potion types 3 and 4, in a single pass.
				case 7:
						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 1 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								if ( 3 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) &&
										4 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
						}
						break;
				// Only potion type 5.
				case 8:
						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 1 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								if ( 5 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
						}
						break;
				// Three passes in a fixed order: potion types 1 and 2, then 3 and 4, then every
				// silver item whose shop type is 6, the last pass without the equip info filter.
				case 9:
						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 1 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								if ( 1 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) &&
										2 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
						}

						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 1 != S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;

								if ( 3 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) &&
										4 != S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA ( uishop.GetSilverShopItem ( i ).mItemIndex ) )
										continue;
								uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
						}

						for ( int i = 0 ; i < uishop.GetSilverShopItemCnt () ; i++ ) {
								if ( 6 == uishop.GetSilverShopItem ( i ).mShopType ) {
										uishop.SelectItemSubData.ScrollView.AddSortOrderShopSilverItemList ( uishop.GetSilverShopItem ( i ).mItemIndex );
								}
						}
						break;
				// The gold tab matches on the item index itself, keeping only entries whose
				// mItemIndex is 1.
				case 10:
						for ( int i = 0 ; i < uishop.GetGoldShopItemCnt () ; i++ ) {
								if ( 1 == uishop.GetGoldShopItem ( i ).mItemIndex ) {
										uishop.SelectItemSubData.ScrollView.AddSortOrderShopGoldItemList ( uishop.GetGoldShopItem ( i ).mItemIndex );
								}
						}
						break;
				default:
						break;
		}

		// Both the view's local position and its UIPanel clip offset are zeroed so the rebuilt
		// list shows from its start rather than where the previous tab was scrolled to.
		uishop.SelectItemSubData.ScrollView.transform.localPosition = new Vector3 ( 0.0f, 0.0f, 0.0f );
		uishop.SelectItemSubData.ScrollView.GetComponent<UIPanel> ().clipOffset = Vector2.zero;

		// Refresh comes last so it lays out the list built above.
		uishop.SelectItemSubData.ScrollView.SortOrderRefresh ();
	}

	/// <summary>
	/// Adds a per-category offset to the position: 0, 3, 6, 9 or 10. Example: category 1, index 2
	/// gives 5, the equip info 2 = 7 branch. Category 2 index 3 and category 3 index 0 both give 9.
	/// Unknown categories pass the index through, so the starting value of -1 is never returned.
	/// </summary>
	int getSubTabIndex ( int mainTypeState, int index )
	{
		int resultIdx = -1;
		switch ( mainTypeState ) {
				case 0:
						resultIdx = index;
						break;
				case 1:
						resultIdx = index + 3;
						break;
				case 2:
						resultIdx = index + 6;
						break;
				case 3:
						resultIdx = index + 9;
						break;
				// 골드 상점 탭 시작번호
				case 4:
						resultIdx = index + 10;
						break;
				default:
						resultIdx = index;
						break;
		}

		return resultIdx;
	}

	/// <summary>
	/// Picks the label text by category; category 3 ignores the index, category 4 writes a fixed
	/// literal instead of a message lookup, and unknown categories reuse the equipment names.
	/// </summary>
	void setSubMenuNameLabel ( int mainTypeState, int index )
	{
		switch ( mainTypeState ) {
				case 0:
						if ( null != SubTabNameLabel )
								SubTabNameLabel.text = getWeaponSubTabName ( index );
						break;
				case 1:
						if ( null != SubTabNameLabel )
								SubTabNameLabel.text = getEquipSubTabName ( index );
						break;
				case 2:
						if ( null != SubTabNameLabel )
								SubTabNameLabel.text = getPotionSubTabName ( index );
						break;
				case 3:
						if ( null != SubTabNameLabel )
								SubTabNameLabel.text = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 398 );
						break;
				case 4:
						if ( null != SubTabNameLabel )
								SubTabNameLabel.text = "금화";
						break;
				default:
						if ( null != SubTabNameLabel )
								SubTabNameLabel.text = getEquipSubTabName ( index );
						break;
		}
	}

	/// <summary>
	/// Positions 0 to 4 map to message ids; any other position returns an empty string, which
	/// blanks the label.
	/// </summary>
	string getEquipSubTabName ( int index )
	{
		string resultName = string.Empty;
		switch ( index ) {
				case 0:
						resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 131 );
						break;
				case 1:
						resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 133 );
						break;
				case 2:
						resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 135 );
						break;
				case 3:
						resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 130 );
						break;
				case 4:
						resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 174 );
						break;
				default:
						break;
		}

		return resultName;
	}

	/// <summary>
	/// Chooses message ids by position and tribe: positions 0 to 2 use 181 to 183 for tribe 1, 184
	/// to 186 for tribe 2 and 187 to 189 for any other tribe. Example: tribe 2, position 1 gives
	/// 185. Any other position falls back to 176, 184 or 187.
	/// </summary>
	string getWeaponSubTabName ( int index )
	{
		string resultName = string.Empty;
		switch ( index ) {
				case 0:
						if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [ UtilitySetting.CURR_AVATAR_INDEX ].mTribe [ 0 ] == 1 )  // TRIBE_INDEX_HUMAN
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 181 );
						else if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [ UtilitySetting.CURR_AVATAR_INDEX ].mTribe [ 0 ] == 2 )  // TRIBE_INDEX_RAKAN
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 184 );
						else   // TRIBE_INDEX_DMOJOK
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 187 );
						break;
				case 1:
						if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [ UtilitySetting.CURR_AVATAR_INDEX ].mTribe [ 0 ] == 1 )  // TRIBE_INDEX_HUMAN
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 182 );
						else if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [ UtilitySetting.CURR_AVATAR_INDEX ].mTribe [ 0 ] == 2 )  // TRIBE_INDEX_RAKAN
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 185 );
						else   // TRIBE_INDEX_DMOJOK
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 188 );
						break;
				case 2:
						if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [ UtilitySetting.CURR_AVATAR_INDEX ].mTribe [ 0 ] == 1 )  // TRIBE_INDEX_HUMAN
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 183 );
						else if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [ UtilitySetting.CURR_AVATAR_INDEX ].mTribe [ 0 ] == 2 )  // TRIBE_INDEX_RAKAN
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 186 );
						else   // TRIBE_INDEX_DMOJOK
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 189 );
						break;
				default:
						if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [ UtilitySetting.CURR_AVATAR_INDEX ].mTribe [ 0 ] == 1 )  // TRIBE_INDEX_HUMAN
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 176 );
						else if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO [ UtilitySetting.CURR_AVATAR_INDEX ].mTribe [ 0 ] == 2 )  // TRIBE_INDEX_RAKAN
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 184 );
						else   // TRIBE_INDEX_DMOJOK
								resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 187 );
						break;
		}

		return resultName;
	}

	/// <summary>
	/// Unlike the equipment names, an unknown position still looks up a message, 102, instead of
	/// leaving the string empty.
	/// </summary>
	string getPotionSubTabName ( int index )
	{
		string resultName = string.Empty;
		switch ( index ) {
				case 0:
						resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 303 );
						break;
				case 1:
						resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 103 );
						break;
				case 2:
						resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 314 );
						break;
		case 3:
						// Position 3 uses the same message as category 3's label, in line with
						// category 2 position 3 and category 3 position 0 sharing flat number 9.
						resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 398 );
						break;
				default:
						resultName = S03_DATA_OBJECT.Instance.GET_MESSAGE ( 102 );
						break;
		}

		return resultName;
	}

	/// <summary>
	/// Routes visibility through UtilitySetting.SET_ACTIVE_GAMEOBJECT for this component's own game
	/// object.
	/// </summary>
	void setActivate ( bool isActive )
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT ( isActive, gameObject );
	}
}
