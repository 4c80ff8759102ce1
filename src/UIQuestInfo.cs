/*
 * Drives a quest panel with two views: a shortcut view holding a title and a goal line, and a
 * speech view that pages NPC dialogue and offers accept, complete, continue and exit buttons plus
 * five reward slots. Which quest is shown comes from the current avatar's mQuestInfo and mTribe,
 * looked up in S03_DATA_OBJECT into currQuestingStartIndex and currQuestingType. Most public
 * methods read those two fields, so Initialize or Reset has to fill them before the panel is
 * drawn. Player actions send T_QUEST codes through S02_NETWORK_OBJECT, and UpdateData takes
 * work-sort codes that show data messages and may redraw. Goals are reached by handing a zone, a
 * target and a position to the global auto-move through setAutoMove.
 */
using UnityEngine;

public class UIQuestInfo : MonoBehaviour
{

	// Quest Label;
	public UILabel TitleLabel;

	public UILabel DescriptionLabel;

	// Parent Root;
	public Transform ShortcutInfoRoot;

	/// <summary>
	/// Root of the paged speech view; SetActivate reads its active state to decide whether the view
	/// is closed through OnClickQuestExit or just hidden.
	/// </summary>
	public Transform SpeechInfoRoot;


	// Quest Button
	public Transform AcceptingBtnObj;

	public Transform CompleteBtnObj;

	public Transform ContinueSpeechBtnObj;

	public Transform ExitBtnObj;

	// Detaile Quest Infomation.

	public UILabel NPCNameLabel;

	/// <summary>
	/// Dialogue pages; showCurrDescPage shows only the one at currDescPageIndex, and
	/// OnClickSetNextPage moves through indices 0, 1 and 2, so page 2 is the last one the code
	/// steps to.
	/// </summary>
	public GameObject []DescRoots;

	/// <summary>
	/// One label per speech line; its length sets how many 1-based lines the set*DescLabel methods
	/// fetch and the get*DescLimit methods count.
	/// </summary>
	public UILabel []NPCDescriptionLabel;

	public UISprite questInfoIconSpr;
	/// <summary>
	/// Reward slots filled by setReward at indices 0 to 4, so setDetaileQuestInfo needs at least
	/// five entries; reset and initialize zero each slot.
	/// </summary>
	public UIQuestReward[] questReward;

	// Member
	private int currQuestInfoStep = 0;

	/// <summary>
	/// Data index of the quest shown; 0 makes SetActivate report that no quest is left and makes
	/// findPossibleToProceedQuest look the next one up again.
	/// </summary>
	private int currQuestingStartIndex = 0;
	/// <summary>
	/// Type from the data table for currQuestingStartIndex; it picks the completion rule and the
	/// branch in SetActiveDetaileInfo, while doAct and the goal text switch on mQuestInfo[2]
	/// instead.
	/// </summary>
	private int currQuestingType       = 0;

	/// <summary>
	/// Last target handed to auto-move; setDetaileQuestInfo passes it on to the NPC actor picker,
	/// and reset puts it back to zero.
	/// </summary>
	private Vector3 destinationPos = Vector3.zero;

	/// <summary>
	/// Page shown in the speech view; 2 counts as all lines shown and is the page on which the
	/// accept, complete and exit buttons appear.
	/// </summary>
	private int currDescPageIndex = 0;
	/// <summary>
	/// Count of non-empty speech lines for the stage, set in OnClickQuestAction; OnClickSetNextPage
	/// only stops on page 1 when it is 7 or more.
	/// </summary>
	private int currDescPageLimit = 0;

	/// <summary>
	/// Runs each frame while the shortcut view is up and mQuestInfo[1] is nonzero, rewriting the
	/// title and goal text for types 1, 2 and 5 so kill and item counts stay current; other types
	/// keep the text last set by SetActivate or SetActiveVisible. ShortcutInfoRoot is read here
	/// without a null check, so it must be assigned.
	/// </summary>
	private void Update()
	{
		// for monster and etc hunt mission
		if ( ShortcutInfoRoot.gameObject.activeSelf && S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] != 0 )
		{
			// 몬스터 및 기타를 사냥해야하는 미션이면
			if( currQuestingType == 1 || currQuestingType == 2 || currQuestingType == 5 )
			{
				setTitleLabel(  S03_DATA_OBJECT.Instance.GET_SUBJECT_WITH_QUEST_DATA( currQuestingStartIndex ) );
				
				string tDesc = getCurrQuestTypeDesc( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 2 ] ); 
			
				setDescLabel( tDesc );
			
			}//if end.
		}
	}

	/// <summary>
	/// Clears the labels and rewards, then loads the quest and its step. With mQuestInfo[1]
	/// nonzero, the index comes from the avatar's tribe (1 to 3) and mQuestInfo[0]; any other tribe
	/// leaves both fields as they were. The step becomes mQuestInfo[1] + 1 when the completion rule
	/// already holds, so with mQuestInfo[1] = 1 and the goal met the step is 2, otherwise 1. With
	/// mQuestInfo[1] zero, Reset loads the next quest instead.
	/// </summary>
	public void Initialize()
	{
		initialize();

		if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] != 0 )
		{
			switch( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] )
			{
				case 1:
					if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] == 0 )
					{
						currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(  S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 1 );
						currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
					}
					else
					{
						currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(  S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] );
						currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
					}
				break;

				case 2:
					if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] == 0 )
					{
						currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(  S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 1 );
						currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
					}
					else
					{
						currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(  S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] );
						currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
					}
				break;

				case 3:
					if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] == 0 )
					{
						currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(  S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 1 );
						currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
					}
					else
					{
						currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(  S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] );
						currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
					}
				break;
			}

			bool check = getCompleteConditionCurrQuest( currQuestingType );

			if( check == true )
			{
				currQuestInfoStep = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] + 1;
			}
			else
			{
				currQuestInfoStep = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ];
			}
		}
		else
		{
			// No quest is in progress, so the next quest is looked up from mQuestInfo[0] + 1
			// instead.
			// A quest's auto-move under way into this zone keeps its flag, so its talk opens when
			// the avatar reaches the NPC here.
			bool isQuestPurpose = S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE && S01_GLOBAL_OBJECT.Instance.IsCurrQuestPurpose;

			// Reset ends in reset, which sets IsCurrQuestPurpose to false, so the flag is read
			// before this call and written back after it.
			Reset();

			S01_GLOBAL_OBJECT.Instance.IsCurrQuestPurpose = isQuestPurpose;
		}
	}

	/// <summary>
	/// Redraws the shortcut view and shows or hides it. Two early exits each end in reset: a
	/// not-started quest the level check refuses, and a zero quest index. The page index restarts
	/// at 0, and the text comes from the first call speech before acceptance or from the goal text
	/// once a quest is under way. An open speech view is closed through OnClickQuestExit; otherwise
	/// it is simply hidden.
	/// </summary>
	public void SetActivate( bool isActive )
	{
		// When mQuestInfo[1] is 0 the level check runs and can fill a zero currQuestingStartIndex,
		// which is why it comes before the zero check below.
		if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] ==  0 && IsPossibleToQuestProceed() == false )
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( " 요구 레벨이 부족하여 임무를 진행 할 수 없습니다. ", Color.red );

			reset();

			return;
		}

		if( currQuestingStartIndex == 0 )
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( " 더이상 임무가 없습니다. ", Color.red );

			reset();

			return;
		}
		
		bool check = getCompleteConditionCurrQuest( currQuestingType );
		
		currDescPageIndex = 0;
		
		if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] == 0 )
		{	
			setTitleLabel( S03_DATA_OBJECT.Instance.GET_SUBJECT_WITH_QUEST_DATA( currQuestingStartIndex ) );
			
			setDescLabel( S03_DATA_OBJECT.Instance.GET_CALL_SPEECH_WITH_QUEST_DATA( currQuestingStartIndex, 1 ) );
		}
		else
		{
			setTitleLabel( S03_DATA_OBJECT.Instance.GET_SUBJECT_WITH_QUEST_DATA( currQuestingStartIndex ) );
			
			string tDesc = getCurrQuestTypeDesc( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 2 ] ); 
			
			setDescLabel( tDesc );
		}
		
		if( SpeechInfoRoot.gameObject.activeSelf )
		{
			OnClickQuestExit();
		}
		else
		{
			setActiveDetaileInfo( false );
		}

		// setActive below does not use its argument and only switches this object on, so a false
		// isActive hides only the shortcut root here.
		setShortcutQuestInfo( isActive );

		setActive( isActive );
	}

	/// <summary>
	/// Starts auto-move toward the next goal and sets currDescPageLimit for the speech that will be
	/// paged there. Step 0 heads to the start NPC with the start-speech line count; later steps
	/// pick a process or success count and hand off to doAct.
	/// </summary>
	public void OnClickQuestAction()
	{
		int npcZoneNumber = -1;

		int npcIndex      = -1;
		
		if( IsPossibleToQuestProceed() == false )
		{
			
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( " 요구 레벨이 부족하여 임무를 진행 할 수 없습니다. ", Color.red );
			
			reset();
			
			return;
		}

		if( currQuestInfoStep == 0 )
		{
			npcZoneNumber   = S03_DATA_OBJECT.Instance.GET_START_NPC_ZONE_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
			npcIndex        = S03_DATA_OBJECT.Instance.GET_START_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
			currDescPageLimit = getStartDescLimit();


			// Zero stays as the target when Npcs is null or no scene NPC has the start NPC's
			// index; the first match wins.
			Vector3 tNpcPos = Vector3.zero;

			if( InGameManager.Instance.Npcs != null )
			{
				for( int i=0;i<InGameManager.Instance.Npcs.Length;i++ )
				{
					if( npcIndex == InGameManager.Instance.Npcs[ i ].NpcInfo.mIndex )
					{
						tNpcPos = InGameManager.Instance.Npcs[ i ].GetCoord1();
						break;
					}
				}
			}

			setAutoMove( npcZoneNumber , npcIndex , (int)PURPOSE_TYPE.NPC , tNpcPos );
		}
		else
		{
			if( currQuestInfoStep == 1 )
			{
				// A quest with no process speech falls back to the success speech count, e.g. 0
				// process lines and 3 success lines give a limit of 3.
				currDescPageLimit = getProcessDescLimit();
				
				if( currDescPageLimit == 0 )
				{
					currDescPageLimit = getEndDescLimit();
				}
			}
			else if( currQuestInfoStep == 2 )
			{
				currDescPageLimit = getEndDescLimit();
			}

			// doAct switches on mQuestInfo[2], while the completion checks inside it use
			// currQuestingType.
			doAct( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 2 ] );
		}
	}

	/// <summary>
	/// Refuses acceptance when the avatar level is below the quest's level, then sends T_QUEST(1)
	/// and sets currQuestInfoStep to 1 at once, without waiting; UpdateData code 2 puts it back to
	/// 0.
	/// </summary>
	public void OnClickQuestAccepting()
	{
		if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA( currQuestingStartIndex ) )
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( " 요구 레벨이 부족하여 임무를 진행 할 수 없습니다. ", Color.red );

			return;
		}

		S02_NETWORK_OBJECT.Instance.T_QUEST( 1 );
		
		currQuestInfoStep =  1;
	}
	
	/// <summary>
	/// Sends T_QUEST(3) and zeroes the quest fields before Reset; with the index at 0, Reset's
	/// proceed check looks up the quest after mQuestInfo[0] again as long as GetpossibleNextQuest
	/// passes.
	/// </summary>
	public void OnClickCompleteQuest()
	{
		S02_NETWORK_OBJECT.Instance.T_QUEST( 3 );

		currQuestingStartIndex = 0;
		currQuestingType       = 0;

		currQuestInfoStep =  0;

		Reset();
	}

	// 대화 스크립트를 구성하는 페이지 넘김.
	public void OnClickSetNextPage()
	{
		// Page steps: from 0, a limit below 7 jumps straight to 2 and a limit of 7 or more goes to
		// 1; from 1 either limit test leads to 2; at 2 nothing changes. With a limit of 4 one
		// click moves 0 to 2; with 8, two clicks move 0 to 1 to 2. setDetaileQuestInfo then
		// redraws with the new page.
		if( currDescPageIndex == 0 && 7 > currDescPageLimit )
		{
			currDescPageIndex = 2;
		}
		else if( currDescPageIndex == 0 && 1 < currDescPageLimit )
		{
			currDescPageIndex++;
		}

		else if( currDescPageIndex == 1 && 6 < currDescPageLimit )
		{
			currDescPageIndex++;
		}
		else if( currDescPageIndex == 1 && 7 > currDescPageLimit )
		{
			currDescPageIndex = 2;
		}

		setDetaileQuestInfo();
	}
	

	/// <summary>
	/// Closes the speech view and clears its pages, rewards, target and quest-purpose flag through
	/// reset; the quest index, type and step stay.
	/// </summary>
	public void OnClickQuestExit()
	{
		reset();
	}

	/// <summary>
	/// Handles a work-sort code. Codes 1 to 6 each pick a data message by id and a colour; codes 2,
	/// 4 and 6 also redraw through SetActivate(true), and 2 and 6 clear state first. Codes 7 and 8
	/// only set the step to mQuestInfo[1] + 1 and show nothing, as does any other code. The message
	/// is shown only when it is not empty.
	/// </summary>
	public void UpdateData( int tWorkSort )
	{
		string message = string.Empty;
		Color color   = Color.white;
		
		switch( tWorkSort )
		{
			case 1: // 임무 수락 성공.
				message = S03_DATA_OBJECT.Instance.GET_MESSAGE( 452 ); 
				color   = Color.red;
			break;

			case 2: // 임무 수락 실패
				message = S03_DATA_OBJECT.Instance.GET_MESSAGE( 453 );
				color   = Color.black;
			
				// After a failed accept, the step goes back to 0 before the panel is redrawn.
				currQuestInfoStep = 0;

				// With the step at 0, the next OnClickQuestAction goes to the start NPC again.
				reset();

				SetActivate( true );
			break;

			case 3: // 임무 완료
				message = S03_DATA_OBJECT.Instance.GET_MESSAGE( 456 );
				color   = Color.red;
			break;
			
			case 4: //임무 완료 실패
				message = S03_DATA_OBJECT.Instance.GET_MESSAGE( 455 ); 
				color   = Color.black;
			
				SetActivate( true );
			break;
				
			case 5:
				message = S03_DATA_OBJECT.Instance.GET_MESSAGE( 457 );
				color   = Color.red;
			break;

			case 6: // 임무 스킵 실패
				message = S03_DATA_OBJECT.Instance.GET_MESSAGE( 454 );
				color   = Color.black;

				// Reset rather than reset: it also reloads the next quest index before SetActivate
				// draws it.
				Reset();

				SetActivate( true );
			break;

			case 7:
            case 8:
				currQuestInfoStep = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] + 1;
			break;
		}

		if( message != string.Empty )
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( message, color );
		}
	}

	/// <summary>
	/// Loads the quest after mQuestInfo[0] when the proceed check passes; for tribes 1 to 3 the
	/// index is looked up again here even if findPossibleToProceedQuest just filled it. When the
	/// check fails, the title and description take data messages 448 and 449 and the quest fields
	/// keep their values. The view state is then cleared through reset in both cases.
	/// </summary>
	public void Reset()
	{
		if( findPossibleToProceedQuest() ) // 가능 함.
		{
			switch( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] )
			{
				case 1:
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA( 
							S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 1 );

					currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
				break;

				case 2:
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA( 
							S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 1 );

					currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
				break;
				case 3:			
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA( 
							S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 1 );

					currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
				break;
			}
		}
		else
		{
			setTitleLabel( S03_DATA_OBJECT.Instance.GET_MESSAGE( 448 ) );

			setDescLabel( S03_DATA_OBJECT.Instance.GET_MESSAGE( 449 ) );
		}

		reset();
	}

	/// <summary>
	/// Thin wrapper that carries findPossibleToProceedQuest's side effect of filling a zero quest
	/// index.
	/// </summary>
	public bool IsPossibleToQuestProceed()
	{
		return findPossibleToProceedQuest();
	}

	/// <summary>
	/// Moves the step forward by quest type, draws the speech view for it, then shows or hides that
	/// view. Types 1, 2 and 5 go from 1 to 2; types 3 and 7 go from any nonzero step to 2; types 4
	/// and 6 go from 1 to 2 and also call setActive. Step 0 stays 0, and an unknown type skips
	/// drawing and only reaches the visibility calls. Step 2 makes OnClickQuestAction use the
	/// success speech count.
	/// </summary>
	public void SetActiveDetaileInfo( bool isActive )
	{

		switch( currQuestingType )
		{
			case 1:
			case 2:
			case 5:
				if( currQuestInfoStep == 0 )
				{
					currQuestInfoStep = 0;
					
					setDetaileQuestInfo();
				}
				else if( currQuestInfoStep == 1 )
				{
					currQuestInfoStep = 2;

					setDetaileQuestInfo();

				}
				else if( currQuestInfoStep == 2 )
				{
					setDetaileQuestInfo();
				}
			break;

			case 3:
			case 7:
				if( currQuestInfoStep == 0 )
				{
					setDetaileQuestInfo();
				}
				else
				{
					currQuestInfoStep = 2;

					setDetaileQuestInfo();
				}
			break;

			case 4:
			case 6:
				if( currQuestInfoStep == 0 )
				{
					currQuestInfoStep = 0;

					setDetaileQuestInfo();
				}
				else if( currQuestInfoStep == 1 )
				{
					currQuestInfoStep = 2;

					setDetaileQuestInfo();

					setActive( true );
				}
				else if( currQuestInfoStep == 2 )
				{
					currQuestInfoStep = 2;
					
					setDetaileQuestInfo();
				}
			break;
		}

		setActiveDetaileInfo( isActive );

		setActive( isActive );

	}

	/// <summary>
	/// Rewrites the shortcut text like SetActivate but without early exits: a not-started quest the
	/// level check refuses gets an empty title and a fixed description. Both labels are then shown
	/// or hidden with isACtive.
	/// </summary>
	public void SetActiveVisible( bool isACtive )
	{
		if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] == 0 )
		{
			if( IsPossibleToQuestProceed() == true )
			{
				setTitleLabel( S03_DATA_OBJECT.Instance.GET_SUBJECT_WITH_QUEST_DATA( currQuestingStartIndex ) );
			
				setDescLabel( S03_DATA_OBJECT.Instance.GET_CALL_SPEECH_WITH_QUEST_DATA( currQuestingStartIndex, 1 ) );
			}
			else
			{
				setTitleLabel( string.Empty );
				
				setDescLabel( "요구 레벨이 부족하여 임무를 진행 할 수 없습니다." );
			}
		}
		else
		{	
			setTitleLabel( S03_DATA_OBJECT.Instance.GET_SUBJECT_WITH_QUEST_DATA( currQuestingStartIndex ) );

			string tDesc = getCurrQuestTypeDesc( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 2 ] ); 

			setDescLabel( tDesc );
		}

		if( null != TitleLabel )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isACtive, TitleLabel.gameObject );
		}

		if( null != DescriptionLabel )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isACtive, DescriptionLabel.gameObject );
		}

		setActive( isACtive );
	}

	/// <summary>
	/// The icon is visible exactly when IsPossibleToQuestProceed returns true, and that call can
	/// also fill the quest index.
	/// </summary>
	public void UpdateQuestInfoIconState()
	{
		if( null != questInfoIconSpr )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( IsPossibleToQuestProceed(), questInfoIconSpr.gameObject );
		}
	}
	// Action	
	private void doAct( int questType )
	{
		// Picks an auto-move target by questType. Types 1, 2 and 5 head for the summon point while
		// the goal is unmet (target SOLUTION_1, zone SUMMONINFO_1, position SUMMONINFO_2 to 4 as
		// whole numbers, purpose MON) and for the end NPC once it is met. Types 4 and 6 head for
		// the process NPC, then the end NPC. Types 3 and 7 head for the end NPC in both cases. Any
		// other value does nothing.
		switch( questType )
		{
			case 1: // 몬스터 죽이기 01
			int summonNpcZone  = -1;
			int SummonNpcIndex = -1;
			
			int x = -1;
			int y = -1;
			int z = -1;
			
			bool isComplete = getCompleteConditionCurrQuest( currQuestingType );
			
			if( isComplete == false )
			{
				SummonNpcIndex = S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex );
				summonNpcZone  = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_1_WITH_QUEST_DATA( currQuestingStartIndex );
				x              = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_2_WITH_QUEST_DATA( currQuestingStartIndex );
				y              = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_3_WITH_QUEST_DATA( currQuestingStartIndex );
				z              = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_4_WITH_QUEST_DATA( currQuestingStartIndex );
			
				setAutoMove( summonNpcZone, SummonNpcIndex, (int)PURPOSE_TYPE.MON , new Vector3( x , y , z ) );
			}
			else
			{
				SummonNpcIndex = S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
				summonNpcZone  = S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );

				setAutoMove( summonNpcZone , SummonNpcIndex , (int)PURPOSE_TYPE.NPC , getNpcCoord( SummonNpcIndex ) );
			}


			break;

			case 2: // 아이템
			int questDestinationZoneNumber = -1;
			int questTargetIndex           = -1;
			
			int x1 = -1;
			int y1 = -1;
			int z1 = -1;
			
			bool isComplete2 = getCompleteConditionCurrQuest( currQuestingType );
			
			if( isComplete2 == false )
			{
				questTargetIndex           = S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex );
				questDestinationZoneNumber = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_1_WITH_QUEST_DATA( currQuestingStartIndex );
				x1 = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_2_WITH_QUEST_DATA( currQuestingStartIndex );
				y1 = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_3_WITH_QUEST_DATA( currQuestingStartIndex );
				z1 = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_4_WITH_QUEST_DATA( currQuestingStartIndex );
				
				setAutoMove( questDestinationZoneNumber , questTargetIndex , (int)PURPOSE_TYPE.MON , new Vector3( x1 , y1 , z1 ) );
			}
			else
			{
				questTargetIndex           = S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
				questDestinationZoneNumber = S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );	
				
				setAutoMove( questDestinationZoneNumber , questTargetIndex , (int)PURPOSE_TYPE.NPC , getNpcCoord( questTargetIndex ) );
			}
			
			break;

			case 3: // 아이템 완료
			int tEndNpcIndex = S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
			int tEndNpcZone  = S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
			
			// Scene NPC search as in getNpcCoord: zero when Npcs is null or nothing matches.
			Vector3 tBuyNpcPos = Vector3.zero;
			if( InGameManager.Instance.Npcs != null )
			{
				for( int i=0;i<InGameManager.Instance.Npcs.Length;i++ )
				{
					if( tEndNpcIndex == InGameManager.Instance.Npcs[ i ].NpcInfo.mIndex )
					{
						tBuyNpcPos = InGameManager.Instance.Npcs[ i ].GetCoord1();
						break;
					}
				}
			}
			
			setAutoMove( tEndNpcZone, tEndNpcIndex, (int)PURPOSE_TYPE.NPC , tBuyNpcPos );
			break;

			case 4:
			int tScenarioType   = -1;
			int questNpcZoneNum = -1;
			
			bool checkCompilCondition = getCompleteConditionCurrQuest( currQuestingType );
			
			if( checkCompilCondition == false )
			{
				tScenarioType   = S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );	
				questNpcZoneNum = S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_ZONE_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );	
			}
			else
			{
				tScenarioType   = S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
				questNpcZoneNum = S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
			}
			
			Vector3 tPos = Vector3.zero;
			
			if( InGameManager.Instance.Npcs != null )
			{
				for( int i=0;i<InGameManager.Instance.Npcs.Length;i++ )
				{
					if( tScenarioType == InGameManager.Instance.Npcs[ i ].NpcInfo.mIndex )
					{
						tPos = InGameManager.Instance.Npcs[ i ].GetCoord1();
						break;
					}
				}
			}
			
			setAutoMove( questNpcZoneNum, tScenarioType, (int)PURPOSE_TYPE.NPC , tPos );
			break;

			case 5: // 몬스터 죽이기 02
			int npcZone  = -1;
			int npcIndex = -1;
			
			int a = -1;
			int b = -1;
			int c = -1;
			
			bool isComplete3 = getCompleteConditionCurrQuest( currQuestingType );
			
			if( isComplete3 == false )
			{
				// Names are swapped against their contents here: npcZone holds SOLUTION_1 and
				// npcIndex holds SUMMONINFO_1. The call below passes npcIndex as the zone and
				// npcZone as the target, so the result matches case 1.
				npcZone  = S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex );
				npcIndex = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_1_WITH_QUEST_DATA( currQuestingStartIndex );
				a        = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_2_WITH_QUEST_DATA( currQuestingStartIndex );
				b        = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_3_WITH_QUEST_DATA( currQuestingStartIndex );
                c        = S03_DATA_OBJECT.Instance.GET_SUMMONINFO_4_WITH_QUEST_DATA( currQuestingStartIndex );
				setAutoMove( npcIndex , npcZone , (int)PURPOSE_TYPE.MON , new Vector3( a , b , c ) );
			}
			else
			{
				// Same swap: npcZone holds the end NPC number, which is why getNpcCoord receives
				// npcZone.
				npcZone  = S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
				npcIndex = S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );

				setAutoMove( npcIndex , npcZone , (int)PURPOSE_TYPE.NPC , getNpcCoord( npcZone ) );
			}

			break;

			case 6: // 아이템 교환
			int questNpcIndex = -1;
			int questNpcZone  = -1;
			
			bool isComplete4 = getCompleteConditionCurrQuest( currQuestingType );
			
			if( isComplete4 == false )
			{
				questNpcIndex = S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
				questNpcZone  = S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_ZONE_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
			}
			else
			{
				questNpcIndex = S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
				questNpcZone  = S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
			}

			Vector3 tDestPos = Vector3.zero;

			if( InGameManager.Instance.Npcs != null )
			{
				for( int i=0;i<InGameManager.Instance.Npcs.Length;i++ )
				{
					if( questNpcIndex == InGameManager.Instance.Npcs[ i ].NpcInfo.mIndex )
					{
						tDestPos = InGameManager.Instance.Npcs[ i ].GetCoord1();
						break;
					}
				}
			}

			setAutoMove( questNpcZone, questNpcIndex , (int)PURPOSE_TYPE.NPC , tDestPos );
			break;
			
			case 7: // 러닝 형 시나리오 - 팝업 형식의 말 걸기! => 자동으로 대화창....
			int tNpcIndex = S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
			int tNpcZone  = S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex );
			
			Vector3 tNpcPos = Vector3.zero;

			if( InGameManager.Instance.Npcs != null )
			{
				for( int i=0;i<InGameManager.Instance.Npcs.Length;i++ )
				{
					if( tNpcIndex == InGameManager.Instance.Npcs[ i ].NpcInfo.mIndex )
					{
						tNpcPos = InGameManager.Instance.Npcs[ i ].GetCoord1();
						break;
					}
				}
			}

			setAutoMove( tNpcZone, tNpcIndex, (int)PURPOSE_TYPE.NPC , tNpcPos );
			break;
		}
	}
	
	/// <summary>
	/// Refuses a zone or target of -1 with a red error message and changes nothing. Otherwise it
	/// marks the move as a quest purpose, keeps the position in destinationPos for
	/// setDetaileQuestInfo, and passes all of it to SET_AUTO_MOVE_INFO. Only -1 is refused; 0 and
	/// other values pass through.
	/// </summary>
	private void setAutoMove( int questDestinationZoneNumber , int questTargetIndex , int questTargetType , Vector3 destPos )
	{
		if( questDestinationZoneNumber == -1 )
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( " 현재 임무 데이터 목표 존 인덱스 에러 " , Color.red );
			return;
		}
		
		if( questTargetIndex == -1 )
		{	
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2( " 현재 임무 데이터 목표 인덱스 에러 " , Color.red );
			return;
		}
		
		S01_GLOBAL_OBJECT.Instance.IsCurrQuestPurpose = true;

		destinationPos = destPos;

		S01_GLOBAL_OBJECT.Instance.SET_AUTO_MOVE_INFO( true , questTargetType , questDestinationZoneNumber , questTargetIndex , destinationPos.x , destinationPos.y , destinationPos.z );
	}

	/// <summary>
	/// Builds the goal text for a type. Type 1 adds a progress line of mQuestInfo[4] over
	/// SOLUTION_2, e.g. 3 kills of 10 show (3/10). Type 2 shows 0 or 1 over 1, depending only on
	/// whether any inventory slot holds the SOLUTION_2 item. Types 3, 4 and 6 name items, 5 a
	/// monster and 7 the end NPC. Any other type gives an empty string.
	/// </summary>
	private string getCurrQuestTypeDesc( int type )
	{
		string desc = string.Empty;
		switch( type )
		{
		case 1: // 몬스터 처치! (특정 몬스터)
			desc = S03_DATA_OBJECT.Instance.GetMonsterName( S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex ) ) + 
						" 를 \n" + string.Format( "{0}마리 처치 하세요." , S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ));

			desc += string.Format( "\n 현재 처치 마리수 ({0}/{1})" , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 4 ] , S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ) );

			break;
			
		case 2: // 언제나 구해지는 아이템 - 토큰 떨어짐 !
			int currHaveCount = 0;

			for( int i=0;i<S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length;i++ )
			{
				// Slots whose index is 0 or less are skipped before the item comparison.
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex <= 0 ){ continue; }
				
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ) )
				{

					currHaveCount = 1;
					break;
				}
			}

			desc = S03_DATA_OBJECT.Instance.GetMonsterName( S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex ) ) + " 를 처치하여 \n";

			desc += S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA( S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ) ) + "를 회수 하세요.";
			desc += string.Format( "\n 현재 달성 개수 ({0}/1)" , currHaveCount );

			break;
			
		case 3: // 회상의 나무 - 떡갈잎을 전달하라!
			desc = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA( S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex ) ) + " 를 전달 해 주세요. ";	
			break;
			
		case 4: // 아이템 찾아오기 - 영명하신 분께 사랑을 전해라!
			desc = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA( S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex ) ) + " 를 받아와 주세요.";	
			break;
			
		case 5: // 몬스터 처치! ( 타입 몬스터 )
			desc = S03_DATA_OBJECT.Instance.GetMonsterName( S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex ) ) + " 를 처치 하세요.";
			break;

		case 6: // 아이템 교환!
			desc = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA( S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex ) ) + " 를 전달 해주고 \n" + 
					S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA( S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ) ) + "를 받아와 주세요. ";
			break;
			
		case 7:
			desc = S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA( S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex ) ) + " 를 만나세요. ";
			break;
		}
		
		return desc;
	}

	// Member Function.
	private bool findPossibleToProceedQuest()
	{
		// Only tribes 1 to 3 can pass; any other returns false. GetpossibleNextQuest is a first
		// gate. Before acceptance the level is compared against quest id mQuestInfo[0] plus 1, 251
		// or 501 for tribe 1, 2 or 3; e.g. tribe 2 with mQuestInfo[0] = 4 reads the level of id
		// 255. Once under way it uses mQuestInfo[0] with no offset. Past the gate, a zero
		// currQuestingStartIndex is filled from mQuestInfo[0] + 1 whether or not the level passes.
		bool isPossible = false;
		switch( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] )
		{
			case 1:
				if( GetpossibleNextQuest() == false )
				{
					return false;
				}
				
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] == 0 )
				{
					isPossible = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 1 );
				}
				else
				{
					isPossible = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] );
				}
				
				if( currQuestingStartIndex == 0 )
				{
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 1 );
					currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
				}
				
				break;
				
			case 2:
				if( GetpossibleNextQuest() == false )
				{
					return false;
				}
				
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] == 0 )
				{
					isPossible = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 251 );
				}
				else
				{
					isPossible = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] );
				}
				
				if( currQuestingStartIndex == 0 )
				{
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 1 );
					currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
				}	
				
				break;

			case 3:
				if( GetpossibleNextQuest() == false )
				{
					return false;
				}
				
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] == 0 )
				{
					isPossible = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 501 );
				}
				else
				{
					isPossible = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] );
				}
				
				if( currQuestingStartIndex == 0 )
				{
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[ 0 ] , S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 0 ] + 1 );
					currQuestingType       = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA( currQuestingStartIndex );
				}
				
				break;
		}
		
		return isPossible;
	}

	private bool getProcessTargetExist( int questIndex )
	{
		return S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA( questIndex ) > 0 ? true : false;
	}
	
	/// <summary>
	/// Sets up the speech view for the stage read from mQuestInfo[1] and the completion rule, not
	/// from currQuestInfoStep. Not started: start speech and start NPC name, with accept, exit and
	/// rewards on page 2. Under way and unmet: process speech, with exit on page 2. Met: success
	/// speech, with complete, exit and rewards on page 2. Continue shows before page 2, and in the
	/// unmet branch on page 2 as well.
	/// </summary>
	private void setDetaileQuestInfo()
	{
		// Only negative indices stop here; an index of 0 still draws.
		if( currQuestingStartIndex < 0 )
		{
			return;
		}
		
		string npcName = string.Empty;
		if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 1 ] == 0 ) // 진행되고 있지 않음.
		{
			// 완료 버튼을 감춘다.
			setActivateCompleteBtn( false );

			if( currDescPageIndex == 2 ) // 문구가 모두 출력되었다면
			{
				// 말하기 버튼을 감추고, 수락 버튼과 나가기 버튼을 노출 시킴.
				setActiveContinueSpeechBtn( false );

				setActivateAcceptingBtn( true );

				setActivateExitBtn( true );

				int reward_1_type  = S03_DATA_OBJECT.Instance.GET_REWARD_1_WITH_QUEST_DATA( currQuestingStartIndex , 1 );
				int reward_1_value = S03_DATA_OBJECT.Instance.GET_REWARD_1_WITH_QUEST_DATA( currQuestingStartIndex , 2 );
				int reward_1_count = S03_DATA_OBJECT.Instance.GET_REWARD_1_WITH_QUEST_DATA( currQuestingStartIndex , 3 );
				
				int reward_2_type  = S03_DATA_OBJECT.Instance.GET_REWARD_2_WITH_QUEST_DATA( currQuestingStartIndex , 1 );
				int reward_2_value = S03_DATA_OBJECT.Instance.GET_REWARD_2_WITH_QUEST_DATA( currQuestingStartIndex , 2 );
				int reward_2_count = S03_DATA_OBJECT.Instance.GET_REWARD_2_WITH_QUEST_DATA( currQuestingStartIndex , 3 );
				
				int reward_3_type  = S03_DATA_OBJECT.Instance.GET_REWARD_3_WITH_QUEST_DATA( currQuestingStartIndex , 1 );
				int reward_3_value = S03_DATA_OBJECT.Instance.GET_REWARD_3_WITH_QUEST_DATA( currQuestingStartIndex , 2 );
				int reward_3_count = S03_DATA_OBJECT.Instance.GET_REWARD_3_WITH_QUEST_DATA( currQuestingStartIndex , 3 );
				
				int reward_4_type  = S03_DATA_OBJECT.Instance.GET_REWARD_4_WITH_QUEST_DATA( currQuestingStartIndex , 1 );
				int reward_4_value = S03_DATA_OBJECT.Instance.GET_REWARD_4_WITH_QUEST_DATA( currQuestingStartIndex , 2 );
				int reward_4_count = S03_DATA_OBJECT.Instance.GET_REWARD_4_WITH_QUEST_DATA( currQuestingStartIndex , 3 );
				
				int reward_5_type  = S03_DATA_OBJECT.Instance.GET_REWARD_5_WITH_QUEST_DATA( currQuestingStartIndex , 1 );
				int reward_5_value = S03_DATA_OBJECT.Instance.GET_REWARD_5_WITH_QUEST_DATA( currQuestingStartIndex , 2 );
				int reward_5_count = S03_DATA_OBJECT.Instance.GET_REWARD_5_WITH_QUEST_DATA( currQuestingStartIndex , 3 );
				
				// Counts of 0 or less are passed as -1; writing slots 0 to 4 needs questReward to
				// hold at least five entries.
				setReward( 0, reward_1_type , reward_1_value , reward_1_count > 0 ? reward_1_count : -1 );
				setReward( 1, reward_2_type , reward_2_value , reward_2_count > 0 ? reward_2_count : -1 );
				setReward( 2, reward_3_type , reward_3_value , reward_3_count > 0 ? reward_3_count : -1 );
				setReward( 3, reward_4_type , reward_4_value , reward_4_count > 0 ? reward_4_count : -1 );
				setReward( 4, reward_5_type , reward_5_value , reward_5_count > 0 ? reward_5_count : -1 );

			}
			else // 아직 출력 중임. 2
			{
				// 나가기 버튼을 감추고, 말하기 버튼만 남김.
				setActivateExitBtn( false );

				setActiveContinueSpeechBtn( true );

				// 수락 버튼을 감춤.
				setActivateAcceptingBtn( false );
			}
			setStartDescLabels();
			showCurrDescPage();

			npcName = S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA( S03_DATA_OBJECT.Instance.GET_START_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex ) ); 
			setQuestNPCNameLabel( npcName );
		}
		else // 진행 되고 있음.
		{
			setActivateAcceptingBtn( false );
			
			// 완료 버튼을 감춤.
			setActivateCompleteBtn( false );

			bool isComplete = getCompleteConditionCurrQuest( currQuestingType );
			
			if( isComplete == false )
			{
				setActiveContinueSpeechBtn( true );

				if( currDescPageIndex == 2 ) // 문구가 출력되었다면.
				{
					// 나가기 버튼을 활성화 
					setActivateExitBtn( true );

					// Each redraw that lands on page 2 while the goal is unmet sends T_QUEST(2)
					// again.
					S02_NETWORK_OBJECT.Instance.T_QUEST( 2 );
				}
				else
				{
					setActivateExitBtn( false );
				}

				setProcessDescLabel();

				showCurrDescPage();

				npcName = S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA( S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex ) ); 
				setQuestNPCNameLabel( npcName );
				
			}
			else
			{
				if( currDescPageIndex == 2 ) // 문구가 출력되었다면
				{
					// 말하기 버튼을 감추고, 보상 버튼과 나가기 버튼을 노출 시킴.
					setActiveContinueSpeechBtn( false );

					setActivateCompleteBtn( true );

					setActivateExitBtn( true );

					int reward_1_type  = S03_DATA_OBJECT.Instance.GET_REWARD_1_WITH_QUEST_DATA( currQuestingStartIndex , 1 );
					int reward_1_value = S03_DATA_OBJECT.Instance.GET_REWARD_1_WITH_QUEST_DATA( currQuestingStartIndex , 2 );
					int reward_1_count = S03_DATA_OBJECT.Instance.GET_REWARD_1_WITH_QUEST_DATA( currQuestingStartIndex , 3 );
					
					int reward_2_type  = S03_DATA_OBJECT.Instance.GET_REWARD_2_WITH_QUEST_DATA( currQuestingStartIndex , 1 );
					int reward_2_value = S03_DATA_OBJECT.Instance.GET_REWARD_2_WITH_QUEST_DATA( currQuestingStartIndex , 2 );
					int reward_2_count = S03_DATA_OBJECT.Instance.GET_REWARD_2_WITH_QUEST_DATA( currQuestingStartIndex , 3 );
					
					int reward_3_type  = S03_DATA_OBJECT.Instance.GET_REWARD_3_WITH_QUEST_DATA( currQuestingStartIndex , 1 );
					int reward_3_value = S03_DATA_OBJECT.Instance.GET_REWARD_3_WITH_QUEST_DATA( currQuestingStartIndex , 2 );
					int reward_3_count = S03_DATA_OBJECT.Instance.GET_REWARD_3_WITH_QUEST_DATA( currQuestingStartIndex , 3 );
					
					int reward_4_type  = S03_DATA_OBJECT.Instance.GET_REWARD_4_WITH_QUEST_DATA( currQuestingStartIndex , 1 );
					int reward_4_value = S03_DATA_OBJECT.Instance.GET_REWARD_4_WITH_QUEST_DATA( currQuestingStartIndex , 2 );
					int reward_4_count = S03_DATA_OBJECT.Instance.GET_REWARD_4_WITH_QUEST_DATA( currQuestingStartIndex , 3 );
					
					int reward_5_type  = S03_DATA_OBJECT.Instance.GET_REWARD_5_WITH_QUEST_DATA( currQuestingStartIndex , 1 );
					int reward_5_value = S03_DATA_OBJECT.Instance.GET_REWARD_5_WITH_QUEST_DATA( currQuestingStartIndex , 2 );
					int reward_5_count = S03_DATA_OBJECT.Instance.GET_REWARD_5_WITH_QUEST_DATA( currQuestingStartIndex , 3 );
					
					setReward( 0, reward_1_type , reward_1_value , reward_1_count > 0 ? reward_1_count : -1 );
					setReward( 1, reward_2_type , reward_2_value , reward_2_count > 0 ? reward_2_count : -1 );
					setReward( 2, reward_3_type , reward_3_value , reward_3_count > 0 ? reward_3_count : -1 );
					setReward( 3, reward_4_type , reward_4_value , reward_4_count > 0 ? reward_4_count : -1 );
					setReward( 4, reward_5_type , reward_5_value , reward_5_count > 0 ? reward_5_count : -1 );
				}
				else // 아직 출력 중임. 2
				{
					// 말하기 버튼을 활성화하고, 보상 버튼과 나가기 버튼을 감춤.
					setActiveContinueSpeechBtn( true );

					// 완료 버튼을 감춤.
					setActivateCompleteBtn( false );

					// 나가기 버튼을 감춤.
					setActivateExitBtn( false );
				}


				setEndDescLabel();

				showCurrDescPage();

				npcName = S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA( S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex ) ); 
				setQuestNPCNameLabel( npcName );

			}
		}
		
		
		// The actor picker gets the start NPC's tribe in every branch, but the name of whichever
		// NPC the branch above chose, and destinationPos from the last setAutoMove.
		if( null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo )
		{
			UIInGame.Instance.UIActorInfo.SetActive_PICK_QuestNPCActor( S03_DATA_OBJECT.Instance.GET_TRIBE_WITH_NPC_DATA( S03_DATA_OBJECT.Instance.GET_START_NPC_NUMBER_WITH_QUEST_DATA( currQuestingStartIndex ) ) , npcName , destinationPos ); 
		}
	}
	
	/// <summary>
	/// Pairs label i with success line i + 1, so the lines are read 1-based.
	/// </summary>
	private void setEndDescLabel()
	{
		for( int i=0;i<NPCDescriptionLabel.Length;i++ )
		{
			setQuestDescLabel( i , S03_DATA_OBJECT.Instance.GET_SUCCESS_SPEECH_WITH_QUEST_DATA( currQuestingStartIndex , i +1 ) );
		}
	}

	/// <summary>
	/// Counts success lines that differ from string.Empty over NPCDescriptionLabel.Length line
	/// numbers; with three labels and lines A, empty, B it gives 2, since gaps are skipped, not
	/// stopped at.
	/// </summary>
	private int getEndDescLimit()
	{
		int limit = 0;

		for( int i=0;i<NPCDescriptionLabel.Length;i++ )
		{
			if( string.Empty != S03_DATA_OBJECT.Instance.GET_SUCCESS_SPEECH_WITH_QUEST_DATA( currQuestingStartIndex , i +1 ) )
			{
				limit++;
			}
		}

		return limit;
	}

	private void setProcessDescLabel()
	{
		for( int i=0;i<NPCDescriptionLabel.Length;i++ )
		{
			setQuestDescLabel( i , S03_DATA_OBJECT.Instance.GET_PROCESS_SPEECH_WITH_QUEST_DATA( currQuestingStartIndex , i +1 ) );
		}
	}

	/// <summary>
	/// Same count over process lines; OnClickQuestAction falls back to the success count when this
	/// gives 0.
	/// </summary>
	private int getProcessDescLimit()
	{
		int limit = 0;
		
		for( int i=0;i<NPCDescriptionLabel.Length;i++ )
		{
			if( string.Empty != S03_DATA_OBJECT.Instance.GET_PROCESS_SPEECH_WITH_QUEST_DATA( currQuestingStartIndex , i +1 ) )
			{
				limit++;
			}
		}
		
		return limit;
	}

	private void setStartDescLabels()
	{
		for( int i=0;i<NPCDescriptionLabel.Length;i++ )
		{
			setQuestDescLabel( i , S03_DATA_OBJECT.Instance.GET_START_SPEECH_WITH_QUEST_DATA( currQuestingStartIndex , i +1 ) );
		}
	}

	/// <summary>
	/// Same count over start lines, used for the step 0 trip to the start NPC.
	/// </summary>
	private int getStartDescLimit()
	{
		int limit = 0;
		
		for( int i=0;i<NPCDescriptionLabel.Length;i++ )
		{
			if( string.Empty != S03_DATA_OBJECT.Instance.GET_START_SPEECH_WITH_QUEST_DATA( currQuestingStartIndex , i +1 ) )
			{
				limit++;
			}
		}
		
		return limit;
	}

	/// <summary>
	/// Shows only the page at currDescPageIndex. The clamp runs after the loop, so an index past
	/// the end hides every page on this call and only takes effect on the next; with two pages and
	/// index 2, nothing shows and the index becomes 1.
	/// </summary>
	private void showCurrDescPage()
	{
		if( DescRoots == null ){ return; }

		for( int i=0;i<DescRoots.Length;i++ )
		{
			if( i == currDescPageIndex )
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, DescRoots[ i ].gameObject );
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT( false, DescRoots[ i ].gameObject );
			}
		}

		if( DescRoots.Length < currDescPageIndex + 1 )
		{
			currDescPageIndex = DescRoots.Length - 1;
		}
	}

	/// <summary>
	/// Completion rule per type. Types 1 and 5 need the kill count to equal the required count
	/// exactly. Types 2, 3 and 4 need the target item to be present, type 6 both of its items.
	/// Type 7 is always complete. An unknown type counts as incomplete.
	/// </summary>
	private bool getCompleteConditionCurrQuest( int questType )
	{
		bool checkTask = false;
		
		switch( questType )
		{
		case 1:
			// Equality, not at-least: with 10 required, counts of 9 and 11 both give false.
			if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 4 ] == S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ) )
			{
				checkTask = true;
			}
			else
			{
				checkTask = false;
			}
			break;
			
		case 2:
			
			for( int i=0;i<S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length;i++ )
			{
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex <= 0 ){ continue; }
				
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ) )
				{
					checkTask = true;
					break;
				}
			}
			
			break;
			
		case 3:
			
			for( int i=0;i<S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length;i++ )
			{
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex <= 0 ){ continue; }
				
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex ) )
				{
					checkTask = true;
					break;
				}
			}
			
			break;
			
		case 4:
			
			for( int i=0;i<S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length;i++ )
			{
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex <= 0 ){ continue; }
				
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex ) )
				{
					checkTask = true;
					break;
				}
			}
			
			break;
			
		case 5:
			if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[ 4 ] == S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ) )
			{
				checkTask = true;
			}
			else
			{
				checkTask = false;
			}
			break;
			
		case 6:
			bool check1 = false;
			bool check2 = false;
			
			// The inventory is scanned twice, once per item; either one missing makes the result
			// false.
			for( int i=0;i<S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length;i++ )
			{
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex <= 0 ){ continue; }
				
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA( currQuestingStartIndex ) )
				{
					check1 = true;
					break;
				}
			}
			
			for( int i=0;i<S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length;i++ )
			{
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex <= 0 ){ continue; }
				
				if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[ i ].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ) )
				{
					check2 = true;
					break;
				}
			}
			
			checkTask = check1 && check2 ? true : false;
			break;
			
		case 7:
			checkTask = true;
			break;
		}
		
		return checkTask;
	}

	/// <summary>
	/// index must lie within NPCDescriptionLabel; a null array or a null slot is skipped.
	/// </summary>
	private void setQuestDescLabel( int index , string message )
	{
		if( NPCDescriptionLabel != null && null != NPCDescriptionLabel[ index ] )
		{
			UtilitySetting.SET_LABEL( NPCDescriptionLabel[ index ], message, Color.white );
		}
	}
	
	private void setQuestNPCNameLabel( string name )
	{
		
		if( null != NPCNameLabel )
		{
			UtilitySetting.SET_LABEL( NPCNameLabel, name, Color.white );
		}
	}

	private void setShortcutQuestInfo( bool isActive )
	{
		if( null != ShortcutInfoRoot )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, ShortcutInfoRoot.gameObject );
		}
	}

	private void setActiveDetaileInfo( bool isActive )
	{
		if( null != SpeechInfoRoot )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, SpeechInfoRoot.gameObject );
		}
	}

	private void setDescLabel( string message )
	{
		if( null != DescriptionLabel )
		{
			UtilitySetting.SET_LABEL( DescriptionLabel, message, Color.white );
		}
	}

	private void setTitleLabel( string message )
	{
		if( null != TitleLabel )
		{
			UtilitySetting.SET_LABEL( TitleLabel, message, Color.white );
		}
	}

	/// <summary>
	/// Clears both shortcut labels and zeroes every reward slot; unlike reset it leaves pages,
	/// buttons, destinationPos and the quest-purpose flag alone.
	/// </summary>
	private void initialize()
	{
		setTitleLabel( string.Empty );
		setDescLabel( string.Empty );

		for( int i=0;i<questReward.Length;i++ )
		{
			questReward[ i ].Initialize( 0 , 0 , 0 );
		}
	}

	/// <summary>
	/// The argument never reaches the call: when UIInGame, its LeftTopMenu and questInfo all exist
	/// and the default tab index is not 0, this object is switched on; otherwise nothing changes.
	/// </summary>
	private void setActive( bool isActive )
	{
		if( null == UIInGame.Instance || null == UIInGame.Instance.LeftTopMenu || null == UIInGame.Instance.LeftTopMenu.questInfo ){ return; }

		if( UIInGame.Instance.LeftTopMenu.defaultActiveTabMenuIndex == 0 )
		{
			return;
		}
		
		UtilitySetting.SET_ACTIVE_GAMEOBJECT( true, this.gameObject );
	}
	
	private void setActivateAcceptingBtn( bool isActive )
	{
		if( null != AcceptingBtnObj )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, AcceptingBtnObj.gameObject );
		}
	}

	private void setActivateExitBtn( bool isACtive )
	{
		if( null != ExitBtnObj )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isACtive , ExitBtnObj.gameObject );
		}
	}
	
	private void setActivateCompleteBtn( bool isActive )
	{
		if( null != CompleteBtnObj )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, CompleteBtnObj.gameObject );
		}
	}
	
	private void setActiveContinueSpeechBtn( bool isActive )
	{
		if( null != ContinueSpeechBtnObj )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( isActive, ContinueSpeechBtnObj.gameObject );
		}
	}

	/// <summary>
	/// Returns the speech view to a blank state: page 0, every page hidden, rewards zeroed,
	/// destinationPos at zero, accept and complete hidden, speech root hidden and the quest-purpose
	/// flag cleared. Exit and continue buttons keep their state, and the quest index, type and step
	/// are untouched. DescRoots and questReward are used without null checks, so both must be
	/// assigned.
	/// </summary>
	private void reset()
	{
		currDescPageIndex = 0;

		for( int i=0;i<DescRoots.Length;i++ )
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT( false , DescRoots[ i ].gameObject );
		}

		for( int i=0;i<questReward.Length;i++ )
		{
			questReward[ i ].Initialize( 0 , 0 , 0 );
		}
		
		destinationPos = Vector3.zero;

		setActivateAcceptingBtn( false );
		setActivateCompleteBtn( false );
		setActiveDetaileInfo( false );
		
		S01_GLOBAL_OBJECT.Instance.IsCurrQuestPurpose = false;
	}

	/// <summary>
	/// Cash slots get (type, reward, count); item and every other type get count and reward the
	/// other way round. A count of -1 comes from setDetaileQuestInfo when the data count is 0 or
	/// less.
	/// </summary>
	private void setReward( int index , int type , int reward , int count )
    {
        if( type == (int)E_ITEM_TYPE.CASH )
        {
            questReward[ index ].Initialize( type, reward, count );
        }
        else if ( type == (int)E_ITEM_TYPE.ITEM )
        {
            questReward[ index ].Initialize( type, count, reward );
        }
        else
        {
			questReward[ index ].Initialize( type , count , reward );
		}
	}

	/// <summary>
	/// Returns the coordinate of the first scene NPC whose mIndex matches, or zero when Npcs is
	/// null or none matches; only NPCs held by InGameManager are searched.
	/// </summary>
	private Vector3 getNpcCoord( int npcIndex )
	{
		Vector3 tPos = Vector3.zero;

		if( InGameManager.Instance.Npcs != null )
		{
			for( int i=0;i<InGameManager.Instance.Npcs.Length;i++ )
			{
				if( npcIndex == InGameManager.Instance.Npcs[ i ].NpcInfo.mIndex )
				{
					tPos = InGameManager.Instance.Npcs[ i ].GetCoord1();
					break;
				}
			}
		}

		return tPos;
	}

	// EtcFunc
	private bool GetpossibleNextQuest()
	{
		// Passes when mQuestInfo[1] is exactly 1, or when the avatar level reaches that of quest
		// id mQuestInfo[0] + 1 with no tribe offset; e.g. level 5 against a required 6 fails
		// unless mQuestInfo[1] is 1.
		if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[1] == 1 ) // 진행중 일때..
		{
			return true;
		}
        if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[0] + 1) )
		{
			return true;
		}

		return false;
	}

}
