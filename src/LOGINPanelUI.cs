/*
 * Title-scene login panel that holds the account and platform login views and the credentials
 * entered in them. Initialize registers the panel for the TITLE scene and initializes both child
 * views. In asset-bundle mode, when GOOGLE_LOGIN_CHECK is false, it switches to the account form;
 * the panel is then deactivated. In bundle mode, step 0 starts a coroutine when the device state
 * is 1. That coroutine waits each frame for a GoogleID, then checks locate info and either reports
 * an error or advances to the TITLE step.
 */
using System.Collections;
using UnityEngine;

public class LOGINPanelUI : UIObj
{
	public AccountLogin AccountRoot;

	public PlatformLogin PlatformRoot;

	public GameObject GameStart;

	/// <summary>
	/// Set only through SetAccountData and only with non-empty values, so an empty input keeps the
	/// previous value.
	/// </summary>
	public string ID
	{
		get;
		private set;
	}

	public string PW
	{
		get;
		private set;
	}

	public void ChangeStep(int nextStep)
	{
		changeStep(nextStep);
	}

	/// <summary>
	/// Each non-empty value is written to three places: the property, UtilitySetting, and
	/// PlayerPrefs. AccountLogin reads the PlayerPrefs keys back to prefill its form.
	/// </summary>
	public void SetAccountData(string id, string pw)
	{
		if (!string.IsNullOrEmpty(id))
		{
			ID = id;
			UtilitySetting.id = ID;
			PlayerPrefs.SetString("mI_ID", ID);
		}
		if (!string.IsNullOrEmpty(pw))
		{
			PW = pw;
			UtilitySetting.pw = PW;
			PlayerPrefs.SetString("mI_PASSWORDID", PW);
		}
	}

	public void OnClickAccountLogin()
	{
		if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)
		{
			StartCoroutine(CoLogin());
		}
	}

	/// <summary>
	/// Polls once per frame. A nonzero locate result ends the loop after posting the error. Success
	/// ends it only when a TitleController exists; without one, the loop keeps polling and rechecks
	/// locate info every frame.
	/// </summary>
	private IEnumerator CoLogin()
	{
		while (true)
		{
			if (S01_GLOBAL_OBJECT.Instance.GoogleID != null)
			{
				int num = S02_NETWORK_OBJECT.Instance.GetLocateInfo();
				if (num != 0)
				{
					setNET_ErrorMessage(num);
					break;
				}
				if (null != TitleController.Instance)
				{
					TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE);
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(1);
					break;
				}
			}
			yield return null;
		}
	}

	public override void Initialize(int depth)
	{
		setData(UtilitySetting.E_SCENE_TYPE.TITLE, base.gameObject);
		reset();
		base.Initialize(depth);
	}

	public override void DeInitialize()
	{
		base.DeInitialize();
	}

	/// <summary>
	/// The object is activated before the base call and, in DeActivateUI, deactivated only after
	/// it, so the base logic always runs on an active object.
	/// </summary>
	public override void ActivateUI()
	{
		setactivate(true);
		base.ActivateUI();
	}

	public override void DeActivateUI()
	{
		base.DeActivateUI();
		setactivate(false);
	}

	private void initialize()
	{
		if (null != AccountRoot)
		{
			AccountRoot.Initialize();
		}
		if (null != PlatformRoot)
		{
			PlatformRoot.Initialize();
		}
		// Shows the account form at startup only in bundle mode with GOOGLE_LOGIN_CHECK false;
		// otherwise both views keep the state their own Initialize left.
		if (null != AssetBundleManager.Instance && AssetBundleManager.Instance.ASSETBUNDLE_MODE && !AssetBundleManager.Instance.GOOGLE_LOGIN_CHECK)
		{
			changeStep(1);
		}
	}

	/// <summary>
	/// Step 0 does nothing outside bundle mode. Step 1 shows the account form and hides the
	/// platform view. Any other value only logs an error.
	/// </summary>
	private void changeStep(int nextStep)
	{
		switch (nextStep)
		{
		case 0:
			if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
			{
				OnClickAccountLogin();
			}
			break;
		case 1:
			if (null != AccountRoot)
			{
				AccountRoot.SetActive(isActive: true);
			}
			if (null != PlatformRoot)
			{
				PlatformRoot.SetActive(isActive: false);
			}
			break;
		default:
			Debug.LogError("!!!!! NEXT STEP INDEX ERROR !!!!! " + nextStep);
			break;
		}
	}

	private void reset()
	{
		initialize();
		setactivate(false);
	}

	/// <summary>
	/// Same id mapping as in AccountLogin, but result 4 also opens QA popup 5, whose confirm opens
	/// the store page. Messages posted here do not change the title step.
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
			if (null != UIController.Instance)
			{
				UIController.Instance.SetActiveQAPopup(5, string.Empty, onCallbackConfirmUpdateOk, null);
			}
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

	private void onCallbackConfirmUpdateOk()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.alviren.tsm");
	}

	/// <summary>
	/// Unlike AccountLogin's version, this one neither converts backslash-n sequences nor changes
	/// the title step.
	/// </summary>
	private void setExcepMessage(string message)
	{
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON");
		COMMONPanelUI component = uIObj.CurrSceneUIObj.GetComponent<COMMONPanelUI>();
		if (null != component)
		{
			component.SetLabelText(message, Color.red);
		}
	}
}
