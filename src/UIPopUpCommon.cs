/*
 * Drives one reusable dialog. Each public SetActive method fills the title, center and bottom
 * labels, picks a button layout through setBtnEnable, stores the confirm and cancel actions, and
 * then shows the object with setActive. OnClickOK and OnClickCancel run whichever actions are
 * stored when they are called, and OnFinishGauge runs the cancel action. State shared across calls
 * is the two stored actions, which outlive each pop-up, and the saved bottom font size, which
 * setBottomMsg restores before writing. Every SetActive method hides the gauge first, and only the
 * timed request and response states start it again.
 */
using UnityEngine;

/// <summary>
/// LBTitle, used by setTitleMsg, is not declared here and comes from UIPopUpBase.
/// </summary>
public class UIPopUpCommon : UIPopUpBase
{
	public UILabel LBCenterMsg;
	public UILabel LBBottomMsg;
	public UISprite USIcon;
	public UILabel LBItemName;
	/// <summary>
	/// Parent of the buttons, toggled as a whole by setActiveBtnRoot. It is separate from the
	/// per-button switches in setBtnEnable.
	/// </summary>
	public Transform BtnRoot;
	/// <summary>
	/// Shown, hidden and moved by setBtnEnable, together with OKBtn, according to the layout type.
	/// </summary>
	public GameObject CancelBtn;
	public GameObject OKBtn;

	public GameObject CommonObj;
	public GameObject IconObj;
	
	/// <summary>
	/// Timed bar for the request and response pop-ups. Its Initialize receives this pop-up, and
	/// OnFinishGauge then runs the cancel action.
	/// </summary>
	public UICommonGauge Guage;

	/// <summary>
	/// Most setters only replace it when a caller passes a non-null action. A null argument keeps the action from
	/// the previous pop-up, so a new dialog can still fire an older handler.
	/// </summary>
	private System.Action confirmCallback;

	/// <summary>
	/// Follows the same replace-only-when-non-null rule as confirmCallback in most setters. It is
	/// run by both OnClickCancel and OnFinishGauge.
	/// </summary>
	private System.Action cancelCallback;

	/// <summary>
	/// Zero means the label's original size has not been captured yet. It is captured once, by the
	/// gold purchase pop-up, and stays set afterwards.
	/// </summary>
	private int defaultBottomFontSize = 0;

	private int waitTime = 5;
	
	//-------------------------------------------------------------------------------
	public void SetActiveDeadCommonPopup(int type, int Cnt)
	{
		// Shows Cnt as a seconds countdown in the center with no buttons. The type argument is not
		// read, and the stored actions are left from the previous pop-up.
		if(null != Guage)
			Guage.gameObject.SetActive(false);

		setTitleMsg("케릭터 사망 팝업");

		setCenterMsg(string.Format("{0} 초", Cnt), Color.white);	
		setBottomMsg("후에 부활 합니다");
		
		// Hides the button root. setBtnEnable(false, 2) then deactivates both buttons but still
		// moves them into the two-button positions.
		setActiveBtnRoot(false);		
		setBtnEnable(false, 2);			
		
		setActive(true);
	}

	//-------------------------------------------------------------------------------
	public void SetActiveConfrimPopup(string titleStr, string subString, string bottomString, System.Action onConfirmCallback, System.Action onCancelCallback)
	{
		if(null != Guage)
			Guage.gameObject.SetActive(false);

		// Unlike the other setters, this assigns both actions directly. A null argument clears the
		// stored action, so the matching click does nothing.
		confirmCallback = onConfirmCallback;
		cancelCallback = onCancelCallback;
		
		setActiveBtnRoot(true);
		
		setTitleMsg(titleStr);
		
		setCenterMsg(subString, Color.white);

		setBottomMsg(bottomString);
		
		setBtnEnable(true, 2);
		
		setActive(true);
	}

	//-------------------------------------------------------------------------------
	public void SetActiveOutLawPopup(int type, System.Action onConfirmCallback, System.Action onCancelCallback)
	{
		if(null != Guage)
			Guage.gameObject.SetActive(false);

		if(onConfirmCallback != null)
		{
			confirmCallback = onConfirmCallback;
		}
		if(onCancelCallback != null)
		{
			cancelCallback = onCancelCallback;
		}
		
		setActiveBtnRoot(true);
		
		// The title and both center variants come from the message table through GET_MESSAGE.
		setTitleMsg(S03_DATA_OBJECT.Instance.GET_MESSAGE(532));
		string CenterMsg = string.Empty;		
		// Type 0 uses message 534 and any other value uses message 533, shown unchanged.
		if(type == 0)
		{
			CenterMsg = S03_DATA_OBJECT.Instance.GET_MESSAGE(534);
			// Turns each literal backslash-n pair in the stored text into a real line break for
			// the label.
			CenterMsg = CenterMsg.Replace("\\n","\n");
		}
		else
		{
			CenterMsg = S03_DATA_OBJECT.Instance.GET_MESSAGE(533);
		}
		
		setCenterMsg(CenterMsg, Color.red);
		
		setBottomMsg(string.Empty);
		
		setBtnEnable(true, 2);
		
		setActive(true);
	}

	//-------------------------------------------------------------------------------
	public void SetActiveCommunityRequestPopup(int type, string targetAvatarName, System.Action onConfirmCallback, System.Action onCancelCallback)
	{
		if(null != Guage)
			Guage.gameObject.SetActive(false);

		if(onConfirmCallback != null)
		{
			confirmCallback = onConfirmCallback;
		}
		if(onCancelCallback != null)
		{
			cancelCallback = onCancelCallback;
		}

		setActiveBtnRoot(true);
		
		// Titles and center texts exist only for types 0 to 3. Any other type shows an empty title
		// and an empty center.
		setTitleMsg(getRequestTitleMessagebyType(type));
		
		setCenterMsg(getRequestCenterMessagebyType(type, targetAvatarName), Color.white);
		
		setBottomMsg("취소 버튼을 선택하면 취소 됩니다.");

		setBtnEnable(true, 2);

		setActive(true);
	}

	//-------------------------------------------------------------------------------
	public void SetActiveCommunityResponsePopup(int type, string requesterAvatarName, System.Action onConfirmCallback, System.Action onCancelCallback)
	{
		if(null != Guage)
			Guage.gameObject.SetActive(false);

		if(onConfirmCallback != null)
		{
			confirmCallback = onConfirmCallback;
		}
		if(onCancelCallback != null)
		{
			cancelCallback = onCancelCallback;
		}
		
		setActiveBtnRoot(true);

		setTitleMsg(getResponseTitleMessagebyType(type));

		setCenterMsg(getResponseCenterMessagebyType(type, requesterAvatarName), Color.white);
		
		// The bottom label gets a single space here rather than an empty string.
		setBottomMsg(" ");
		
		setBtnEnable(true, 2);
		
		setActive(true);

		// Types 1 and 2 add a timed gauge started with 10f after the pop-up is visible. When it
		// finishes, OnFinishGauge runs the stored cancel action, so running out counts as
		// declining.
		if(type == 1 || type == 2)
		{
			Guage.Initialize(this);
			Guage.SetActive(true, 10f);
		}
	}

	//-------------------------------------------------------------------------------
	public void SetActiveQAPopup(int type, string targetAvatarName, System.Action onConfirmCallback, System.Action onCancelCallback)
	{
		if(null != Guage)
			Guage.gameObject.SetActive(false);
		
		if(onConfirmCallback != null)
		{
			confirmCallback = onConfirmCallback;
		}
		if(onCancelCallback != null)
		{
			cancelCallback = onCancelCallback;
		}
		
		setActiveBtnRoot(true);

		// A type without a case sets no labels or buttons, so the pop-up reappears with the text
		// and layout of the previous one.
		switch(type)
		{		
			case 0:
				setTitleMsg(S03_DATA_OBJECT.Instance.GET_MESSAGE(480));
				
				setCenterMsg(S03_DATA_OBJECT.Instance.GET_MESSAGE(481), Color.white);	

				setBottomMsg(S03_DATA_OBJECT.Instance.GET_MESSAGE(482));
				
				// The default layout 2 shows both buttons.
				setBtnEnable(true);
			break;
					
			// Here targetAvatarName names the member being acted on and is placed before the
			// question.
			case 1: // 동행 강퇴
					setTitleMsg(" 동행 강퇴 ");
				
					setCenterMsg(targetAvatarName + "님을 동행에서 강퇴 하시겠습니까?", Color.yellow);
				
					setBottomMsg(string.Empty);
				
					setBtnEnable(true);
			break;
		
		case 2://동행 탈퇴		
				setTitleMsg(" 동행 탈퇴 ");
				
				setCenterMsg(targetAvatarName + " 동행에서 탈퇴 하시겠습니까?", Color.yellow);
				
				setBottomMsg(string.Empty);
				
				setBtnEnable(true);
			break;
		
		case 3://아이템 처분		
				setTitleMsg("아이템 처분");

				setCenterMsg(" 선택한 아이템은 [6D0D67FF]신급[-] 아이템 입니다. \n 처분 하시겠습니까? ", Color.yellow);
				
				setBottomMsg(string.Empty);
				
				setBtnEnable(true);
			break;
		
		case 4://CHAR SELECT 로 이동		
				setTitleMsg(" 케릭터 선택 화면으로 이동 ");

				setCenterMsg(" 케릭터 선택 화면으로 이동 하시겠습니까? ", Color.yellow);

				setBottomMsg(string.Empty);

				setBtnEnable(true);
			break;
		
		case 5://버젼 정보 에러
				setTitleMsg(" 버젼 정보 에러 ");				

				setCenterMsg(" 현재 서비스 중인 게임 버젼과 다릅니다. \n 마켓에 방문하여 게임 버젼을 업데이트 해 주세요.", Color.yellow);
				
				setBottomMsg(string.Empty);
				
				// Layout 1 shows only a centered OK button, so only the confirm action can be
				// triggered.
				setBtnEnable(true, 1);
			break;
		
		case 6://로그 아웃		
				setTitleMsg(" 로그 아웃 ");
				
				setCenterMsg(" 구글 계정을\n 로그 아웃 하시겠습니까?", Color.yellow);
				
				setBottomMsg(string.Empty);
				
				setBtnEnable(true);
			break;

		case 7:
				setTitleMsg(" 세력쟁");
				
				// In this case targetAvatarName is used as the destination name.
				setCenterMsg(targetAvatarName + "로 이동하시겠습니까? ", Color.yellow);

				setBottomMsg(string.Empty);
				
				setBtnEnable(true);
			break;
		
		case 8://강화 아이템 버리기		
				setTitleMsg("아이템 처분");
				
				setCenterMsg(" 선택한 아이템은 능력치가 증가 된 아이템 입니다. \n 처분 하시겠습니까? ", Color.yellow);
				
				setBottomMsg(string.Empty);
				
				setBtnEnable(true);
			break;

		case 100://규환뇌옥 문의			
				setTitleMsg("규환뇌옥 입장 문의");
				
				// This case takes its center text from message 569 in the table.
				setCenterMsg(S03_DATA_OBJECT.Instance.GET_MESSAGE(569), Color.yellow);
				
				setBottomMsg(string.Empty);
				
				setBtnEnable(true);
			break;
		}
		
		setActive(true);
	}

	//-------------------------------------------------------------------------------
	public void SetChagneRequestPopupState(int type)
	{
		// Switches an already visible request pop-up into a waiting state. It changes neither the
		// stored actions nor visibility, and unlike the SetActive methods it never hides the gauge
		// before starting it.
		setTitleMsg(getRequestTitleMessagebyType(type));
		
		setCenterMsg("상대방 응답 대기중... ", Color.white);
		
		setBottomMsg("취소 버튼을 선택하면 취소 됩니다.");
		
		// Layout 3 leaves only a centered cancel button while waiting for the other side.
		setBtnEnable(true, 3);

		Guage.Initialize(this);
		// Starts the same 10f gauge as the response pop-up, so running out fires the cancel
		// action.
		Guage.SetActive(true, 10f);
	}
	
	//-------------------------------------------------------------------------------
	public void SetActiveGuildCommonPopup(int type, string guildName, System.Action onConfirmCallback, System.Action onCancelCallback)
	{
		// Each type fills its own labels and shows the pop-up. A type outside 1 to 6 shows nothing
		// new, but it still hides the gauge and stores the actions.
		if(null != Guage)
			Guage.gameObject.SetActive(false);

		if(type == 1)
		{
			setTitleMsg("문파 탈퇴");
			setCenterMsg(string.Format("[{0}] 문파를 정말로 [ff0000]탈퇴[-]하시겠습니까?", guildName), Color.white);
			setBottomMsg("탈퇴 후 24시간동안 문파 재가입이 어렵습니다.");
			setActiveBtnRoot(true);
			setBtnEnable(true);
			setActive(true);
		}
		else if(type == 2)
		{
			setTitleMsg("문파 확장");
			setActiveBtnRoot(true);
			setBtnEnable(true);

			// The expansion cost depends on which of two marker characters appears in guildName,
			// checked in this order. A name containing both uses the first branch.
			if(guildName.Contains("단") == true)
			{
				setCenterMsg(string.Format("필요 기여도 : [00f0ff]{0}[-]\n필요 은화:[00f0ff]{1}[-]", UtilitySetting.GUILD_TO_HOE_SCORE.ToString("n0"), UtilitySetting.GUILD_TO_HOE_SILVER.ToString("n0")), Color.white);
				setBottomMsg("문파를 확장하시겠습니까?[FF0000][-]");
			}
			else if(guildName.Contains("회") == true)
			{
				setCenterMsg(string.Format("필요 기여도 : [00f0ff]{0}[-]\n필요 은화:[00f0ff]{1}[-]", UtilitySetting.GUILD_TO_MOON_SCORE.ToString("n0"), UtilitySetting.GUILD_TO_MOON_SILVER.ToString("n0")), Color.white);
				setBottomMsg("문파를 확장하시겠습니까?[FF0000][-]");
			}
			else
			{
				// When neither marker matches, expansion is treated as exhausted.
				setCenterMsg(string.Format("문파 확장이 더 이상 불가합니다."), Color.white);
				setBottomMsg(string.Empty);
				// Overrides the two-button layout set above, leaving only a centered cancel
				// button.
				setBtnEnable(true, 3);
			}
			setActive(true);
		}
		else if(type == 3)
		{
			setTitleMsg("문파원 제명");
			setCenterMsg(string.Format("[{0}]님을 제명하시겠습니까?", guildName), Color.white);		
			setBottomMsg(string.Empty);
			setActiveBtnRoot(true);
			setBtnEnable(true);
			setActive(true);
		}
		else if(type == 4)
		{
			setTitleMsg("전쟁 항복");
			setCenterMsg(string.Format("[{0}]문파와의 전쟁을 항복하시겠습니까?", guildName), Color.white);
			setBottomMsg(string.Empty);
			setActiveBtnRoot(true);
			setBtnEnable(true);
			setActive(true);
		}
		else if(type == 5)
		{
			setTitleMsg("전쟁 선포");
			setCenterMsg(string.Format("[{0}]문파에게 전쟁 선포를 하시겠습니까?\n", guildName), Color.white);
			setBottomMsg(string.Format("[ff0000]전쟁선포 1일 이후에 전쟁선포 취소가 가능합니다."));
			setActiveBtnRoot(true);
			setBtnEnable(true);
			setActive(true);
		}
		else if(type == 6)
		{
			setTitleMsg("문파상점 확장");
			setActiveBtnRoot(true);
			setBtnEnable(true);

			// mShopStep indexes LvUpNeedPoint. For example, step 2 shows 1,500, and step 4 or
			// higher shows the limit message, so the last two entries are not read here. A
			// negative step would be an out-of-range index.
			int LvUpStep = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mShopStep;
			int[] LvUpNeedPoint = new int[] {500, 1000, 1500, 2000, 2500, 4900};

			if(LvUpStep < 4)
			{
				// The n0 format adds group separators and no decimals according to the current
				// culture, so 2000 is shown as 2,000 under a comma-grouping culture.
				setCenterMsg(string.Format("필요 기여도 : [00f0ff]{0}[-]", LvUpNeedPoint[LvUpStep].ToString("n0")), Color.white);
				setBottomMsg("문파 상점을 확장하시겠습니까?[FF0000][-]");
			}
			else
			{
				setCenterMsg(string.Format("문파 상점 확장이 더 이상 불가합니다."), Color.white);
				setBottomMsg(string.Empty);
				setBtnEnable(true, 3);
			}
			setActive(true);
		}

		// The actions are stored after the labels are set. Nothing runs in between, so the order
		// does not change the result.
		if(onConfirmCallback != null)
		{
			confirmCallback = onConfirmCallback;
		}
		if(onCancelCallback != null)
		{
			cancelCallback = onCancelCallback;
		}
	}

	//-------------------------------------------------------------------------------
	public void SetActiveBuyGoldMoneyPopup(int popupType, int buyShopItemIndex, System.Action onConfirmCallback, System.Action onCancelCallback)
	{
		if(null != Guage)
			Guage.gameObject.SetActive(false);

		if(onConfirmCallback != null)
		{
			confirmCallback = onConfirmCallback;
		}
		if(onCancelCallback != null)
		{
			cancelCallback = onCancelCallback;
		}

		// Title ranges are 0–4, 5–7 and 8–10. Every other value, including negatives, gets the
		// last title.
		if(0 <= popupType && popupType < 5)
		{
			setTitleMsg(" 금화 구매 팝업 ");
		}
		else if(5 <= popupType && popupType < 8)
		{
			setTitleMsg(" 유료 던전 입장권(시간) 구매 팝업 ");
		}
		else if(8 <= popupType && popupType < 11)
		{
			setTitleMsg(" 유료 던전 정액권(일) 구매 팝업 ");
		}
		else
		{
			setTitleMsg(" 금화 정액권 구매 팝업 ");
		}
		
		string mCenterMsg = string.Empty;
		
		// popupType fixes the amount and the wording, while the price comes from buyShopItemIndex.
		// The two arguments are independent, so they must describe the same product. Case 3, for
		// instance, always shows 2200 whatever price the index returns.
		switch(popupType)
		{
			case 0:
				{
					mCenterMsg = string.Format("금화 {0:n0}개를 {1:n0}원에 구매 하시겠습니까?", 100, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;

			case 1:
				{
					mCenterMsg = string.Format("금화 {0:n0}개를 {1:n0}원에 구매 하시겠습니까?", 400, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;

			case 2:
				{
					mCenterMsg = string.Format("금화 {0:n0}개를 {1:n0}원에 구매 하시겠습니까?", 1300, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;
			
			case 3:
				{
					mCenterMsg = string.Format("금화 {0:n0}개를 {1:n0}원에 구매 하시겠습니까?", 2200, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;
			
			case 4:
				{
					mCenterMsg = string.Format("금화 {0:n0}개를 {1:n0}원에 구매 하시겠습니까?", 4500, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;			
			
			case 5:
				{
					mCenterMsg = string.Format("유료 던전 {0:n0}시간 입장권을 {1:n0}원에 구매 하시겠습니까?", 100, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;
			
			case 6:
				{
					mCenterMsg = string.Format("유료 던전 {0:n0}시간 입장권을 {1:n0}원에 구매 하시겠습니까?", 200, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;
			
			case 7:
				{
					mCenterMsg = string.Format("유료 던전 {0:n0}시간 입장권을 {1:n0}원에 구매 하시겠습니까?", 300, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;
			
			case 8:
				{
					mCenterMsg = string.Format("유료 던전 {0:n0}일 정액권을 {1:n0}원에 구매 하시겠습니까?", 10, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;
			
			case 9:
				{
					mCenterMsg = string.Format("유료 던전 {0:n0}일 정액권을 {1:n0}원에 구매 하시겠습니까?", 20, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;
			
			case 10:
				{
					mCenterMsg = string.Format("유료 던전 {0:n0}일 정액권을 {1:n0}원에 구매 하시겠습니까?", 30, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;

			case 11:
				{
					mCenterMsg = string.Format("금화 정액권({0:n0}일)을 {1:n0}원에 구매 하시겠습니까?", 20, S03_DATA_OBJECT.Instance.GET_COST_FROM_GOLDSHOP_INFO(buyShopItemIndex));
				}
			break;

			// An unknown popupType leaves the center label empty but still shows the refund
			// warning and both buttons.
			default:
				{
					mCenterMsg = string.Empty;
				}
			break;
		}
		
		setCenterMsg(mCenterMsg, Color.white);

		setBottomMsg("[FF3A3EFF]운영정책 및 모바일 이용약관에 따라 게임사 환불 프로세스를 거치지 않고,\n스토어를 통한 임의 환불은 영구제재 대상입니다.[-]");
		// The refund warning needs a smaller font. setBottomMsg puts the label's original size
		// back for later pop-ups.
		if(defaultBottomFontSize == 0)
			defaultBottomFontSize = LBBottomMsg.fontSize;
		LBBottomMsg.fontSize = 25;
		setActiveBtnRoot(true);
		setBtnEnable(true);
		setActive(true);
	}

	//-------------------------------------------------------------------------------
	public void SetActiveResultBuyGoldMoneyPopup(int goldSize, int resultType, int sortType, System.Action onConfirmCallback)
	{
		if(null != Guage)
			Guage.gameObject.SetActive(false);

		if(onConfirmCallback != null)
		{
			confirmCallback = onConfirmCallback;
		}

		// goldSize uses the same index-to-amount table as the purchase pop-up. An index without a
		// case leaves -1, which the message would show.
		int resultCount = -1;		
		switch(goldSize)
		{
			case 0:
				resultCount = 100;
			break;
			
			case 1:
				resultCount = 400;
			break;
			
			case 2:
				resultCount = 1300;
			break;
			
			case 3:
				resultCount = 2200;
			break;
			
			case 4:
				resultCount = 4500;
			break;
			
			case 5:
				resultCount = 100;
			break;
			
			case 6:
				resultCount = 200;
			break;
			
			case 7:
				resultCount = 300;
			break;

			case 8:
				resultCount = 10;
			break;
			
			case 9:
				resultCount = 20;
			break;

			case 10:
				resultCount = 30;
			break;

			case 11:
				resultCount = 20;
			break;
		}

		// sortType numbering starts at 1, unlike popupType. Anything other than 1 to 3 gets the
		// last title.
		if(sortType == 1)
		{
			setTitleMsg(" 금화 구매 팝업 ");
		}
		else if(sortType == 2)
		{
			setTitleMsg(" 유료 던전 입장권(시간) 구매 팝업 ");
		}
		else if(sortType == 3)
		{
			setTitleMsg(" 유료 던전 입장권(일정액) 구매 팝업 ");
		}
		else
		{
			setTitleMsg(" 금화 정액권 ");
		}

		string mCenterMsg = string.Empty;
		
		// resultType 0 builds a success text and 1 builds a failure text. Any other value leaves
		// the center empty.
		switch(resultType)
		{
			case 0:
			{
				if(sortType == 1)
				{
					mCenterMsg = string.Format(" 금화 {0:n0}개 구매 성공 ", resultCount);

					// The first-purchase flag is read here before it is set below. So the gold
					// event fires only while no purchase has succeeded on this device before, and
					// the flag saved in PlayerPrefs stops both events afterwards.
					if(PlayerPrefs.GetInt("FIRST_GOLD_BUY", default(int)) == 0)
					{
						S01_GLOBAL_OBJECT.Instance.SetFirebaseLogEvent(2, string.Format("GOLD_{0}",resultCount));
					}
				}
				else if(sortType == 2)
				{
					mCenterMsg = string.Format(" 유료 던전 {0:n0}시간 입장권 구매 성공 ", resultCount);
				}
				else if(sortType == 3)
				{
					mCenterMsg = string.Format(" 유료 던전 {0:n0}일 정액권 구매 성공 ", resultCount);
				}
				else
				{
					mCenterMsg = string.Format(" 금화 정액권({0:n0}일) 구매 성공 ", resultCount);
				}

				// This runs for every success kind, so the first successful purchase of any sort
				// logs event 4 once and sets the flag.
				if(PlayerPrefs.GetInt("FIRST_GOLD_BUY", default(int)) == 0)
				{
					S01_GLOBAL_OBJECT.Instance.SetFirebaseLogEvent(4, "FIRST_BUY_IAP");
					PlayerPrefs.SetInt("FIRST_GOLD_BUY", 1);
				}
			}
			break;
			
			case 1:
			{
				if(sortType == 1)
				{
					mCenterMsg = string.Format(" 금화 {0:n0}개 구매 실패 ", resultCount);
				}
				else if(sortType == 2)
				{
					mCenterMsg = string.Format(" 유료 던전 {0:n0}시간 입장권 구매 실패 ", resultCount);
				}
				else if(sortType == 3)
				{
					mCenterMsg = string.Format(" 유료 던전 {0:n0}일 정액권 구매 실패 ", resultCount);
				}
				else
				{
					mCenterMsg = string.Format(" 금화 정액권({0:n0}일) 구매 실패 ", resultCount);
				}
			}
			break;
			
			default:
			break;
		}

		// The purchase manager is reset before the result shows, whether the purchase succeeded or
		// failed.
		if(null != IAPManager.Instance)
			IAPManager.Instance.Reset();

		setCenterMsg(mCenterMsg, Color.white);

		setBottomMsg(string.Empty);
		
		setActiveBtnRoot(true);

		// Result pop-ups offer only the centered OK button. Because no cancel action is passed,
		// the stored cancel action stays from earlier.
		setBtnEnable(true, 1);
		
		setActive(true);
	}

	//-------------------------------------------------------------------------------
	public void SetActiveFailBuyGoldMoneyPopup(int failureReason, System.Action onConfirmCallback)
	{
		if(null != Guage)
			Guage.gameObject.SetActive(false);

		if(onConfirmCallback != null)
		{
			confirmCallback = onConfirmCallback;
		}

		string mCenterMsg = string.Empty;
		
		// Reasons 0 to 7 each map to a fixed text. Any other reason shows an empty center.
		switch(failureReason)
		{
			case 0:
			mCenterMsg = " 구매 사용 불가로 인한 구매 실패 ";
			break;
			
			case 1:
			mCenterMsg = " 이전 거래의 구매가 보류 처리로 인한 구매 실패 ";
			break;
			
			case 2:
			mCenterMsg = " 구매 할 수 없는 품목으로 인한 구매 실패 ";
			break;
			
			case 3:
			mCenterMsg = " 잘못된 서명으로 인한 구매 실패 ";
			break;
			
			case 4:
			mCenterMsg = " 사용자 취소로 인한 구매 실패 ";
			break;
			
			case 5:
			mCenterMsg = " 지급 승인 거부로 인한 구매 실패 ";
			break;
			
			case 6:
			mCenterMsg = " 중복된 거래로 인한 구매 실패 ";
			break;
			
			case 7:
			mCenterMsg = " 알 수 없는 원인으로 인한 구매 실패 ";
			break;
			
			default:
			break;
		}
		
		setTitleMsg(" 금화 구매 실패 팝업 ");

		// As with the result pop-up, the purchase manager is reset before the failure text is
		// shown.
		if(null != IAPManager.Instance)
			IAPManager.Instance.Reset();

		setCenterMsg(mCenterMsg, Color.white);

		setBottomMsg(string.Empty);
		
		setActiveBtnRoot(true);

		setBtnEnable(true, 1);
		
		setActive(true);
	}

	//-------------------------------------------------------------------------------
	public void SetActiveCHARDeletePopup(System.Action onConfirmCallback, System.Action onCancelCallback)
	{
		if(null != Guage)
			Guage.gameObject.SetActive(false);

		if(onConfirmCallback != null)
		{
			confirmCallback = onConfirmCallback;
		}
		if(onCancelCallback != null)
		{
			cancelCallback = onCancelCallback;
		}
			
		setTitleMsg("케릭터 삭제 팝업");

		setCenterMsg(S03_DATA_OBJECT.Instance.GET_MESSAGE(543), Color.white);

		// The fixed bottom text states a seven-day deletion delay. It is not derived from any
		// value here.
		setBottomMsg("수락 시 해당 캐릭터는 7일 뒤에 삭제되며, 7일 이전에 삭제 취소가 가능합니다.");
		
		setActiveBtnRoot(true);
		
		setBtnEnable(true, 2);
		
		setActive(true);
	}

    //-------------------------------------------------------------------------------
    public void OnClickOK()
	{
		// Runs the action stored by the most recent setter that assigned one. That action may come
		// from an earlier pop-up.
		if(confirmCallback != null)
		{
			confirmCallback.Invoke();
		}
	}
	
	//-------------------------------------------------------------------------------
	public void OnClickCancel()
	{
		// Nothing happens when no cancel action has been stored.
		if(cancelCallback != null)
		{
			cancelCallback.Invoke();
		}
	}

	//-------------------------------------------------------------------------------
	public void OnFinishGauge() 
	{
		// Called when the gauge finishes. It treats timing out the same as pressing cancel.
		cancelCallback.Invoke();
	}

	//-------------------------------------------------------------------------------
	private void setActiveBtnRoot(bool isActive)
	{
		// Skips silently when BtnRoot is not assigned.
		if(null != BtnRoot)
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, BtnRoot.gameObject);
	}

	//-------------------------------------------------------------------------------
	private void setTitleMsg(string titleMessage)
	{
		// Titles are always drawn in white, whatever the caller's context.
		if(null != LBTitle)
			UtilitySetting.SET_LABEL(LBTitle, titleMessage, Color.white);
	}
	
	//-------------------------------------------------------------------------------
	private void setCenterMsg(string contentMessage, Color textColor)
	{
 		// The color applies to the whole label text. Inline color tags in the message are handled
 		// by the label's markup.
 		if(null != LBCenterMsg)
			UtilitySetting.SET_LABEL(LBCenterMsg, contentMessage, textColor);
	}
	
	//-------------------------------------------------------------------------------
	private void setBottomMsg(string bottomMessage)
	{
		if(null != LBBottomMsg)
		{
			// Restores the size captured by the gold purchase pop-up, undoing its 25-point shrink
			// before any later text is written.
			if(defaultBottomFontSize != 0)
				LBBottomMsg.fontSize = defaultBottomFontSize;
			UtilitySetting.SET_LABEL(LBBottomMsg, bottomMessage, Color.white);		
		}
	}
	
	//-------------------------------------------------------------------------------
	private void setBtnEnable(bool isActive, int type=2)
	{
		// Layout 2 shows both buttons at x -100 and +100, and layout 3 shows only cancel,
		// centered. Any other value, such as 1, shows only OK, centered. isActive affects only the
		// buttons a layout shows.
		if(type == 2)
		{
			if(null != CancelBtn)
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CancelBtn);
			if(null != CancelBtn)
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, OKBtn);

			// Positions are written even when isActive is false, so hidden buttons still move.
			CancelBtn.transform.localPosition = new Vector3(-100f, -225f, 0f);
			OKBtn.transform.localPosition = new Vector3(100f, -225f, 0f);
		}
		else if(type == 3)
		{
			if(null != CancelBtn)
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CancelBtn);
			if(null != OKBtn)
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, OKBtn);

			CancelBtn.transform.localPosition = new Vector3(0f, -225f, 0f);
		}
		else
		{
			if(null != CancelBtn)
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, CancelBtn);
			if(null != OKBtn)
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, OKBtn);
			OKBtn.transform.localPosition = new Vector3(0f, -225f, 0f);
		}
	}

	//-------------------------------------------------------------------------------

	private string getRequestTitleMessagebyType(int type)
	{
		string title = string.Empty;
		
		// Maps types 0 to 3 to a request title. Any other type returns an empty string.
		switch(type)
		{
			case 0:
				title = "비무 신청";
			break;
			
			case 1:
				title = "거래 신청";
			break;
			
			case 2:
				title = "친구 신청";
			break;
			
			case 3:
				title = "동행 신청";
			break;
			
			default:
			break;
		}
		
		return title;
	}

	//-------------------------------------------------------------------------------
	private string getResponseTitleMessagebyType(int type)
	{
		string title = string.Empty;
		
		// Uses the same type numbers as the request titles, but for the receiving side.
		switch(type)
		{
			case 0:
				title = "비무 요청";
			break;
			
			case 1:
				title = "거래 요청";
			break;
			
			case 2:
				title = "친구 요청";
			break;
			
			case 3:
				title = "동행 요청";
			break;
			
			default:
			break;
		}
		
		return title;
	}
	
    //-------------------------------------------------------------------------------

	private string getRequestCenterMessagebyType(int type, string targetAvatarName)
	{
		string content = string.Empty;
		
		// Prefixes the target's name to a fixed question. An unknown type yields an empty string
		// without using the name.
		switch(type)
		{
			case 0:
				content = targetAvatarName + " 님께 비무를 신청 하시겠습니까?. ";
			break;
			
			case 1:
				content = targetAvatarName + " 님께 거래를 신청 하시겠습니까?.";
			break;
			
			case 2:
				content = targetAvatarName + "님께 친구를 신청 하시겠습니까?. ";
			break;
			
			case 3:
				content = targetAvatarName + "님께 동행을 신청 하시겠습니까?. ";
			break;
			
			default:
			break;
		}
		
		return content;
	}
	
	//-------------------------------------------------------------------------------
	private string getResponseCenterMessagebyType(int type, string requesterAvatarName)
	{
		string content = string.Empty;
		
		// The center text has a line break before the accept question. Unknown types return an
		// empty string.
		switch(type)
		{
			case 0:
				content = requesterAvatarName + " 님이 비무를 요청 하였습니다.\n 수락 하시겠습니까?";
			break;
			
			case 1:
				content = requesterAvatarName + " 님이 거래를 요청 하였습니다. \n 수락 하시겠습니까?";
			break;
			
			case 2:
				content = requesterAvatarName + " 님이 친구를 요청 하였습니다. \n 수락 하시겠습니까?";
			break;
			
			case 3:
				content = requesterAvatarName + " 님이 동행을 요청 하였습니다. \n 수락 하시겠습니까?";
			break;
			
			default:
			break;
		}
		
		return content;
	}
	
	//-------------------------------------------------------------------------------
	private void setActive(bool isActive)
	{
		// Turns the whole pop-up object on or off through the shared helper.
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
	}
}
