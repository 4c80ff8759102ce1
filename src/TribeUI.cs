/*
 * Draws one tribe button. OnTribeSelect shows the lock icon from the limit flag, tints the button
 * full white when it is selected and grey otherwise, and shows or hides the selection marker.
 * Initialize and Reset both hide the background, color effect, selection marker and lock icon,
 * leaving the button neutral until TribeSelect applies limits and a selection.
 */
using UnityEngine;
using Global;

public class TribeUI :	MonoBehaviour {

	public UISprite bgTribeSpr;
	public UISprite bgColorEffectSpr;

	public UIButton TribeIconSpr;
	public GameObject Obj_SelectTribe;

	public UISprite LimitCreateIcon;

	//==================================================================================================//

	#region Interface_Function

	public void Initialize()
	{
		reset();
	}

	public void Reset()
	{
		reset();
	}

	public void OnTribeSelect(bool isActive, bool isLimit)
    {

		// LimitCreateIcon must be assigned, because it is used here without a null check, unlike
		// the background sprites.
		if (isLimit)
		{
			LimitCreateIcon.gameObject.SetActive(true);
		}
		else
        {
			LimitCreateIcon.gameObject.SetActive(false);
		}

		if (isActive)
        {
			// Sets the button's idle tint: 255 for full brightness when selected, 150 dimmed
			// otherwise.
			TribeIconSpr.defaultColor = new Color32(255, 255, 255, 255);
        }
		else
        {
			TribeIconSpr.defaultColor = new Color32(150, 150, 150, 255);
        }

		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, Obj_SelectTribe);
	}

	#endregion

	//==================================================================================================//

	#region Private_Function

	private void setBGTribeSpr(bool isActive)
    {
		if (null != bgTribeSpr)
		{
			setActive(isActive, bgTribeSpr.gameObject);
		}
    }

	private void setBgColorEffectSpr(bool isActive)
    {
		if (null != bgColorEffectSpr)
		{
			setActive(isActive, bgColorEffectSpr.gameObject);
		}
    }

	private void setActive(bool isActive, GameObject go)
    {
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, go);
    }

	private void reset()
    {
		setBGTribeSpr(false);
		setBgColorEffectSpr(false);
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Obj_SelectTribe);

		LimitCreateIcon.gameObject.SetActive(false);
	}

	#endregion
	//==================================================================================================//
}
