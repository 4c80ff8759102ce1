/*
 * One row of the title screen's server list. SetServerInfoData shows the recommend and select
 * marks when their flags equal 1, sets the name, asks TITLEPanelUI to format the state label, and
 * enables the row's BoxCollider only when requested. Clicking a row plays a sound and reports its
 * index to TITLEPanelUI, derived from the GameObject name: a row named 3 selects server 2.
 */
using UnityEngine;

public class ServerInfoUI : MonoBehaviour
{
	public UISprite RecommandSpr;

	public UISprite SelectSpr;

	public UILabel NameLabel;

	public UILabel StateLabel;

	public void Initialized()
	{
		reset();
	}

	/// <summary>
	/// The collider defaults to disabled, so a row cannot be clicked unless the caller passes true.
	/// </summary>
	public void SetServerInfoData(int recommnad, int select, string name, int state, bool isActivateCollider = false)
	{
		setRecommand(recommnad);
		setSelect(select);
		setName(name);
		setState(state);
		setEnableBoxCollider(isActivateCollider);
	}

	public void SetActive(bool isActive)
	{
		setActive(isActive, base.gameObject);
	}

	public void OnClickServerSelect()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE");
		TITLEPanelUI component = uIObj.CurrSceneUIObj.GetComponent<TITLEPanelUI>();
		if (null != component)
		{
			// Row objects must be named with a 1-based integer; int.Parse throws on any other
			// name, such as "A".
			int num = int.Parse(base.gameObject.name) - 1;
			component.SetSelectServer(num);
		}
	}

	public void SetActiveSelectSpr(int isSelect)
	{
		setSelect(isSelect);
	}

	private void setRecommand(int recommand)
	{
		if (null != RecommandSpr)
		{
			// Any value other than 1, including 0 and negatives, hides the mark.
			if (recommand == 1)
			{
				setActive(isActive: true, RecommandSpr.gameObject);
			}
			else
			{
				setActive(isActive: false, RecommandSpr.gameObject);
			}
		}
	}

	private void setSelect(int select)
	{
		if (null != SelectSpr)
		{
			if (select == 1)
			{
				setActive(isActive: true, SelectSpr.gameObject);
			}
			else
			{
				setActive(isActive: false, SelectSpr.gameObject);
			}
		}
	}

	private void setName(string name)
	{
		if (null != NameLabel)
		{
			NameLabel.text = name;
		}
	}

	/// <summary>
	/// Text for a state is chosen by TITLEPanelUI, which writes it into this row's StateLabel.
	/// </summary>
	private void setState(int state)
	{
		UIObj uIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "TITLE");
		TITLEPanelUI component = uIObj.CurrSceneUIObj.GetComponent<TITLEPanelUI>();
		if (null != component)
		{
			component.SetServerStateLabel(StateLabel, state);
		}
	}

	private void setEnableBoxCollider(bool isActiveCollider)
	{
		// Needs a BoxCollider on the same object.
		base.GetComponent<BoxCollider>().enabled = isActiveCollider;
	}

	private void setActive(bool isActive, GameObject obj)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, obj);
	}

	/// <summary>
	/// Default look before any data arrives: both marks shown, name "A", and clicks disabled; the
	/// state label is left unchanged.
	/// </summary>
	private void reset()
	{
		setRecommand(1);
		setSelect(1);
		setName("A");
		setEnableBoxCollider(false);
	}
}
