/*
 * Drives the ID/password login form on the title screen. Initialize closes any open network
 * connection and prefills both inputs from values saved in PlayerPrefs. SetActive shows or hides
 * the form and, when showing it, switches the title background. OnClickAccountLogin first checks
 * that both fields are non-empty, then asks the network object for locate info. On a zero result
 * it hands the typed ID and password to the LOGIN panel and moves the title scene to its TITLE
 * step. Any failure posts a red message on the COMMON panel and returns to the LOGIN step, and a
 * click sound plays on every path.
 */
using UnityEngine;

public class AccountLogin : MonoBehaviour
{
	/// <summary>
	/// Display labels that setLabelText fills from PlayerPrefs; their text is then copied into
	/// IdInput and PwInput.
	/// </summary>
	public UILabel IdLabel;

	public UILabel PwLabel;

	public UIInput IdInput;

	public UIInput PwInput;

	/// <summary>
	/// Backgrounds for the two fields and the login button; setBGSprite gives each one an atlas
	/// only when it has none.
	/// </summary>
	public UISprite IDBG;

	public UISprite PWBG;

	public UISprite LOGINBG;

	public void Initialize()
	{
		reset();
	}

	public void SetActive(bool isActive)
	{
		setActive(isActive);
		if (isActive)
		{
			BGPanelUI bGPanelUI = null;
			// The BG panel is looked up only when a UIController exists; with none, the background
			// stays as it is.
			if (null != UIController.Instance)
			{
				UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "BG");
				bGPanelUI = uIObj.CurrSceneUIObj.GetComponent<BGPanelUI>();
			}
			if (null != bGPanelUI)
			{
				bGPanelUI.ChangeBgTexture(2);
			}
		}
	}

	public void OnClickAccountLogin()
	{
		// On a validation failure, checkID or checkPW has already shown its message and set the
		// LOGIN step, so only the sound remains.
		if (checkLocalInputData())
		{
			// GetLocateInfo returns 0 on success; any other value is turned into a message by
			// setNET_ErrorMessage.
			int num = S02_NETWORK_OBJECT.Instance.GetLocateInfo();
			if (num != 0)
			{
				setNET_ErrorMessage(num);
			}
			else
			{
				UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "LOGIN");
				LOGINPanelUI component = uIObj.CurrSceneUIObj.GetComponent<LOGINPanelUI>();
				if (null != component)
				{
					// Passes the raw input values; LOGINPanelUI stores and persists only the
					// non-empty ones.
					component.SetAccountData(IdInput.value, PwInput.value);
				}
				if (null != TitleController.Instance)
				{
					// Credentials are stored before the step changes to TITLE.
					TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE);
				}
			}
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(1);
	}

	public void OnClickQuit()
	{
	}

	/// <summary>
	/// Maps a nonzero locate result to a message id: 1→11, 3→13, 4→14, 6→15, and 2, 5 or any other
	/// value→12. For example, a result of 5 shows message 12.
	/// </summary>
	private void setNET_ErrorMessage(int resultIndex)
	{
		switch (resultIndex)
		{
		case 1:
			setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(11));
			break;
		case 2:
			setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(12));
			break;
		case 3:
			setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(13));
			break;
		case 4:
			setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(14));
			break;
		case 5:
			setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(12));
			break;
		case 6:
			setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(15));
			break;
		default:
			setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(12));
			break;
		}
	}

	/// <summary>
	/// Shows the message in red on the COMMON panel, which clears it after its timed display. The
	/// title scene returns to the LOGIN step even when that panel has no COMMONPanelUI.
	/// </summary>
	private void setExcepMessage(string message)
	{
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON");
		COMMONPanelUI component = uIObj.CurrSceneUIObj.GetComponent<COMMONPanelUI>();
		if (null != component)
		{
			// Message texts may hold a literal backslash followed by n; these two characters are
			// turned into real line breaks here.
			message = message.Replace("\\n", "\n");
			component.SetLabelText(message, Color.red);
		}
		TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.LOGIN);
	}

	/// <summary>
	/// The ID is checked first and the check stops on failure, so at most one message appears: an
	/// empty ID never also reports an empty password.
	/// </summary>
	private bool checkLocalInputData()
	{
		bool flag = checkID();
		if (!flag)
		{
			return false;
		}
		flag = checkPW();
		if (!flag)
		{
			return false;
		}
		return true;
	}

	private bool checkID()
	{
		bool flag = false;
		flag = checkLength(IdInput);
		if (!flag)
		{
			setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(5));
			flag = false;
		}
		return flag;
	}

	private bool checkPW()
	{
		bool flag = false;
		flag = checkLength(PwInput);
		if (!flag)
		{
			setExcepMessage(S03_DATA_OBJECT.Instance.GET_MESSAGE(6));
			flag = false;
		}
		return flag;
	}

	/// <summary>
	/// A missing input counts as empty. Any value of one or more characters passes, so
	/// whitespace-only text is accepted.
	/// </summary>
	private bool checkLength(UIInput inputObj)
	{
		if (null == inputObj)
		{
			return false;
		}
		if (inputObj.value.Length < 1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Each label gets its saved PlayerPrefs value, or an empty string when nothing is saved, and
	/// that text is then pushed into the matching input. An input is filled only when its label
	/// exists.
	/// </summary>
	private void setLabelText()
	{
		if (null != IdLabel)
		{
			if (!string.IsNullOrEmpty(PlayerPrefs.GetString("mI_ID")))
			{
				IdLabel.text = PlayerPrefs.GetString("mI_ID");
			}
			else
			{
				IdLabel.text = string.Empty;
			}
			if (null != IdInput)
			{
				IdInput.Set(IdLabel.text, true);
			}
		}
		if (null != PwLabel)
		{
			if (!string.IsNullOrEmpty(PlayerPrefs.GetString("mI_PASSWORDID")))
			{
				PwLabel.text = PlayerPrefs.GetString("mI_PASSWORDID");
			}
			else
			{
				PwLabel.text = string.Empty;
			}
			if (null != PwInput)
			{
				PwInput.Set(PwLabel.text, true);
			}
		}
	}

	private void setActive(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, base.gameObject);
	}

	/// <summary>
	/// Closes any open network connection before prefilling the form, then applies the asset-bundle
	/// sprites.
	/// </summary>
	private void reset()
	{
		if (null != S02_NETWORK_OBJECT.Instance)
		{
			S02_NETWORK_OBJECT.Instance.Close();
		}
		setLabelText();
		if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
		{
			setBGSprite();
		}
	}

	/// <summary>
	/// Each sprite is changed only while its atlas is null, so repeated calls keep an atlas that is
	/// already set; all three load the same atlas by name.
	/// </summary>
	private void setBGSprite()
	{
		if (IDBG.atlas == null)
		{
			IDBG.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
			IDBG.spriteName = "UI_IMG_10X10";
		}
		if (PWBG.atlas == null)
		{
			PWBG.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
			PWBG.spriteName = "UI_IMG_10X10";
		}
		if (LOGINBG.atlas == null)
		{
			LOGINBG.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
			LOGINBG.spriteName = "UI_BTN_MAX";
		}
	}
}
