/*
 * A countdown gauge. SetActive stores the delay, fills in missing sprite atlases and shows the
 * object. Update then subtracts scaled frame time and redraws the bar fraction and the seconds
 * label. When the time reaches zero it calls reset, which hides the gauge and calls
 * OwnerPopup.OnFinishGauge. Manual Reset and Initialize go through the same reset.
 */
using UnityEngine;

public class UICommonGauge : MonoBehaviour
{
    public UIProgressBar        progressBar;
    public UILabel              delayLabel;
    public UISprite             spr;

    public UIPopUpCommon		OwnerPopup = null;

    private bool                isActive;
    private float               maxDelayT;
    private float               deltaT;

    private void Update()
    {
        if (!isActive) return;
        
        // Frame time is multiplied by GLOBAL_DELTA_T; at 2, a 10-second gauge empties in 5 real
        // seconds.
        deltaT -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;

        setProgressBar(deltaT);
        setProgressDelay(deltaT);

        // deltaT can dip below zero on the last frame, so that frame briefly draws a negative
        // fraction and label before reset redraws them.
        if (deltaT <= 0.0f)
        {
            reset();
        }
    }

	/// <summary>
	/// initialize calls reset before OwnerPopup is replaced. Any previous owner therefore gets
	/// OnFinishGauge, and the new owner is not notified by this call.
	/// </summary>
	public void Initialize(UIPopUpCommon owner = null)
    {
        initialize();
		OwnerPopup = owner;
    }

    public void SetActive(bool active, float delay)
    {
        maxDelayT = delay;
        deltaT = maxDelayT;

        isActive = active;
        
        // Atlases and sprite names are assigned only when the sprite has no atlas yet. Sprites
        // already set up keep their own look.
        if (null != spr && null == spr.GetComponent<UISprite>().atlas)
        {
            spr.GetComponent<UISprite>().atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
            spr.GetComponent<UISprite>().spriteName = "UI_IMG_LOADING_BAR_BG";
        }

        if (null != progressBar)
        {
            if (null == progressBar.foregroundWidget.gameObject.GetComponent<UISprite>().atlas)
            {
                progressBar.foregroundWidget.gameObject.GetComponent<UISprite>().atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
                progressBar.foregroundWidget.gameObject.GetComponent<UISprite>().spriteName = "UI_IMG_LOADING_BAR";
            }

            if (null == progressBar.backgroundWidget.gameObject.GetComponent<UISprite>().atlas)
            {
                progressBar.backgroundWidget.gameObject.GetComponent<UISprite>().atlas = AssetLoad.GetAtlasPrefab("Unity_UI2_Atlas");
                progressBar.backgroundWidget.gameObject.GetComponent<UISprite>().spriteName = "UI_IMG_LOADING_BAR";
            }
        }

        // SetActive(false, d) still stores d as the delay but hides the gauge, and Update stays
        // idle.
        setActive(isActive);
    }

	public void Reset() 
	{ 
		reset();
	}


    #region Private Method
    private void initialize()
    {
        reset();
    }

    private void setProgressBar(float value)
    {
        if (null != progressBar)
        {
            // Value is divided by the stored maximum delay, so the bar shows the remaining fraction;
            // for example, 4 seconds left of 10 shows 0.4.
            progressBar.value = maxDelayT > 0f ? value / maxDelayT : 0f;
        }
    }

    private void setProgressDelay(float delay)
    {
        if (null != delayLabel)
        {
            // Two decimals, e.g. 3.456 remaining shows "3.46 초".
            delayLabel.text = string.Format("{0:F2}" + " 초", delay);//sec  
        }
    }

    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    /// <summary>
    /// Marks the gauge inactive, draws a full bar and "0.00 초", notifies the owner if one is set,
    /// then hides the object. Natural finish, Reset and initialize all notify the owner the same
    /// way.
    /// </summary>
    private void reset()
    {
        isActive = false;

        setProgressBar(1f);
        setProgressDelay(0f);

		if(OwnerPopup != null)
		{
			OwnerPopup.OnFinishGauge();
		}

        setActive(false);
    }
    #endregion
}
