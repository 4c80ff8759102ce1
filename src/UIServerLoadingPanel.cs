/*
 * Loading overlay with a spinning arrow. Update turns the arrow every frame, reset (called through
 * Initialize) restores the speed, rotation and blank label, and ActiveInitiateLoading shows or
 * hides the whole panel.
 */
using UnityEngine;

public class UIServerLoadingPanel : MonoBehaviour
{
    public UISprite ArrowSpr;
    public UILabel LoadingLabel;

    private float deltaT;
    private float rotateSpeed;
    private float delayT;

    //-----------------------------------------------------------------------------------------------------
    private void Update()
    {
        // rotateSpeed is zero until Initialize runs, so the arrow stays still before that; at the
        // 20 set by reset and a GLOBAL_DELTA_T of 1 it turns 20 degrees per second, one full turn
        // in 18 seconds.
        if (null != ArrowSpr)
        {         
            delayT += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;

            // Spin at rotateSpeed scaled by frame time, independent of frame rate.
            ArrowSpr.transform.Rotate(Vector3.forward, rotateSpeed * Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T);
        }
    }

    //-----------------------------------------------------------------------------------------------------
    public void Initialize()
	{
		reset();
	}

	//-----------------------------------------------------------------------------------------------------
	public void ActiveInitiateLoading(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
	}
	
	//-----------------------------------------------------------------------------------------------------
	public bool GetActiveLoading()
	{
		// activeSelf is this object's own flag, so it can be true while a parent is hidden.
		return gameObject.activeSelf;
	}

    //-----------------------------------------------------------------------------------------------------
    private void resetArrowRot()
    {
        if (null != ArrowSpr)
        {
            ArrowSpr.transform.localRotation = Quaternion.identity;
        }
    }

    //-----------------------------------------------------------------------------------------------------
    private void setLoadingLabel(string message)
    {
        if (null != LoadingLabel)
        {
            UtilitySetting.SET_LABEL(LoadingLabel, message, Color.white);
        }
    }

    //-------------------------------------------------------------------------------------------------------
    private void reset()
    {
        deltaT = 0;
        rotateSpeed = 20.0f;
        delayT = 0.0f;

        resetArrowRot();
        setLoadingLabel(string.Empty);
    }
}
