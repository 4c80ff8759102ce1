/*
 * Runs the potion option panel for one potion type, chosen by PotionType: 1 is HP and any other
 * value is MP. Init picks the candidate potion item indices and the hotkey slot, and must run
 * before ActivateUI, which marks the equipped potion, shows owned counts and loads the
 * auto-recovery gauge. Clicks send hotkey changes and the gauge value through S02_NETWORK_OBJECT.
 * The UI_HOTKEY_CHANGE and UI_POTION_ITEM_CHANGE messages, heard while enabled, redraw the panel
 * from updated data.
 */
using UnityEngine;

public class UIIngamePotionOption : MonoBehaviour
{
	private const int POTION_KINDS = 5;

	public int PotionType = -1; //1. HP 2. MP
	private int gaugeValue;

	public UILabel[] ArrLb_Potion; //0~4

	public UISlider Slider_AutoGuage;
	public UISprite[] Sp_PotionIcon;
	public UISprite[] Sp_PotionSelect;
	public UILabel Label_AutoGuage;

	/// <summary>
	/// Item indices of the candidate potions, filled by Init; positions match Sp_PotionIcon,
	/// Sp_PotionSelect and ArrLb_Potion.
	/// </summary>
	[HideInInspector] private int[] potionIndex = new int[POTION_KINDS];
	/// <summary>
	/// Indexes mItemHotkeyInfo; one higher gives the slot number sent to the server.
	/// </summary>
	[HideInInspector] private int hotkeyIndex = 0; // 0:HP 1:MP
	/// <summary>
	/// Icon tint for potions the avatar does not own.
	/// </summary>
	private Color32 disableColor = new Color32(72, 72, 72, 255);

	void OnEnable()
	{
		BroadCastMessenger<int, int>.AddListener(BroadMsg.UI_HOTKEY_CHANGE, SetItemHotkey);
		BroadCastMessenger<int>.AddListener(BroadMsg.UI_POTION_ITEM_CHANGE, UpdatePotion);
	}

	void OnDisable()
	{
		BroadCastMessenger<int, int>.RemoveListener(BroadMsg.UI_HOTKEY_CHANGE, SetItemHotkey);
		BroadCastMessenger<int>.RemoveListener(BroadMsg.UI_POTION_ITEM_CHANGE, UpdatePotion);
	}

	public void Init()
	{
 		if (PotionType == 1) //HP
		{
			potionIndex = new int[5] { 34, 32, 24, 23, 25 };
			hotkeyIndex = 0;
		}
		else
		{
			potionIndex = new int[5] { 35, 33, 30, 29, 31 };
			hotkeyIndex = 1;
		}
	}

	public void ActivateUI()
	{
		Reset_PotionOption();

		// Loads the life ratio for HP and the mana ratio for any other type, as a whole percent.
		if (PotionType == 1)
			gaugeValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio; //연동데이터
		else
			gaugeValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio; //연동데이터

		Set_Gauge();
	}

	private void Reset_PotionOption()
	{
		// The equipped potion is white and selected; the others are white if owned and greyed with
		// disableColor if not. Counts use the "n0" format with group separators, so 1234 can show
		// as 1,234, and a count of 0 leaves the label empty.
		int currPotionIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[hotkeyIndex]; 
		
		for (int i = 0; i < POTION_KINDS; i++)
		{
			int amount = Get_ItemAmount(potionIndex[i]);

			if (potionIndex[i] == currPotionIndex) //장착포션
			{
				Sp_PotionIcon[i].color = Color.white;
				Sp_PotionSelect[i].gameObject.SetActive(true);
			}
			else
			{
				Sp_PotionSelect[i].gameObject.SetActive(false);

				if (amount > 0) //장착포션은 아니나 소유한 포션
					Sp_PotionIcon[i].color = Color.white;
				else  //소유하지 않은 포션
					Sp_PotionIcon[i].color = disableColor;
			}

			string amountStr = amount > 0 ? amount.ToString("n0") : string.Empty; //개수 0이면 표시 안함
			ArrLb_Potion[i].text = string.Format("{0}", amountStr);
		}
	}

	private int Get_ArrayPotionIndex(int itemIndex)
	{
		for (int i = 0; i < POTION_KINDS; i++)
		{
			if (potionIndex[i] == itemIndex)
				return i;
		}

		return -1;
	}


	private int[] Get_ItemAmount()
	{
		int[] amountList = new int[5];

		for (int i = 0; i < POTION_KINDS; i++)
		{
			amountList[i] = UtilitySetting.GetMAXAmountPotionItem(potionIndex[i]);
		}

		return amountList;
	}

	/// <summary>
	/// Adds mDuplication over every inventory slot up to mInventoryInfoSize holding the item,
	/// skipping slots with index 0 or less, so stacks of 20 and 5 give 25.
	/// </summary>
	private int Get_ItemAmount(int itemIndex)
	{
		int amount = 0;
		G_AVATAR_INFO mG_AVATAR_INFO = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX];
		
		for (int i = 0; i < mG_AVATAR_INFO.mInventoryInfoSize; i++)
		{
			if (mG_AVATAR_INFO.mInventoryInfo[i].mIndex <= 0)
				continue;

			if (mG_AVATAR_INFO.mInventoryInfo[i].mIndex == itemIndex)
				amount += mG_AVATAR_INFO.mInventoryInfo[i].mDuplication;
		}

		return amount;
	}


	public void Onclick_Potion() //포션 선택(Select), 해제 
	{
		string uiButtonName = string.Empty;

		if (UIEventTrigger.current)
			uiButtonName = UIEventTrigger.current.name;

		// The slot comes from the clicked trigger's name: the first of the digits 0 to 4 found by
		// Contains, checked in that order, wins, and a name with none of them, or no current
		// trigger, selects 0.
		int idx = 0;

		if (uiButtonName.Contains("0"))
			idx = 0;
		else if (uiButtonName.Contains("1"))
			idx = 1;
		else if (uiButtonName.Contains("2"))
			idx = 2;
		else if (uiButtonName.Contains("3"))
			idx = 3;
		else if (uiButtonName.Contains("4"))
			idx = 4;

		
		// Potions the avatar does not own cannot be chosen.
		if (Get_ItemAmount(potionIndex[idx]) <= 0) //미보유포션
			return;


		int curr_Potion = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[hotkeyIndex];
		
		// Clicking the equipped potion sends 0 to clear the slot; any other owned potion replaces
		// it.
		if (curr_Potion == potionIndex[idx]) //장착해제
		{
			S02_NETWORK_OBJECT.Instance.T_SET_ITEM_HOTKEY(hotkeyIndex + 1, 0);
		}
		else //장착 변경
		{
			S02_NETWORK_OBJECT.Instance.T_SET_ITEM_HOTKEY(hotkeyIndex + 1, potionIndex[idx]);
		}
	}


	/// <summary>
	/// Keeps the slider between 0.1 and 0.9 and shows it rounded up to a whole percent, so 0.123
	/// shows 13% and 0.95 is pulled back to 90%.
	/// </summary>
	public void OnValueChange_Gauge()
	{

		if (Slider_AutoGuage.value >= 0.9f)
		{
			Slider_AutoGuage.value = 0.9f;
		}

		if (Slider_AutoGuage.value <= 0.1f)
		{
			Slider_AutoGuage.value = 0.1f;
		}

		int valuePersent = Mathf.CeilToInt(Slider_AutoGuage.value * 100);
		Label_AutoGuage.text = string.Format("{0}%", valuePersent);
	}

	/// <summary>
	/// Sends the slider percent as this panel's ratio and resends the other ratio unchanged from
	/// the avatar data.
	/// </summary>
	public void OnClickCloseButton()
	{
		if (PotionType == 1)
		{
			int value = Mathf.CeilToInt(Slider_AutoGuage.value * 100);
			S02_NETWORK_OBJECT.Instance.T_AUTO_RECOVERY_RATIO(value, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio);
		}
		else
		{
			int value = Mathf.CeilToInt(Slider_AutoGuage.value * 100);
			S02_NETWORK_OBJECT.Instance.T_AUTO_RECOVERY_RATIO(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio, value);
		}
	}

	/// <summary>
	/// Sends the same request as OnClickCloseButton.
	/// </summary>
	public void Onclick_Close()
	{
		if (PotionType == 1)
		{
			int value = Mathf.CeilToInt(Slider_AutoGuage.value * 100);
			S02_NETWORK_OBJECT.Instance.T_AUTO_RECOVERY_RATIO(value, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio);
		}
		else
		{
			int value = Mathf.CeilToInt(Slider_AutoGuage.value * 100);
			S02_NETWORK_OBJECT.Instance.T_AUTO_RECOVERY_RATIO(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio, value);
		}
	}

	private void Server_Recv_SetPotion() //포션 장착 성공
	{
		Close();
	}

	void UpdatePotion(int itemIdx) //포션 수량 변경
	{
		// Ignored while the panel is hidden; otherwise counts and tints are redrawn.
		if (!this.gameObject.activeSelf)
			return;
		
		Reset_PotionOption();
	}

	private void SetItemHotkey(int type, int itemIdx)
	{
		// Reacts only to changes for this panel's type, and rebuilds the hot buttons as well so
		// they show the new potion.
		if (type != PotionType)
			return;
		
		Reset_PotionOption();
		UIInGame.Instance.UIUseItem.InitializeSetData();
	}

	private void Close()
	{
		SetActivate(false);
	}

	public void InitGauge()
	{
		Slider_AutoGuage.value = gaugeValue * 0.01f;
		Label_AutoGuage.text = string.Format("{0}%", gaugeValue);
	}

	/// <summary>
	/// The stored ratio is a percent, so 45 sets the slider to 0.45 and the label to 45%.
	/// </summary>
	private void Set_Gauge()
	{
		Slider_AutoGuage.value = gaugeValue * 0.01f;
		Label_AutoGuage.text = string.Format("{0}%", gaugeValue);
	}

	public void SetActivate(bool isActive)
	{
		this.gameObject.SetActive(isActive);
	}

}
