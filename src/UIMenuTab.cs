/*
 * Shows one menu tab in its active or inactive look (background and selection sprites shown or
 * hidden, label and icon white or gray), chosen by a flag fixed at Initialze. Clicking forwards
 * the tab's index to UIInGame.Instance.LeftTopMenu.SetActiveTab. Reset reapplies the default look.
 */
using UnityEngine;

public class UIMenuTab : MonoBehaviour
{
	public UISprite tabBGSpr;

	public UISprite selectBgSpr;

	public UILabel tabLabel;

	public UISprite tabIconSpr;

	private bool isDefaultActive;

	private int currTabMenuIndex;

	public void Initialze(bool isDefaultActiveTabMeu, int index)
	{
		// The flag and index are stored before initialize runs, because reset reads the flag.
		isDefaultActive = isDefaultActiveTabMeu;
		currTabMenuIndex = index;
		initialize();
	}

	public void Reset()
	{
		reset();
	}

	public void OnClickMenuTab()
	{
		// A click made while UIInGame has no instance is ignored.
		if (null != UIInGame.Instance)
		{
			UIInGame.Instance.LeftTopMenu.SetActiveTab(currTabMenuIndex);
		}
	}

	private void initialize()
	{
		reset();
	}

	private void setBgSpr(bool isActive)
	{
		if (null != tabBGSpr)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, tabBGSpr.gameObject);
		}
	}

	private void setSelectBgSpr(bool isActive)
	{
		if (null != selectBgSpr)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, selectBgSpr.gameObject);
		}
	}

	private void setMenuTabLabel(bool isActive)
	{
		if (null != tabLabel)
		{
			if (isActive)
			{
				tabLabel.color = Color.white;
			}
			else
			{
				tabLabel.color = Color.gray;
			}
		}
	}

	private void setMenuIconSpr(bool isActive)
	{
		if (null != tabIconSpr)
		{
			if (isActive)
			{
				tabIconSpr.color = Color.white;
			}
			else
			{
				tabIconSpr.color = Color.gray;
			}
		}
	}

	private void reset()
	{
		// Every setter skips a reference left unassigned, so a tab without an icon or label still
		// resets.
		if (isDefaultActive)
		{
			setMenuTabLabel(isActive: true);
			setSelectBgSpr(isActive: true);
			setMenuIconSpr(isActive: true);
			setBgSpr(isActive: true);
		}
		else
		{
			setMenuTabLabel(isActive: false);
			setSelectBgSpr(isActive: false);
			setMenuIconSpr(isActive: false);
			setBgSpr(isActive: false);
		}
	}
}
