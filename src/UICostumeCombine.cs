/*
 * Runs a two-slot costume combine screen as a numbered step machine held in _currCombineStep. The
 * player picks a costume in the scroll view with SetSelectItem, then places it into the main or
 * material slot. Each placement updates the slot icon and grade background, and for the main slot
 * the current option rows, then sets the step to 1, 2 or 3 according to which slots are filled. At
 * step 3 the combine button checks the pair and the gold, and step 4 sends both inventory indexes
 * to the network object. UpdateCostumeDataInfo receives the new item, fills the result rows and
 * starts the first effect animation; Update times steps 5 and 7, OnClickResultCombine moves 6 to
 * 7, and step 8 resets everything.
 */
using UnityEngine;

public class UICostumeCombine : UIObj
{
	/// <summary>
	/// Plays the two effect clips that initialize() adds under the names "Costume_recipe_ani" and
	/// "Costume_recipe_ani01". Update also reads their lengths by the same names, so the names must
	/// match in both places.
	/// </summary>
	public Animation _effectAnim;
	public ParticleSystem[] _effectParticles;
	public UILabel _combineCostLabel;
	public UISprite _combineBtnSpr;
	public BoxCollider _combineBtnCollider;
	/// <summary>
	/// Scroll view that lists the costumes; entries are checked and unchecked through it as slots
	/// are filled and emptied.
	/// </summary>
	public UICostumeCombineScrollView _scrollView;
	public UICostumeInfoPopup _detailInfoPopup;
	/// <summary>
	/// Per-slot UI arrays below are indexed by the UtilitySetting main, material and result slot
	/// constants rather than by literal numbers.
	/// </summary>
	public UIInvenItem[] _costumeSlotItem;
	public UISprite[] _costumeSprBg;
	public UISprite[] _costumeSprIcon;
	public UISprite _blockBG;
	/// <summary>
	/// The "befor" arrays describe the main costume as it is now. The "result" arrays describe the
	/// item returned by the combine. Each value array is indexed with the same counter as its label
	/// array, so it must be at least as long.
	/// </summary>
	public UILabel[] _beforCostumeOptionLabels;
	public UILabel[] _beforCostumeOptionValues;
	public UILabel[] _resultCostumeOptionLabels;
	public UILabel[] _resultCostumeOptionValues;
	public UISprite[] _resultCostumeOptionArrowSpr;

	private S03_DATA_OBJECT _dataObj;
	private S01_GLOBAL_OBJECT _globalObj;

	/// <summary>
	/// The last scroll-view pick, kept between SetSelectItem and the register calls; -1 means
	/// nothing is picked.
	/// </summary>
	private int _currSelectCostumeItemIndex;
	private int _currSelectCostumeInvenInfoIndex;
	/// <summary>
	/// Step meanings: 0 means start, and it is turned into 1 at once. 1 means the main slot is
	/// empty, 2 means only the material is missing, and 3 means both are ready. 4 means waiting for
	/// the server, 5 means the first animation is running, 6 means waiting for the result click, 7
	/// means the second animation is running, and 8 means reset.
	/// </summary>
	private int _currCombineStep;
	/// <summary>
	/// Entry 0 holds the main costume and entry 1 the material, each as an inventory index plus an
	/// item index, with -1 meaning empty. SetClearSelectItem indexes this array by the slot
	/// constants and ignores any index of 2 or more.
	/// </summary>
	private tempInvenItemData[] _registerdCombineItemInfoIndexs;
	/// <summary>
	/// Scratch table for setCostumeOptionLabels: one cell per option kind 0–9, holding its own
	/// index if the option is present or -1 if it is not.
	/// </summary>
	private int[] _optionTypes;

	/// <summary>
	/// Scaled seconds spent in step 5 or 7; it is zeroed on entry to each of those steps and by
	/// reset().
	/// </summary>
	private float _animDelayT;



	private void Update()
	{
		// Step 5 waits for the first clip's length plus one second. For example, a 2 s clip moves
		// to step 6 once 3 scaled seconds have passed. The transition requires _effectAnim to be
		// assigned.
		if( _currCombineStep == 5 )
		{
			// GLOBAL_DELTA_T scales the frame time, so the wait follows the game's global speed
			// rather than real time.
			_animDelayT += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;

			if( null != _effectAnim && _animDelayT >= _effectAnim.GetClip( "Costume_recipe_ani" ).length + 1f)
			{
				_currCombineStep = 6;
				actCurrCombineStep();
			}
		}
		else if( _currCombineStep == 7 )
		{
			_animDelayT += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
			
			// Step 7 waits only 0.1 s beyond the second clip before step 8 runs reset() and
			// returns the screen to step 1.
			if( null != _effectAnim && _animDelayT >= _effectAnim.GetClip( "Costume_recipe_ani01" ).length + 0.1f)
			{
				_currCombineStep = 8;
				actCurrCombineStep();
			}
		}
	}



	/////===============================================
	////====================public=====================
	///===============================================
	/// <summary>
	/// Initialize the specified depth.
	/// </summary>
	/// <param name="depth">Depth.</param>
	public override void Initialize(int depth)
	{
		// setData runs before initialize(), and both run before base.Initialize, so the singletons
		// and slot arrays exist before the base class works with the object.
		setData( UtilitySetting.E_SCENE_TYPE.PLAY, base.gameObject );
		initialize();
		
		base.Initialize( depth );
	}

	/// <summary>
	/// Des the initialize.
	/// </summary>
	public override void DeInitialize()
	{
		base.DeInitialize();
	}



	/// <summary>
	/// Activates the UI.
	/// </summary>
	public override void ActivateUI()
	{
		// Each time the screen opens it starts from an empty pair at step 1, discarding any slot
		// contents from a previous visit.
		reset();
		setactivate( true );

		base.ActivateUI ();
	}
	
	/// <summary>
	/// Deactivates the UI.
	/// </summary>
	public override void DeActivateUI()
	{
		setactivate( false );
		base.DeActivateUI();
	}

	public void OnClickCostumeCombineGo()
	{
		// The button only acts at step 3. Steps 0–2 explain which slot is missing, and step 4
		// ignores clicks while the request is pending; steps 5 and later are not handled here at
		// all.
		switch( _currCombineStep )
		{
			case 0:
			case 1:
				_globalObj.SHOW_MESSAGE_1( _dataObj.GET_MESSAGE( 576 ) );
			break;

			case 2:
				_globalObj.SHOW_MESSAGE_1( _dataObj.GET_MESSAGE( 577 ) );
			break;

			case 3:
				// A slot can be emptied by SetClearSelectItem without the step leaving 3, so the
				// pair is checked again here. A half-filled pair shows message 583 and drops the
				// whole screen back to step 1.
				if( false == isPossibleToCombine() )
				{
					_globalObj.SHOW_MESSAGE_1( _dataObj.GET_MESSAGE( 583 ) );
					reset();
					return;
				}

				// The check passes when the gold equals the cost exactly. When gold is short,
				// message 578 is shown and the step stays at 3, so both slots remain filled for a
				// retry.
				if( UtilitySetting.COSTUME_COMBINE_COST > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mGoldMoney  )
				{
					_globalObj.SHOW_MESSAGE_1( _dataObj.GET_MESSAGE( 578 ) );
					return;
				}

				_currCombineStep = 4;
				actCurrCombineStep();
			break;

			case 4:
			break;
		}
	}

	public void SetRegisterMainCostumeItemData()
	{
		// Nothing to register until SetSelectItem has stored a non-negative pick; reset() sets
		// both to -1.
		if( _currSelectCostumeItemIndex < 0 )
			return;
		if( _currSelectCostumeInvenInfoIndex < 0 )
			return;

		// isPossibleToRegisterd rejects any inventory index already sitting in either slot. This
		// also covers re-placing the costume the main slot already holds.
		if( false == isPossibleToRegisterd( UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX, _currSelectCostumeItemIndex, _currSelectCostumeInvenInfoIndex ) )
		{
			_globalObj.SHOW_MESSAGE_1( _dataObj.GET_MESSAGE( 582 ) );
			return;
		}

		if( null != _scrollView )
		{
			// If the main slot held a different costume, that costume's scroll-view check is
			// removed before the new one replaces it.
			if( _registerdCombineItemInfoIndexs[0].inventoryInfoIndex != _currSelectCostumeInvenInfoIndex ||
			   _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex != _currSelectCostumeItemIndex )
			{
				_scrollView.OnCurrCheckItem( false, _scrollView.FindCurrSelectedItemIndex( _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex, _registerdCombineItemInfoIndexs[0].inventoryInfoIndex ) );
			}
		}

		_registerdCombineItemInfoIndexs[0].inventoryInfoIndex 		= _currSelectCostumeInvenInfoIndex;
		_registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex 	= _currSelectCostumeItemIndex;


		// With the material empty the screen waits at step 2 with a gray button. Otherwise the
		// pair is tested by UtilitySetting.IsRegisteredCostumeCombineSameTime on both item indexes
		// and experience values.
		if( _registerdCombineItemInfoIndexs[1].inventoryInfoIndex == -1 &&
			_registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex == -1 )
		{
			_currCombineStep = 2;
			setCombineBtnState( 0 );
		}
		else
		{
			if( UtilitySetting.IsRegisteredCostumeCombineSameTime( _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex, _globalObj.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ _registerdCombineItemInfoIndexs[0].inventoryInfoIndex ].mExperience, _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex, _globalObj.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ _registerdCombineItemInfoIndexs[1].inventoryInfoIndex ].mExperience ) )
			{
				// When that test returns true, the main costume just placed is taken out again,
				// step 1 is set and message 584 is shown. The material stays in its slot.
				// SetClearSelectItem does not call reset() here because entry 1 is still filled.
				SetClearSelectItem( UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX );
				_registerdCombineItemInfoIndexs[0].inventoryInfoIndex 		= -1;
				_registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex 	= -1;
				_currCombineStep = 1;
				setCombineBtnState( 0 );

				_globalObj.SHOW_MESSAGE_1( _dataObj.GET_MESSAGE( 584 ) );
				return;
			}
			else
			{
				// Both slots are filled and accepted, so the button turns white and its collider
				// is enabled.
				_currCombineStep = 3;
				setCombineBtnState( 1 );
			}
		}

		if( null != _scrollView )
		{
			_scrollView.OnCurrCheckItem( true, _scrollView.FindCurrSelectedItemIndex( _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex, _registerdCombineItemInfoIndexs[0].inventoryInfoIndex ) );
		}

		if( null != _costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ] )
		{
			// The literal 12 and the inventory index are passed straight through to the slot item;
			// clearing passes 1 and a null atlas instead.
			_costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ].SetCostumeCombineItemData( UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX, _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex, 12  , _registerdCombineItemInfoIndexs[0].inventoryInfoIndex, _dataObj.GetItemAtlas( _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex ) );
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ].gameObject );
		}

		// Stays 0 if the main background sprite is missing, and the result background then also
		// gets grade 0.
		int getCostumeOptionCount = 0;
		if( null != _costumeSprBg[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ] )
		{
			// The maximum option count for this item and experience doubles as the grade for the
			// background sprite; a negative count is clamped to 0.
			getCostumeOptionCount = _dataObj.GET_MAX_COSTUME_OptionCount( _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex, _globalObj.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ _registerdCombineItemInfoIndexs[0].inventoryInfoIndex ].mExperience );
			if( getCostumeOptionCount < 0 )
				getCostumeOptionCount = 0;
			setCostumeBgSpr( UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX, getCostumeOptionCount );
		}

		if( null != _costumeSprBg[ UtilitySetting.COSTUME_COMBINE_REGIST_RESULT_SLOT_INDEX ] )
		{
			// The result background gets the main costume's grade, but setCostumeBgSpr always
			// hides the result slot, so it is only prepared here.
			setCostumeBgSpr( UtilitySetting.COSTUME_COMBINE_REGIST_RESULT_SLOT_INDEX, getCostumeOptionCount );
		}

		if( null != _costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ] )
		{
			_costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ].atlas = _dataObj.GetItemAtlas( _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex );
			_costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ].spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME( _dataObj.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA( _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex ) );
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ].gameObject );
		}

		// Only the main slot fills the "befor" option rows; registering a material never touches
		// them.
		setCostumeOptionLabels( _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex,
		                       _globalObj.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ _registerdCombineItemInfoIndexs[0].inventoryInfoIndex ].mExperience,
		                       _globalObj.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ _registerdCombineItemInfoIndexs[0].inventoryInfoIndex ].mImprove,
		                       _beforCostumeOptionLabels, 0 );


		// The detail popup opened by SetSelectItem is closed once the pick has been placed.
		if( null != _detailInfoPopup )
			_detailInfoPopup.Reset();
	}

	/// <summary>
	/// Mirrors SetRegisterMainCostumeItemData for entry 1. The differences are the step it falls
	/// back to, and that it neither fills option rows nor sets the result background.
	/// </summary>
	public void SetRegisterMaterialCostumeItemData()
	{
		if( _currSelectCostumeItemIndex < 0 )
			return;
		if( _currSelectCostumeInvenInfoIndex < 0 )
			return;
		
		if( false == isPossibleToRegisterd( UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX, _currSelectCostumeItemIndex, _currSelectCostumeInvenInfoIndex ) )
		{
			_globalObj.SHOW_MESSAGE_1( _dataObj.GET_MESSAGE( 582 ) );
			return;
		}

		if( null != _scrollView )
		{
			if( _registerdCombineItemInfoIndexs[1].inventoryInfoIndex != _currSelectCostumeInvenInfoIndex ||
			    _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex != _currSelectCostumeItemIndex )
			{
				_scrollView.OnCurrCheckItem( false, _scrollView.FindCurrSelectedItemIndex( _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex, _registerdCombineItemInfoIndexs[1].inventoryInfoIndex ) );
			}
		}
		
		_registerdCombineItemInfoIndexs[1].inventoryInfoIndex 		= _currSelectCostumeInvenInfoIndex;
		_registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex 	= _currSelectCostumeItemIndex;
		
		
		// With the main slot empty the screen goes to step 1, even though the material is now
		// placed.
		if( _registerdCombineItemInfoIndexs[0].inventoryInfoIndex == -1 &&
		   _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex == -1 )
		{
			_currCombineStep = 1;
			setCombineBtnState( 0 );
		}
		else
		{
			if( UtilitySetting.IsRegisteredCostumeCombineSameTime( _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex, _globalObj.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ _registerdCombineItemInfoIndexs[0].inventoryInfoIndex ].mExperience, _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex, _globalObj.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ _registerdCombineItemInfoIndexs[1].inventoryInfoIndex ].mExperience ) )
			{
				// The same pair test as the main path, but here the material just placed is
				// removed and the screen drops to step 2.
				SetClearSelectItem( UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX );
				_registerdCombineItemInfoIndexs[1].inventoryInfoIndex 		= -1;
				_registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex 	= -1;
				_currCombineStep = 2;
				setCombineBtnState( 0 );

				_globalObj.SHOW_MESSAGE_1( _dataObj.GET_MESSAGE( 584 ) );
				return;
			}
			else
			{
				_currCombineStep = 3;
				setCombineBtnState( 1 );
			}
		}
		
		if( null != _scrollView )
		{
			_scrollView.OnCurrCheckItem( true, _scrollView.FindCurrSelectedItemIndex( _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex, _registerdCombineItemInfoIndexs[1].inventoryInfoIndex ) );
		}
		
		if( null != _costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ] )
		{
			_costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ].SetCostumeCombineItemData( UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX, _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex, 12  , _registerdCombineItemInfoIndexs[1].inventoryInfoIndex, _dataObj.GetItemAtlas( _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex ) );
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ].gameObject );
		}
		
		if( null != _costumeSprBg[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ] )
		{
			// The material background uses its own item's option count as the grade, clamped at 0
			// like the main slot.
			int getCostumeOptionCount = _dataObj.GET_MAX_COSTUME_OptionCount( _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex, _globalObj.mG_AVATAR_INFO[ UtilitySetting.CURR_AVATAR_INDEX ].mInventoryInfo[ _registerdCombineItemInfoIndexs[1].inventoryInfoIndex ].mExperience );
			if( getCostumeOptionCount < 0 )
				getCostumeOptionCount = 0;
			setCostumeBgSpr( UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX, getCostumeOptionCount );
		}
		
		if( null != _costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ] )
		{
			_costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ].atlas = _dataObj.GetItemAtlas( _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex );
			_costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ].spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME( _dataObj.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA( _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex ) );
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ].gameObject );
		}
		
		if( null != _detailInfoPopup )
			_detailInfoPopup.Reset();
	}

	public void SetClearSelectItem( int costumeItemSlotIndex )
	{
		// Slots are locked from step 5 on, while the result animation and result click are in
		// progress.
		if( _currCombineStep >= 5 )
			return;

		if( costumeItemSlotIndex < 0 )
			return;
		if( _registerdCombineItemInfoIndexs.Length <= costumeItemSlotIndex )
			return;

		// An empty slot has nothing to clear; both indexes are checked, so a half-cleared entry is
		// also skipped.
		if( _registerdCombineItemInfoIndexs[costumeItemSlotIndex].inventoryInfoItemIndex < 0 )
			return;
		if( _registerdCombineItemInfoIndexs[costumeItemSlotIndex].inventoryInfoIndex < 0 )
			return;

		if( null != _scrollView )
		{
			// The scroll view is located by item index and inventory index to remove the check
			// from the costume being taken out.
			_scrollView.OnCurrCheckItem( false, _scrollView.FindCurrSelectedItemIndex( _registerdCombineItemInfoIndexs[costumeItemSlotIndex].inventoryInfoItemIndex, _registerdCombineItemInfoIndexs[costumeItemSlotIndex].inventoryInfoIndex ) );
		}

		// Clearing the main slot also resets the result background to grade 1 and hides the
		// current option rows, since both were derived from the main costume.
		if( UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX == costumeItemSlotIndex )
		{
			if( null != _costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ] )
			{
				_costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ].SetCostumeCombineItemData( UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX, _registerdCombineItemInfoIndexs[costumeItemSlotIndex].inventoryInfoItemIndex, 12  , 1, null );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, _costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ].gameObject );
			}
			if( null != _costumeSprBg[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ] )
			{
				setCostumeBgSpr( UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX, 1 );
			}
			if( null != _costumeSprBg[ UtilitySetting.COSTUME_COMBINE_REGIST_RESULT_SLOT_INDEX ] )
			{
				setCostumeBgSpr( UtilitySetting.COSTUME_COMBINE_REGIST_RESULT_SLOT_INDEX, 1 );
			}
			if( null != _costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ] )
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, _costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MAIN_SLOT_INDEX ].gameObject );
			}
			resetBeforCostumeOptionLabels( false );
			resetBeforCostumeValueLabels( false );
		}
		else
		{
			// The material branch leaves the option rows alone because only the main slot fills
			// them.
			if( null != _costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ] )
			{
				_costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ].SetCostumeCombineItemData( UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX, _registerdCombineItemInfoIndexs[costumeItemSlotIndex].inventoryInfoItemIndex, 12  , 1, null );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, _costumeSlotItem[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ].gameObject );
			}
			if( null != _costumeSprBg[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ] )
			{
				setCostumeBgSpr( UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX, 1 );
			}
			if( null != _costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ] )
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, _costumeSprIcon[ UtilitySetting.COSTUME_COMBINE_REGIST_MATERIAL_SLOT_INDEX ].gameObject );
			}
		}



		/////===========================
		////=====저장정보 초긱화 ========
		///==========================
		_registerdCombineItemInfoIndexs[costumeItemSlotIndex].inventoryInfoIndex = -1;
		// Once entry costumeItemSlotIndex is emptied, the step is not changed here unless both
		// slots end up empty. A step of 3 therefore survives clearing one slot, and is caught
		// later by isPossibleToCombine.
		_registerdCombineItemInfoIndexs[costumeItemSlotIndex].inventoryInfoItemIndex = -1;

		// The full reset triggers when both inventory indexes are -1, or when both item indexes
		// are -1.
		if( ( _registerdCombineItemInfoIndexs[0].inventoryInfoIndex == -1 && _registerdCombineItemInfoIndexs[1].inventoryInfoIndex == -1 ) || ( _registerdCombineItemInfoIndexs[0].inventoryInfoItemIndex == -1 && _registerdCombineItemInfoIndexs[1].inventoryInfoItemIndex == -1 ) )
		{
			/// 다 삭제 되었으면 다시 초기화 로 돌아간다
			reset();

		}

	}

	public void SetSelectItem( int currSelectScrollviewItemIndex, int currSelectItemIndex, int currSelectItemInvenInfoIndex )
	{
		// The pick is stored before validation, so a negative index also clears the pending
		// selection and makes the register calls return early.
		_currSelectCostumeItemIndex 	= currSelectItemIndex;
		_currSelectCostumeInvenInfoIndex = currSelectItemInvenInfoIndex;
		
		if( currSelectItemIndex < 0 )
			return;
		if( _currSelectCostumeInvenInfoIndex < 0 )
			return;
		

		if( null != _scrollView )
		{
			_scrollView.OnCurrSelectItem( currSelectScrollviewItemIndex );
		}
		
		if( null != _detailInfoPopup )
		{
			// The popup receives the inventory index of the pick and its item atlas; 10, -1 and
			// false are passed unchanged.
			_detailInfoPopup.SetActive( true, 10, -1, _currSelectCostumeInvenInfoIndex, _dataObj.GetItemAtlas( _currSelectCostumeItemIndex ), false );
		}
	}

	/// <summary>
	/// Takes the item produced by the server combine. changeInventoryInfoIndex is not read here.
	/// </summary>
	public void UpdateCostumeDataInfo( ITEM_FACTOR newItem, int changeInventoryInfoIndex )
	{
		// An item index of zero or below is ignored, and the screen stays at step 4.
		if( 0 >= newItem.mIndex )
			return;

		_globalObj.PLAY_UI_EFFECT_SOUND( 415 );
		int old_costumeOption_count = _dataObj.GET_MAX_COSTUME_OptionCount( newItem.mIndex, newItem.mExperience );

		if( null != _scrollView )
		{
			// The scroll view and its sorted list are rebuilt because the inventory has changed
			// after the combine.
			_scrollView.Reset();
			_scrollView.ResetSortItemListData();
		}

		// Both slot entries are wiped without going through SetClearSelectItem, so no scroll-view
		// checks are removed one by one; the view was just reset instead.
		for( int i = 0; i < _registerdCombineItemInfoIndexs.Length; i++ )
		{
			_registerdCombineItemInfoIndexs[i].inventoryInfoIndex = -1;
			_registerdCombineItemInfoIndexs[i].inventoryInfoItemIndex = -1;
		}

		for( int i = 0; i < _costumeSlotItem.Length; i++ )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, _costumeSlotItem[i].gameObject );
		}

		// Type 1 writes the new item into the result rows and shows an arrow next to each filled
		// row. The "befor" rows of the old main costume stay visible until step 7.
		setCostumeOptionLabels( newItem.mIndex, newItem.mExperience, newItem.mImprove, _resultCostumeOptionLabels, 1 );

		// Setting step 5 directly starts the first animation and the blocking background; Update
		// then counts toward step 6.
		_currCombineStep = 5;
		actCurrCombineStep();
	}

	public void OnClickResultCombine()
	{
		// Only meaningful once Update has finished the first animation; clicks during steps 4 and
		// 5 are ignored.
		if( _currCombineStep != 6 )
			return;

		_currCombineStep = 7;
		actCurrCombineStep();
	}

	/////===============================================
	////====================private===================
	///===============================================
	/// <summary>
	/// Inits the component.
	/// </summary>
	private void initialize()
	{
		// The data and global singletons are cached once; every message and item lookup in this
		// class goes through them.
		_dataObj = S03_DATA_OBJECT.Instance;
		_globalObj = S01_GLOBAL_OBJECT.Instance;
		
		// Two entries, one per slot. Each entry is created here, so the null checks in the loops
		// below only guard against an uninitialised array.
		_registerdCombineItemInfoIndexs = new tempInvenItemData[2];
		for( int i = 0; i < _registerdCombineItemInfoIndexs.Length; i++ )
		{
			_registerdCombineItemInfoIndexs[i] = new tempInvenItemData();
		}

		// Ten cells, one per option kind that setCostumeOptionLabels recognises (0–9).
		_optionTypes = new int[10];

		setCombineCost();

		if( null != _scrollView )
		{
			_scrollView.Initialize();
		}

		if( null != _detailInfoPopup )
		{
			_detailInfoPopup.Initialize();
		}

		if( null != _effectAnim )
		{
			// Clips are registered under explicit names so that Play, Stop, IsPlaying and GetClip
			// can all look them up by the same string.
			_effectAnim.AddClip( AssetLoad.LoadCostumeCombineAnimation( "Costume_recipe_ani" ), ( "Costume_recipe_ani" ) );
			_effectAnim.AddClip( AssetLoad.LoadCostumeCombineAnimation( "Costume_recipe_ani01" ), ( "Costume_recipe_ani01" ) );
		}
	}

	/// <summary>
	/// Reset this instance.
	/// </summary>
	private void reset()
	{
		// Clears the pending pick, the timer, both slot entries and the option table, then lets
		// step 0 rebuild the visuals.
		_currSelectCostumeItemIndex = -1;
		_currSelectCostumeInvenInfoIndex = -1;

		_animDelayT = 0;

		for( int i = 0; i < _registerdCombineItemInfoIndexs.Length; i++ )
		{
			_registerdCombineItemInfoIndexs[i].inventoryInfoIndex = -1;
			_registerdCombineItemInfoIndexs[i].inventoryInfoItemIndex = -1;
		}

		for( int i = 0; i < _optionTypes.Length; i++ )
		{
			_optionTypes[i] = -1;
		}

		_currCombineStep = 0;
		// actCurrCombineStep turns step 0 into step 1 before returning, so after reset() the
		// screen is at step 1.
		actCurrCombineStep();
	}

	/// <summary>
	/// Acts the current combine step.
	/// </summary>
	private void actCurrCombineStep()
	{
		// Steps 1–3 have no action of their own; their visuals are set by the register and clear
		// methods that choose them.
		switch( _currCombineStep )
		{
			case 0:			/// 아직 시작 일때
				// Step 0 is never left standing: it clears the visuals and moves straight on to
				// step 1.
				initializeCombineEffect();
				_currCombineStep = 1;
			break;

			case 1:
			break;

			case 2:
			break;

			case 3:
			break;

			case 4:
				// A red button with its collider disabled blocks repeat requests while the server
				// handles the combine.
				setCombineBtnState( 2 );

				// Sends the main and material inventory indexes, in that order.
				S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM( _registerdCombineItemInfoIndexs[0].inventoryInfoIndex, _registerdCombineItemInfoIndexs[1].inventoryInfoIndex );
			break;

			case 5:
				_animDelayT = 0;
				// The blocking background is shown for the whole result animation and hidden again
				// on entry to step 7.
				setActivateBlockBG(true);
				activateCombineAnim( "Costume_recipe_ani", true );
			break;
			
			case 6:
				// Step 6 only grays the button; the gray state leaves its collider as it was.
				setCombineBtnState( 0 );
			break;

			case 7:
				_animDelayT = 0;
				setActivateBlockBG(false);
				// All icons, option rows, arrows and backgrounds are hidden or reset to grade 1
				// before the second clip plays.
				resetCostumeIconImgs( false );
				resetBeforCostumeOptionLabels( false );
				resetBeforCostumeValueLabels( false );
				resetResultCostumeOptionLabels( false );
				resetResultCostumeValueLabels( false );
				resetResultCostumeOptionArrowSpr( false );
				resetCostumeBgSprs( 1 );
				activateCombineAnim( "Costume_recipe_ani01", true );
			break;

			case 8:
				reset();
			break;

			default:
			break;
		}
	}

	/// <summary>
	/// Inits the combine effect.
	/// </summary>
	private void initializeCombineEffect()
	{
		// Returns the effect to its idle look: particles off, the first clip stopped and the
		// second clip restarted.
		setOffParticles( false );

		activateCombineAnim( "Costume_recipe_ani", false );
		activateCombineAnim( "Costume_recipe_ani01", true );

		setCombineBtnState( 0 );
		// Slots, icons and option rows are hidden, main and material backgrounds are shown at
		// grade 1, and the result background stays hidden.
		resetCostumeSlotItems( false );
		resetCostumeIconImgs( false );
		resetCostumeBgSprs( 1 );
		setActivateBlockBG( false );
		resetBeforCostumeOptionLabels( false );
		resetBeforCostumeValueLabels( false );
		resetResultCostumeOptionLabels( false );
		resetResultCostumeValueLabels( false );
		resetResultCostumeOptionArrowSpr( false );

		if( null != _scrollView )
		{
			_scrollView.Reset();
		}
	}

	private void resetCostumeSlotItems( bool isActive )
	{
		// Null entries are skipped, so a slot left unassigned in the inspector is tolerated here.
		for( int i = 0; i < _costumeSlotItem.Length; i++ )
		{
			if( null == _costumeSlotItem[i] )
				continue;

			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, _costumeSlotItem[i].gameObject );
		}
	}

	private void resetCostumeIconImgs( bool isActive )
	{
		for( int i = 0; i < _costumeSprIcon.Length; i++ )
		{
			if( null == _costumeSprIcon[i] )
				continue;
			
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, _costumeSprIcon[i].gameObject );
		}
	}

	/// <summary>
	/// The result slot's background is hidden and the others are shown after each gets the same
	/// grade.
	/// </summary>
	private void resetCostumeBgSprs( int grade )
	{
		for( int i = 0; i < _costumeSprBg.Length; i++ )
		{
			if( null == _costumeSprBg[i] )
				continue;

			setCostumeBgSpr( i, grade );

			if( UtilitySetting.COSTUME_COMBINE_REGIST_RESULT_SLOT_INDEX == i )
			{
				
				// setCostumeBgSpr has already hidden the result slot; this keeps the rule explicit
				// for every slot index.
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, _costumeSprBg[i].gameObject );
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _costumeSprBg[i].gameObject );
			}
		}
	}

	/// <summary>
	/// Setups the active combine effect.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setActivateCombineEffect( bool isActive )
	{
		// Toggles the whole effect object; not called by any method shown here.
		if( null == _effectAnim )
			return;

		UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, _effectAnim.gameObject );
	}

	/// <summary>
	/// Acts the combine animation.
	/// </summary>
	private void activateCombineAnim( string animName, bool isActive )
	{
		if( null == _effectAnim )
			return;

		// Does nothing until initialize() has added the clips.
		if( 0 >= _effectAnim.GetClipCount() )
			return;

		if( false == isActive )
		{
			_effectAnim.Stop( animName );
		}
		else
		{
			// A clip that is already playing is stopped first, so Play restarts it from the
			// beginning.
			if( _effectAnim.IsPlaying( animName ) )
			{
				_effectAnim.Stop( animName );
			}

			_effectAnim.Play( animName );
		}
	}

	/// <summary>
	/// Sets the off particles.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setOffParticles( bool isActive )
	{
		// Only toggles the particle objects; the particle systems are not started or stopped
		// themselves.
		if( null == _effectParticles )
			return;

		for( int i = 0; i < _effectParticles.Length; i++ )
		{
			if( null == _effectParticles[i] )
				continue;

			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, _effectParticles[i].gameObject );
		}
	}

	/// <summary>
	/// Sets the state of the combine button.
	/// </summary>
	/// <param name="step">Step.</param>
	private void setCombineBtnState( int step )
	{
		// State 0 sets gray only, 1 sets white and enables clicks, and 2 or any other value sets
		// red and disables clicks.
		if( null == _combineBtnSpr )
			return;

		// The current color is read first only to initialise the local; every case overwrites it.
		Color sprColor = _combineBtnSpr.color;
		switch( step )
		{
			case 0:
				sprColor = Color.gray;
				break;

			case 1:
				sprColor = Color.white;
				setActiveCombineBtnCollider( true );
				break;

			case 2:
			default:
				sprColor = Color.red;
				setActiveCombineBtnCollider( false );
				break;
		}


		_combineBtnSpr.color = sprColor;
	}

	/// <summary>
	/// Setups the active combine button collider.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setActiveCombineBtnCollider( bool isActive )
	{
		if( null == _combineBtnCollider )
			return;

		_combineBtnCollider.enabled = isActive;
	}

	/// <summary>
	/// Sets the combine cost.
	/// </summary>
	private void setCombineCost()
	{
		if( null == _combineCostLabel )
			return;

		// The "n0" format adds group separators and no decimals; for example, a cost of 15000
		// shows as 15,000 in a culture that uses commas.
		_combineCostLabel.text = string.Format( "{0:n0}", UtilitySetting.COSTUME_COMBINE_COST );
	}

	/// <summary>
	/// Determines whether this instance is possible to registerd the specified slotIndex wishRegisterItemIndex.
	/// </summary>
	/// <returns><c>true</c> if this instance is possible to registerd the specified slotIndex wishRegisterItemIndex; otherwise, <c>false</c>.</returns>
	/// <param name="slotIndex">Slot index.</param>
	/// <param name="wishRegisterItemIndex">Wish register item index.</param>
	private bool isPossibleToRegisterd( int slotIndex, int wishRegisterItemIndex, int wishRegisterInvenInfoIndex )
	{
		// Returns false when the slot array is missing.
		if( null == _registerdCombineItemInfoIndexs )
			return false;

		for( int i = 0; i < _registerdCombineItemInfoIndexs.Length; i++ )
		{
			if( null == _registerdCombineItemInfoIndexs[i] )
				continue;


			// Only the inventory index is compared, so two different inventory entries of the same
			// item kind may fill both slots. slotIndex and wishRegisterItemIndex do not affect the
			// result.
			if( _registerdCombineItemInfoIndexs[i].inventoryInfoIndex == wishRegisterInvenInfoIndex )
				return false;
		}

		return true;
	}

	/// <summary>
	/// Determines whether this instance is possible to combine.
	/// </summary>
	/// <returns><c>true</c> if this instance is possible to combine; otherwise, <c>false</c>.</returns>
	private bool isPossibleToCombine()
	{
		if (null == _registerdCombineItemInfoIndexs)
			return false;

		for( int i = 0; i < _registerdCombineItemInfoIndexs.Length; i++ )
		{
			if( null == _registerdCombineItemInfoIndexs[i] )
				continue;

			// Both entries must be fully filled; a single -1 in either index of either slot blocks
			// the combine.
			if( _registerdCombineItemInfoIndexs[i].inventoryInfoIndex == -1 )
				return false;
			if( _registerdCombineItemInfoIndexs[i].inventoryInfoItemIndex == -1 )
				return false;
		}
		
		return true;
	}

	/// <summary>
	/// Sets the costume bg spr.
	/// </summary>
	/// <param name="costumeGrade">Costume grade.</param>
	private void setCostumeBgSpr( int costumeBgSlotIndex, int costumeGrade )
	{
		if( null == _costumeSprBg )
			return;

		// Out-of-range slot indexes are ignored rather than throwing.
		if( _costumeSprBg.Length <= costumeBgSlotIndex )
			return;

		if( null == _costumeSprBg[costumeBgSlotIndex] )
			return;

		// The grade (an option count, or 1 when cleared) selects the background sprite in
		// UtilitySetting.
		UtilitySetting.SetCostumeGradeBgSpr( _costumeSprBg[costumeBgSlotIndex], costumeGrade );

		// The result background is hidden whenever its grade is set, so only resetCostumeBgSprs or
		// a direct activation would show it.
		if( UtilitySetting.COSTUME_COMBINE_REGIST_RESULT_SLOT_INDEX == costumeBgSlotIndex )
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, _costumeSprBg[costumeBgSlotIndex].gameObject );
	}

	/// <summary>
	/// Setups the active block BG.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setActivateBlockBG( bool isActive )
	{
		if( null == _blockBG )
			return;

		UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, _blockBG.gameObject );
	}

	/// <summary>
	/// The four reset helpers below only show or hide objects; they never clear text.
	/// </summary>
	private void resetBeforCostumeOptionLabels( bool isActive )
	{
		if( null == _beforCostumeOptionLabels )
			return;

		for( int i = 0 ; i < _beforCostumeOptionLabels.Length; i++ )
		{
			if( null == _beforCostumeOptionLabels[i] )
				continue;

			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, _beforCostumeOptionLabels[i].gameObject );
		}
	}

	private void resetBeforCostumeValueLabels( bool isActive )
	{
		if( null == _beforCostumeOptionValues )
			return;
		
		for( int i = 0; i < _beforCostumeOptionValues.Length; i++ )
		{
			if( null == _beforCostumeOptionValues[i] )
				continue;
			
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, _beforCostumeOptionValues[i].gameObject );
		}
	}

	private void resetResultCostumeOptionLabels( bool isActive )
	{
		if( null == _resultCostumeOptionLabels )
			return;

		for( int i = 0; i < _resultCostumeOptionLabels.Length; i++ )
		{
			if( null == _resultCostumeOptionLabels[i] )
				continue;
			
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, _resultCostumeOptionLabels[i].gameObject );
		}
	}

	private void resetResultCostumeValueLabels( bool isActive )
	{
		if( null == _resultCostumeOptionValues )
			return;
		
		for( int i = 0; i < _resultCostumeOptionValues.Length; i++ )
		{
			if( null == _resultCostumeOptionValues[i] )
				continue;
			
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, _resultCostumeOptionValues[i].gameObject );
		}
	}

	/// <summary>
	/// type 0 writes the "befor" value labels; any other type writes the "result" value labels and
	/// shows their arrows.
	/// </summary>
	private void setCostumeOptionLabels( int itemIndex, int itemExp, int itemImprove, UILabel[] label, int type )
	{
		if( null == label )
			return;

		// The table is cleared on every call, so options left over from a previously shown item do
		// not carry into this one.
		for( int i = 0 ; i < _optionTypes.Length; i++ )
		{
			_optionTypes[i] = -1;
		}

		if( 0 < _dataObj.GetCostumeAttackPowerUp( itemIndex, itemExp ) )
		{
			_optionTypes[0] = 0;
		}
		if( 0 < _dataObj.GetCostumeDefensePowerUp( itemIndex, itemExp ) )
		{
			_optionTypes[1] = 1;
		}
		// A life bonus of exactly 1 yields one life row, and exactly 2 yields two rows (kinds 2
		// and 3). Any other value yields none, and mana follows the same rule with kinds 4 and 5.
		if( 1f == _dataObj.GetCostumeLifeUp(itemIndex, itemExp) )
		{
			_optionTypes[2] = 2;
		}
		if( 2f == _dataObj.GetCostumeLifeUp(itemIndex, itemExp) )
		{
			_optionTypes[2] = 2;
			_optionTypes[3] = 3;
		}
		if( 1f == _dataObj.GetCostumeManaUp( itemIndex, itemExp ) )
		{
			_optionTypes[4] = 4;
		}
		if( 2f == _dataObj.GetCostumeManaUp( itemIndex, itemExp ) )
		{
			_optionTypes[4] = 4;
			_optionTypes[5] = 5;
		}
		if( 0 < _dataObj.GetCostumeAttackSuccessUp( itemIndex, itemExp ) )
		{
			_optionTypes[6] = 6;
		}
		if( 0 < _dataObj.GetCostumeAttackBlockUp( itemIndex, itemExp ) )
		{
			_optionTypes[7] = 7;
		}
		if( 0 < _dataObj.GetCostumeElementAttackPowerUp( itemIndex, itemExp ) )
		{
			_optionTypes[8] = 8;
		}
		if( 0 < _dataObj.GetCostumeElementDefensePowerUp( itemIndex, itemExp ) )
		{
			_optionTypes[9] = 9;
		}

		// Rows are packed into consecutive labels in option-kind order, skipping absent kinds. For
		// example, attack > 0 and a life bonus of 2 give table [0,-1,2,3,-1,…], so labels 0, 1 and
		// 2 show message 123, 102 and 102.
		int currSettedLabelCount = 0;
		for( int i = 0; i < _optionTypes.Length; i++ )
		{
			// Options beyond the number of labels are dropped; the value and arrow arrays are
			// indexed by the same counter.
			if( currSettedLabelCount >= label.Length )
				break;

			// The counter is only incremented for present options, because continue skips the
			// increment at the end of the loop.
			if( _optionTypes[i] == -1 )
				continue;


			if( _optionTypes[i] == 0 )
			{
				label[currSettedLabelCount].text = _dataObj.GET_MESSAGE( 123 );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, label[currSettedLabelCount].gameObject );

				if( 0 == type )
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _beforCostumeOptionValues[ currSettedLabelCount ], true );
				}
				else
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _resultCostumeOptionValues[ currSettedLabelCount ], true );

					if( null != _resultCostumeOptionArrowSpr[ currSettedLabelCount ] )
						UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _resultCostumeOptionArrowSpr[ currSettedLabelCount ].gameObject );
				}
			}

			if( _optionTypes[i] == 1 )
			{
				label[currSettedLabelCount].text = _dataObj.GET_MESSAGE( 151 );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, label[currSettedLabelCount].gameObject );
				
				if( 0 == type )
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _beforCostumeOptionValues[ currSettedLabelCount ], true );
				}
				else
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _resultCostumeOptionValues[ currSettedLabelCount ], true );

					if( null != _resultCostumeOptionArrowSpr[ currSettedLabelCount ] )
						UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _resultCostumeOptionArrowSpr[ currSettedLabelCount ].gameObject );
				}
			}

			if( _optionTypes[i] == 2 )
			{
				label[currSettedLabelCount].text = _dataObj.GET_MESSAGE( 102 );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, label[currSettedLabelCount].gameObject );
				
				if( 0 == type )
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _beforCostumeOptionValues[ currSettedLabelCount ], true );
				}
				else
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _resultCostumeOptionValues[ currSettedLabelCount ], true );

					if( null != _resultCostumeOptionArrowSpr[ currSettedLabelCount ] )
						UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _resultCostumeOptionArrowSpr[ currSettedLabelCount ].gameObject );
				}
			}

			if( _optionTypes[i] == 3 )
			{
				// The second life row reuses the life caption (message 102); setCostumeValueLabels
				// splits the value between the two rows.
				label[currSettedLabelCount].text = _dataObj.GET_MESSAGE( 102 );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, label[currSettedLabelCount].gameObject );
				
				if( 0 == type )
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _beforCostumeOptionValues[ currSettedLabelCount ], true );
				}
				else
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _resultCostumeOptionValues[ currSettedLabelCount ], true );

					if( null != _resultCostumeOptionArrowSpr[ currSettedLabelCount ] )
						UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _resultCostumeOptionArrowSpr[ currSettedLabelCount ].gameObject );
				}
			}

			if( _optionTypes[i] == 4 )
			{
				label[currSettedLabelCount].text = _dataObj.GET_MESSAGE( 103 );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, label[currSettedLabelCount].gameObject );
				
				if( 0 == type )
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _beforCostumeOptionValues[ currSettedLabelCount ], true );
				}
				else
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _resultCostumeOptionValues[ currSettedLabelCount ], true );

					if( null != _resultCostumeOptionArrowSpr[ currSettedLabelCount ] )
						UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _resultCostumeOptionArrowSpr[ currSettedLabelCount ].gameObject );
				}
			}

			if( _optionTypes[i] == 5 )
			{
				// The second mana row reuses the mana caption (message 103), as the second life
				// row does.
				label[currSettedLabelCount].text = _dataObj.GET_MESSAGE( 103 );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, label[currSettedLabelCount].gameObject );
				
				if( 0 == type )
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _beforCostumeOptionValues[ currSettedLabelCount ], true );
				}
				else
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _resultCostumeOptionValues[ currSettedLabelCount ], true );

					if( null != _resultCostumeOptionArrowSpr[ currSettedLabelCount ] )
						UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _resultCostumeOptionArrowSpr[ currSettedLabelCount ].gameObject );
				}
			}

			if( _optionTypes[i] == 6 )
			{
				label[currSettedLabelCount].text = _dataObj.GET_MESSAGE( 124 );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, label[currSettedLabelCount].gameObject );
				
				if( 0 == type )
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _beforCostumeOptionValues[ currSettedLabelCount ], true );
				}
				else
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _resultCostumeOptionValues[ currSettedLabelCount ], true );

					if( null != _resultCostumeOptionArrowSpr[ currSettedLabelCount ] )
						UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _resultCostumeOptionArrowSpr[ currSettedLabelCount ].gameObject );
				}
			}

			if( _optionTypes[i] == 7 )
			{
				label[currSettedLabelCount].text = _dataObj.GET_MESSAGE( 152 );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, label[currSettedLabelCount].gameObject );
				
				if( 0 == type )
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _beforCostumeOptionValues[ currSettedLabelCount ], true );
				}
				else
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _resultCostumeOptionValues[ currSettedLabelCount ], true );

					if( null != _resultCostumeOptionArrowSpr[ currSettedLabelCount ] )
						UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _resultCostumeOptionArrowSpr[ currSettedLabelCount ].gameObject );
				}
			}

			if( _optionTypes[i] == 8 )
			{
				label[currSettedLabelCount].text = _dataObj.GET_MESSAGE( 153 );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, label[currSettedLabelCount].gameObject );
				
				if( 0 == type )
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _beforCostumeOptionValues[ currSettedLabelCount ], true );
				}
				else
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _resultCostumeOptionValues[ currSettedLabelCount ], true );

					if( null != _resultCostumeOptionArrowSpr[ currSettedLabelCount ] )
						UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _resultCostumeOptionArrowSpr[ currSettedLabelCount ].gameObject );
				}
			}

			if( _optionTypes[i] == 9 )
			{
				label[currSettedLabelCount].text = _dataObj.GET_MESSAGE( 154 );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, label[currSettedLabelCount].gameObject );

				if( 0 == type )
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _beforCostumeOptionValues[ currSettedLabelCount ], true );
				}
				else
				{
					setCostumeValueLabels( itemIndex, itemExp, itemImprove, _optionTypes[i], _resultCostumeOptionValues[ currSettedLabelCount ], true );

					if( null != _resultCostumeOptionArrowSpr[ currSettedLabelCount ] )
						UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, _resultCostumeOptionArrowSpr[ currSettedLabelCount ].gameObject );
				}
			}

			// Each present option consumes exactly one label, whichever of the ten branches
			// matched.
			currSettedLabelCount++;
		}

	}

	/// <summary>
	/// index is an option kind from _optionTypes. Kinds outside 0–9 leave the label untouched.
	/// </summary>
	private void setCostumeValueLabels( int itemIndex, int itemExp, int itemImprove, int index, UILabel label, bool isActive )
	{
		if( null == label )
			return;


		switch( index )
		{
			case 0:
				label.text = string.Format( "{0:n0}", _dataObj.Get_CostumeAttackPower( itemIndex, itemExp, itemImprove ) );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, label.gameObject );
			break;
			
			case 1:
				label.text = string.Format( "{0:n0}", _dataObj.Get_CostumeDefense( itemIndex, itemExp, itemImprove ) );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, label.gameObject );
			break;
			
			case 2:
			case 3:
				// With a bonus of 2 the total is shown half in each of the two rows. For example,
				// a life total of 300 displays as 150 in row 2 and 150 in row 3.
				if( 2f == _dataObj.GetCostumeLifeUp( itemIndex, itemExp) )
				{
					// The halved float is formatted with "n0", so any fraction is rounded away in
					// the display.
					label.text = string.Format( "{0:n0}", _dataObj.Get_CostumeLife( itemIndex, itemExp, itemImprove ) * 0.5f );
				}
				else
				{
					label.text = string.Format( "{0:n0}", _dataObj.Get_CostumeLife( itemIndex, itemExp, itemImprove ) );
				}
				
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, label.gameObject );
			break;
			
			case 4:
			case 5:
				// Mana uses the same halving as life when its bonus is exactly 2.
				if( 2f == _dataObj.GetCostumeManaUp( itemIndex, itemExp) )
				{
					label.text = string.Format( "{0:n0}", _dataObj.Get_CostumeMana( itemIndex, itemExp, itemImprove ) * 0.5f );
				}
				else
				{
					label.text = string.Format( "{0:n0}", _dataObj.Get_CostumeMana( itemIndex, itemExp, itemImprove ) );
				}
				
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, label.gameObject );
			break;
			
			case 6:
				label.text = string.Format( "{0:n0}", _dataObj.Get_CostumeAttackSuccess( itemIndex, itemExp, itemImprove ) );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, label.gameObject );
			break;
			
			case 7:
				label.text = string.Format( "{0:n0}", _dataObj.Get_CostumeAttackBlock( itemIndex, itemExp, itemImprove ) );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, label.gameObject );
			break;
			
			case 8:
				label.text = string.Format( "{0:n0}", _dataObj.Get_CostumeElementAttackPower( itemIndex, itemExp, itemImprove ) );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, label.gameObject );
			break;
			
			case 9:
				label.text = string.Format( "{0:n0}", _dataObj.Get_CostumeElementDefensePower( itemIndex, itemExp, itemImprove ) );
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, label.gameObject );
			break;
		}
	}

	/// <summary>
	/// Only hides or shows arrows; setCostumeOptionLabels turns them on row by row for the result
	/// item.
	/// </summary>
	private void resetResultCostumeOptionArrowSpr( bool isActive )
	{
		if( null == _resultCostumeOptionArrowSpr )
			return;


		for( int i = 0; i < _resultCostumeOptionArrowSpr.Length; i++ )
		{
			if( null == _resultCostumeOptionArrowSpr[i] )
				continue;

			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, _resultCostumeOptionArrowSpr[i].gameObject );
		}
	}
}
