/*
 * Terms-of-use consent panel shown before the download starts. Awake fills the labels and shows
 * the agreement view, then hides the whole panel when AssetBundleManager.mState is false. Each
 * check button toggles one SelectCheckerSprs entry, and that entry's visibility is the consent
 * state itself. onGameStart switches to the DownLoad view only when entries 0–2 are all visible;
 * otherwise it shows a prompt through MessageClear. Entries 3 and 4 also flip the push flags, and
 * the all-agree button shows every entry and then tries to start.
 */
using UnityEngine;

public class GameUseServicePanel : MonoBehaviour
{
	/// <summary>
	/// Indexes 0–4 label the same choices as checker indexes 0–4: the three required terms, then
	/// day push and night push.
	/// </summary>
	public UILabel[] L_BTN_LABELS;

	public UILabel descLabel;

	/// <summary>
	/// Index 0 labels the all-agree button and index 1 the start button.
	/// </summary>
	public UILabel[] B_BTN_LABELS;

	/// <summary>
	/// Entry visibility records each choice; entries 0–2 have no separate bool.
	/// </summary>
	public UISprite[] SelectCheckerSprs;

	public GameObject PushTip;

	public GameObject NightPushTip;

	public UILabel MessageLb;

	public GameObject UseAgree;

	public GameObject DownLoad;

	private WebViewObject webView;

	/// <summary>
	/// Push choices flipped together with checkers 3 and 4; both start as false.
	/// </summary>
	private bool mPush;

	private bool mNightPush;

	/// <summary>
	/// Each terms button opens a web view on a fixed page.
	/// </summary>
	public void OnClickServiceUserBtn()
	{
		CreateWebView("https://community.example/terms/235");
	}

	public void OnClickUserDataInfoBtn()
	{
		CreateWebView("https://community.example/terms/40");
	}

	public void OnClickUserGameUseInfoBtn()
	{
		CreateWebView("https://community.example/terms/38");
	}

	public void OnClickPushServiceBtn()
	{
		ShowPushTip();
	}

	public void OnClickNightPushServiceBtn()
	{
		ShowNightpushTip();
	}

	public void OnEnableServiceGameCheck()
	{
		setActiveSelectChecker(0);
	}

	public void OnEnableUserDataInfoCheck()
	{
		setActiveSelectChecker(1);
	}

	public void OnEnableUserGameUseCheck()
	{
		setActiveSelectChecker(2);
	}

	public void OnClickDayPushEnableCheck()
	{
		setActiveSelectChecker(3);
	}

	public void OnClickNightEnableCheck()
	{
		setActiveSelectChecker(4);
	}

	public void OnClickAllAgree()
	{
		setActiveSelectChecker(5);
	}

	public void OnClickGameStart()
	{
		onGameStart();
	}

	private void Awake()
	{
		setServiceUseBtnLabel();
		setUserDataBtnLabel();
		setGameUseDataBtnLabel();
		setDayPushBtnLabel();
		setNightPushBtnLabel();
		setDescLabel();
		setAllAgreeBtnLabel();
		setGameStartBtnLabel();
		// The agreement view is activated before the mState check, so it is visible whenever the
		// panel stays up.
		UseAgree.SetActive(true);
		// Terms accepted on an earlier start: the panel stays hidden.
		if (!AssetBundleManager.Instance.mState)
		{
			reset();
		}
	}

	/// <summary>
	/// Clears all choices by hiding every checker sprite, then rewrites the labels.
	/// </summary>
	private void initialize()
	{
		if (SelectCheckerSprs != null)
		{
			for (int i = 0; i < SelectCheckerSprs.Length; i++)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SelectCheckerSprs[i].gameObject);
			}
		}
		setServiceUseBtnLabel();
		setUserDataBtnLabel();
		setDayPushBtnLabel();
		setNightPushBtnLabel();
		setDescLabel();
		setAllAgreeBtnLabel();
		setGameStartBtnLabel();
	}

	/// <summary>
	/// Indexes 0–4 toggle one checker's visibility, and 3 and 4 also flip mPush or mNightPush.
	/// Index 5 shows every checker and tries to start, and any other index does nothing. For
	/// example, two clicks on index 3 leave both the sprite and mPush as they began.
	/// </summary>
	private void setActiveSelectChecker(int checkerIndex)
	{
		switch (checkerIndex)
		{
		case 0:
			if (null != SelectCheckerSprs[0])
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(!SelectCheckerSprs[0].gameObject.activeSelf, SelectCheckerSprs[0].gameObject);
			}
			break;
		case 1:
			if (null != SelectCheckerSprs[1])
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(!SelectCheckerSprs[1].gameObject.activeSelf, SelectCheckerSprs[1].gameObject);
			}
			break;
		case 2:
			if (null != SelectCheckerSprs[2])
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(!SelectCheckerSprs[2].gameObject.activeSelf, SelectCheckerSprs[2].gameObject);
			}
			break;
		case 3:
			mPush = !mPush;
			if (null != SelectCheckerSprs[3])
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(!SelectCheckerSprs[3].gameObject.activeSelf, SelectCheckerSprs[3].gameObject);
			}
			break;
		case 4:
			mNightPush = !mNightPush;
			if (null != SelectCheckerSprs[4])
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(!SelectCheckerSprs[4].gameObject.activeSelf, SelectCheckerSprs[4].gameObject);
			}
			break;
		case 5:
			// Walks the whole array, so every entry must be assigned.
			for (int i = 0; i < SelectCheckerSprs.Length; i++)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, SelectCheckerSprs[i].gameObject);
			}
			onGameStart();
			break;
		}
	}

	private void setServiceUseBtnLabel()
	{
		if (null != L_BTN_LABELS[0])
		{
			UtilitySetting.SET_LABEL(L_BTN_LABELS[0], "(필수) 서비스 이용 약관 동의 ", Color.white);
		}
	}

	public void setUserDataBtnLabel()
	{
		if (null != L_BTN_LABELS[1])
		{
			UtilitySetting.SET_LABEL(L_BTN_LABELS[1], "(필수) 개인 정보 이용 약관 동의 ", Color.white);
		}
	}

	public void setGameUseDataBtnLabel()
	{
		if (null != L_BTN_LABELS[2])
		{
			UtilitySetting.SET_LABEL(L_BTN_LABELS[2], "(필수) 게임 운영 이용 약관 동의 ", Color.white);
		}
	}

	public void setDayPushBtnLabel()
	{
		if (null != L_BTN_LABELS[3])
		{
			UtilitySetting.SET_LABEL(L_BTN_LABELS[3], "(선택) 푸시 알림 동의 ", Color.white);
		}
	}

	public void setNightPushBtnLabel()
	{
		if (null != L_BTN_LABELS[4])
		{
			UtilitySetting.SET_LABEL(L_BTN_LABELS[4], "(선택) 야간 푸시 알림 동의 ", Color.white);
		}
	}

	public void setDescLabel()
	{
		if (null != descLabel)
		{
			UtilitySetting.SET_LABEL(descLabel, "게임 플레이를 위해 약관 동의가 필요 합니다.", Color.white);
		}
	}

	/// <summary>
	/// Clears mState before destroying the panel, so Awake of any later instance hides that
	/// instance at once.
	/// </summary>
	public void StartDownLoad()
	{
		AssetBundleManager.Instance.mState = false;
		Object.Destroy(base.gameObject);
	}

	private void setAllAgreeBtnLabel()
	{
		if (null != B_BTN_LABELS[0])
		{
			UtilitySetting.SET_LABEL(B_BTN_LABELS[0], "모두 동의하고 시작", Color.white);
		}
	}

	private void setGameStartBtnLabel()
	{
		if (null != B_BTN_LABELS[1])
		{
			UtilitySetting.SET_LABEL(B_BTN_LABELS[1], "시작하기", Color.white);
		}
	}

	/// <summary>
	/// Only the three required checkers are tested; push choices never block the start.
	/// </summary>
	private void onGameStart()
	{
		if (!SelectCheckerSprs[0].gameObject.activeSelf || !SelectCheckerSprs[1].gameObject.activeSelf || !SelectCheckerSprs[2].gameObject.activeSelf)
		{
			MessageLb.GetComponent<MessageClear>().SetLabel(" 게임을 진행 하기 위하여 동의가 필요 합니다. ");
			return;
		}
		// Swaps the agreement view for the download view; the panel object itself is not destroyed
		// here.
		DownLoad.SetActive(true);
		UseAgree.SetActive(false);
	}

	/// <summary>
	/// Deactivates the whole panel object, not only the agreement view.
	/// </summary>
	private void reset()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Loads the saved push options from OptionData into the two flags that checkers 3 and 4
	/// toggle.
	/// </summary>
	private void getpushDefaultinfo()
	{
		mPush = OptionData.Instance.OptionSetting.GetEnablePush();
		mNightPush = OptionData.Instance.OptionSetting.GetEnableNightPush();
	}

	/// <summary>
	/// Builds a page viewer: a WebViewPanel instance is parented under the Logo object's parent,
	/// and a new WebViewObject inside it loads the address and is shown with margins.
	/// </summary>
	private void CreateWebView(string address)
	{
		// Despite its name, original is the instantiated copy, so the later attach calls change
		// only this instance.
		GameObject original = Object.Instantiate(Resources.Load("TITLE/WebViewPanel")) as GameObject;
		webView = null;
		webView = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
		// Init receives an empty callback, so messages sent from the page are ignored.
		webView.Init(delegate
		{
		});
		// Needs an object named Logo in the scene; its parent becomes the viewer's parent.
		GameObject gameObject = GameObject.Find("Logo");
		UtilitySetting.AttachObj(original.transform, gameObject.transform.parent);
		UtilitySetting.AttachObj(webView.gameObject, original);
		webView.LoadURL(address);
		webView.SetVisibility(aFlag: true);
		// Margins are left, top, right and bottom, in pixels.
		webView.SetMargins(80, 120, 160, 120);
	}

	/// <summary>
	/// The toggle reads activeInHierarchy, so a tip under an inactive parent counts as hidden and
	/// is set active.
	/// </summary>
	private void ShowPushTip()
	{
		if (PushTip.activeInHierarchy)
		{
			PushTip.SetActive(false);
		}
		else
		{
			PushTip.SetActive(true);
		}
	}

	private void ShowNightpushTip()
	{
		if (NightPushTip.activeInHierarchy)
		{
			NightPushTip.SetActive(false);
		}
		else
		{
			NightPushTip.SetActive(true);
		}
	}
}
