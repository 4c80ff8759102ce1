/*
 * Shows a short message that fades away. SetMessage sets the text, makes the colors opaque,
 * activates the object and starts FadeOut every 0.07 seconds after a 1-second delay. FadeOut
 * lowers both alphas until the label's alpha reaches zero, then deactivates the object, and
 * OnDisable stops the repeat.
 */
using UnityEngine;

public class UIPopUpCommonMsg : MonoBehaviour
{
	public UILabel LBMsg;
	public UISprite USBG;
	public float FadeoutValue = 0f;

	void Awake()
	{
		// In asset-bundle mode, a background without an atlas is given one loaded at runtime.
		if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
		{
			if (null==USBG.atlas)
			{
				USBG.atlas = AssetLoad.GetAtlasPrefab ("Unity_UI2_Atlas");
				USBG.spriteName = "UI_IMG_SYSTEM_MESSAGE";
			}
		}
	}

	//-------------------------------------------------------------------------------
	void OnDisable()
	{
		CancelInvoke("FadeOut");
	}

	//-------------------------------------------------------------------------------
	void FadeOut()
	{
		if(0 < LBMsg.color.a)
		{
			// Each tick subtracts Time.deltaTime × FadeoutValue. With FadeoutValue 0, nothing
			// fades and the message stays.
			LBMsg.color = new Color(LBMsg.color.r, LBMsg.color.g, LBMsg.color.b, LBMsg.color.a - (Time.deltaTime * FadeoutValue));
			USBG.color = new Color(USBG.color.r, USBG.color.g, USBG.color.b, USBG.color.a - (Time.deltaTime * FadeoutValue));
		}
		else if(0 >= LBMsg.color.a)
		{
			gameObject.SetActive(false);
		}
	}

	//-------------------------------------------------------------------------------
	public void SetMessage(string message)
	{
		LBMsg.text = message;
		LBMsg.color = new Color(1f, 1f, 1f, 1f);
		USBG.color = new Color(1f, 1f, 1f, 1f);
		
		gameObject.SetActive(true);
		
		// Stops any fade already running, so repeated calls restart the timing instead of
		// stacking.
		CancelInvoke("FadeOut");
		
		InvokeRepeating("FadeOut", 1f, 0.07f);
	}
	//-------------------------------------------------------------------------------
	public void SetMessage(string message, Color colr)
	{
		LBMsg.text = message;
		LBMsg.color = colr;
		USBG.color = new Color(1f, 1f, 1f, 1f);
		
		gameObject.SetActive(true);
		
		CancelInvoke("FadeOut");
		
		InvokeRepeating("FadeOut", 1f, 0.07f);
	}	
}
