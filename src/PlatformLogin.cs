/*
 * Platform sign-in view of the title login panel. reset instantiates a GPGS prefab from Resources,
 * fills three labels from message ids 1–3 and, in bundle mode, assigns missing atlases. In bundle
 * mode the login button calls GPGS_Login on that instance. Otherwise it switches the login panel
 * to the account form, first copying fixed editor values into the global email and Google ID when
 * LIVE_CONNECT_EDITOR is set. The exit button also switches to the account form.
 */
using UnityEngine;

public class PlatformLogin : MonoBehaviour
{
	public UILabel UpperLabel;

	public UILabel MiddleLabel;

	public UILabel LowerLabel;

	public UISprite Google_S_BG;

	public UISprite Google_Exit_Btn;

	public UISprite GoogleFrame;

	public UISprite GoogleFrame_BG;

	/// <summary>
	/// Set by reset to a fresh instance of the GPGS prefab.
	/// </summary>
	private GameObject Gpgs;

	public void Initialize()
	{
		reset();
	}

	public void SetActive(bool isActive)
	{
		setActive(isActive);
	}

	public void OnClickPlatformLogin()
	{
		// The sound plays before the lookup, so it is heard even when the LOGIN panel is missing.
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(1);
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "LOGIN");
		LOGINPanelUI component = uIObj.CurrSceneUIObj.GetComponent<LOGINPanelUI>();
		if (!(null != component))
		{
			return;
		}
		if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
		{
			// In bundle mode, sign-in goes through GPGS alone, and the panel step is not changed
			// here.
			if (null != Gpgs)
			{
				Gpgs.GetComponent<GPGS>().GPGS_Login();
			}
			return;
		}
		if (UtilitySetting.LIVE_CONNECT_EDITOR)
		{
			// Each editor value is copied only when non-empty, so an empty setting leaves the
			// current global value in place.
			if (!string.IsNullOrEmpty(UtilitySetting.LIVE_CONNECT_GMAIL))
			{
				S01_GLOBAL_OBJECT.Instance.UserEmailAdress = UtilitySetting.LIVE_CONNECT_GMAIL;
			}
			if (!string.IsNullOrEmpty(UtilitySetting.LIVE_CONNECT_GID))
			{
				S01_GLOBAL_OBJECT.Instance.GoogleID = UtilitySetting.LIVE_CONNECT_GID;
			}
		}
		// Step 1 shows the account form and hides this view.
		component.ChangeStep(1);
	}

	public void OnClickExit()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(1);
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "LOGIN");
		LOGINPanelUI component = uIObj.CurrSceneUIObj.GetComponent<LOGINPanelUI>();
		if (null != component)
		{
			component.ChangeStep(1);
		}
	}

	private void setLabelText()
	{
		if (null != UpperLabel)
		{
			UpperLabel.text = S03_DATA_OBJECT.Instance.GET_MESSAGE(1);
		}
		if (null != MiddleLabel)
		{
			MiddleLabel.text = S03_DATA_OBJECT.Instance.GET_MESSAGE(2);
		}
		if (null != LowerLabel)
		{
			LowerLabel.text = S03_DATA_OBJECT.Instance.GET_MESSAGE(3);
		}
	}

	private void setActive(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, base.gameObject);
	}

	/// <summary>
	/// The GPGS object is created before the labels and sprites are set up, so it exists as soon as
	/// Initialize returns.
	/// </summary>
	private void reset()
	{
		Gpgs = Object.Instantiate(Resources.Load("TITLE/GPGS")) as GameObject;
		setLabelText();
		if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
		{
			setBGSprite();
		}
	}

	/// <summary>
	/// As in AccountLogin, each sprite gets an atlas and sprite name only while its atlas is null.
	/// </summary>
	private void setBGSprite()
	{
		if (Google_S_BG.atlas == null)
		{
			Google_S_BG.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
			Google_S_BG.spriteName = "UI_IMG_10X10";
		}
		if (Google_Exit_Btn.atlas == null)
		{
			Google_Exit_Btn.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
			Google_Exit_Btn.spriteName = "UI_BTN_CANCEL_40X40";
		}
		if (GoogleFrame.atlas == null)
		{
			GoogleFrame.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
			GoogleFrame.spriteName = "UI_IMG_GRADIENT";
		}
		if (GoogleFrame_BG.atlas == null)
		{
			GoogleFrame_BG.atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
			GoogleFrame_BG.spriteName = "UI_IMG_SLOT_GRADIENT";
		}
	}
}
