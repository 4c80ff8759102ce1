/*
 * Runs the tribe-choice step of character creation, covering three tribe buttons, two description
 * labels, the tribe info panel and a 3D preset preview. Each time the object is enabled, it reads
 * the three per-tribe creation limits into LimitList, marks limited buttons, and selects the first
 * unlimited tribe by calling its click handler. A click handler refuses a limited tribe with a red
 * message. Otherwise it plays the background animation only when the tribe changes, then updates
 * the buttons and labels, the character preset and the info panel, in that order. Reset clears the
 * choice to -1, restores the buttons from LimitList and removes the 3D model.
 */
using UnityEngine;
using Global;
using System.Collections.Generic;

public class TribeSelect : MonoBehaviour {

	/// <summary>
	/// One creation limit per tribe in button order, where 1 means limited and 0 means allowed.
	/// Button i reads LimitList[i], so TribeBtnUI must not have more entries than this list.
	/// </summary>
	private List<int> LimitList = new List<int>();
	/// <summary>
	/// Set to -1 by reset; the click handlers compare against it so a repeat click does not replay
	/// the background animation.
	/// </summary>
	public int CurrSelectTribeIndex { get; private set; }

	public UILabel MiddleDescLabel;
	public UILabel TribeDescLabel;

	public TribeUI[] TribeBtnUI;
	public TribeInfo TribeInfoUI;
	public CharPreset CharPreset;

	public CHARCREATEPanelUI OwnerPanel;

	/// <summary>
	/// The last tribe index highlighted. OnEnable uses it to pick a handler, and it keeps its old
	/// value when every tribe is limited.
	/// </summary>
	private int tempTribeIndex = 0;

	//==================================================================================================//
	#region Interface_Function

	public void Initialize()
	{
		reset();
	}

	public void Reset()
	{
		// reset sets the choice to -1 and rebuilds the buttons; resetTribeSelectUI then reapplies
		// the limits from the list as OnEnable last filled it.
		reset();
		resetTribeSelectUI();
		CharPreset.ClearChar3DModel();
	}

	//UI 버튼 중 중앙에 있는 캐릭터 선택 버튼이 있음, 이벤트를 탈 때 캐릭터도 같이 바뀌어야 함.
	//중앙 캐릭터 클릭시 실행되는 버튼

	public void OnClickJUNGPABtn()
    {
		if(S01_GLOBAL_OBJECT.Instance.LimiTribe1_CreateState == 1)
        {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("현재는 해당 새력의 캐릭터를 생성할 수 없습니다.", Color.red);
			return;
        }
		if (CurrSelectTribeIndex != (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768)
        {
			// Each handler plays its own background number (1, 2 or 3), and only when switching
			// from another tribe or from no choice.
			OwnerPanel.CharacterCam.PlayTribeBGAnimation(1);
        }
		setSelectTribeUI((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768);
		// The preview is always set up with preset 0 for the chosen tribe.
		CharPreset.SetPreset_TribeSelect((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768, 0);
		TribeInfoUI.SetSelectTribeInfo((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768);
	}

	//UI 버튼 중 중앙에 있는 캐릭터 선택 버튼이 있음, 이벤트를 탈 때 캐릭터도 같이 바뀌어야 함.
	//중앙 캐릭터 클릭시 실행되는 버튼
	public void OnclickSAPABtn()
    {
		if (S01_GLOBAL_OBJECT.Instance.LimiTribe2_CreateState == 1)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("현재는 해당 새력의 캐릭터를 생성할 수 없습니다.", Color.red);
			return;
		}

		if (CurrSelectTribeIndex != (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA)
		{
			OwnerPanel.CharacterCam.PlayTribeBGAnimation(2);
		}
		setSelectTribeUI((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA);
		CharPreset.SetPreset_TribeSelect((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA, 0);
		TribeInfoUI.SetSelectTribeInfo((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA);
	}

	//UI 버튼 중 중앙에 있는 캐릭터 선택 버튼이 있음, 이벤트를 탈 때 캐릭터도 같이 바뀌어야 함.
	//중앙 캐릭터 클릭시 실행되는 버튼
	public void OnClickMAGYOBtn()
    {
		if (S01_GLOBAL_OBJECT.Instance.LimiTribe3_CreateState == 1)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("현재는 해당 새력의 캐릭터를 생성할 수 없습니다.", Color.red);
			return;
		}

		if (CurrSelectTribeIndex != (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO)
		{
			OwnerPanel.CharacterCam.PlayTribeBGAnimation(3);
		}
		
		setSelectTribeUI((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO);
		CharPreset.SetPreset_TribeSelect((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO, 0);
		TribeInfoUI.SetSelectTribeInfo((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO);
	}

	void OnEnable()
	{
		// Rebuilt on every enable, so limit changes made since the last showing take effect.
		LimitList.Clear();
		LimitList.Add(S01_GLOBAL_OBJECT.Instance.LimiTribe1_CreateState);
		LimitList.Add(S01_GLOBAL_OBJECT.Instance.LimiTribe2_CreateState);
		LimitList.Add(S01_GLOBAL_OBJECT.Instance.LimiTribe3_CreateState);

		for(int i = 0; i < TribeBtnUI.Length; ++i)
        {
			// The first pass dims every button and shows the lock on limited ones.
			TribeBtnUI[i].OnTribeSelect(false, LimitList[i] == 1 ? true : false);
		}

		// The second pass highlights only the first unlimited tribe and stops there.
		for (int i = 0; i < TribeBtnUI.Length; ++i)
		{
			if(LimitList[i] == 0)
            {
				TribeBtnUI[i].OnTribeSelect(true, false);
				tempTribeIndex = i;
				break;
			}
			
		}
		
		// Example: if only the first tribe is limited, the loop stops at i = 1 and the handler
		// whose enum value is 1 runs the full selection. If all tribes are limited, the old
		// tempTribeIndex is used, and that handler shows the red message.
		if(tempTribeIndex == (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768)
        {
			OnClickJUNGPABtn();
        }
		else if(tempTribeIndex == (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA)
        {
			OnclickSAPABtn();
        }
		else if (tempTribeIndex == (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO)
		{
			OnClickMAGYOBtn();
		}

		
	}

	public void SetActive(bool isActive)
    {
		setActive(isActive);
    }
	#endregion

	//==================================================================================================//

	#region Private_Function

	private void initializeTribeSelectUI()
    {
		for (int i = 0; i < TribeBtnUI.Length; ++i)
		{
			TribeBtnUI[i].Initialize();
		}
	}

	private void resetTribeSelectUI()
	{
		for (int i = 0; i < TribeBtnUI.Length; ++i)
		{
			TribeBtnUI[i].Reset();
			
		}

		for (int i = 0; i < TribeBtnUI.Length; ++i)
		{
			TribeBtnUI[i].OnTribeSelect(false, LimitList[i] == 1 ? true : false);
			
		}

		for (int i = 0; i < TribeBtnUI.Length; ++i)
		{
			if (LimitList[i] == 0)
			{
				TribeBtnUI[i].OnTribeSelect(true, false);
				tempTribeIndex = i;
				break;
			}
		}

	}

	private void setSelectTribeUI(int tribeIndex)
    {

		// Out-of-range indices return before any button, label or field changes.
		if (tribeIndex < (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768)
			return;

		if (tribeIndex > TribeBtnUI.Length)
			return;

		// Dims all buttons first, so the previous highlight is cleared.
		for (int i = 0; i < TribeBtnUI.Length; ++i)
		{
			TribeBtnUI[i].OnTribeSelect(false, LimitList[i] == 1 ? true : false);
		}


		for (int i = 0; i < TribeBtnUI.Length; ++i)
		{

			// Only unlimited buttons are revisited; limited ones keep their lock and dim tint from
			// the first pass.
			if (LimitList[i] == 0)
			{
				if (i == tribeIndex)
				{
					TribeBtnUI[i].OnTribeSelect(true, LimitList[i] == 1 ? true : false);
				}
				else
				{
					TribeBtnUI[i].OnTribeSelect(false, LimitList[i] == 1 ? true : false);
				}
			}
		}

		// The chosen index is stored only after the buttons are updated.
		tempTribeIndex = tribeIndex;
		setCurrTribeDescLabel(tribeIndex);
		CurrSelectTribeIndex = tribeIndex;
	}

	private void setCurrTribeDescLabel(int tribeIndex)
    {
		switch (tribeIndex)
        {
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768:
				// Message pairs are 53/54, 55/56 and 57/58; the middle label switches to the
				// larger tribe-title size.
				setMissleDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(53), false);
				setTribeDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(54));
				break;
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA:
				setMissleDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(55), false);
				setTribeDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(56));
				break;
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO:
				setMissleDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(57), false);
				setTribeDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(58));
				break;
        }
    }

	private void setMissleDescLabel(string text, bool isDefault = true)
    {

		if (null != MiddleDescLabel)
		{
			// The default prompt uses size 30; a tribe title uses size 50.
			if (isDefault)
			{
				MiddleDescLabel.fontSize = 30;
			}
			else
			{
				MiddleDescLabel.fontSize = 50;
			}

			UtilitySetting.SET_LABEL(MiddleDescLabel, text, Color.white);
		}

	}

	private void setTribeDescLabel(string text)
    {
		if (null != TribeDescLabel)
		{
			UtilitySetting.SET_LABEL(TribeDescLabel, text, Color.black);
		}
	}

	private void setActive(bool isActive)
    {
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive,gameObject);
	}

	private void reset()
    {
		CurrSelectTribeIndex = -1;
		initializeTribeSelectUI();

		// Shows prompt message 52 at the default size and clears the tribe description until a
		// tribe is chosen.
		setMissleDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(52), true);
		setTribeDescLabel(string.Empty);
	}

	#endregion
	//==================================================================================================//
}
