/*
 * Manages a list of UIObjContents pages, showing one at a time and keeping a history of shown page
 * indices so a back action can return to an earlier page. Initialize must run first: it creates
 * the history list and gives each page its list index. Without the history list,
 * activateUIWithContents shows nothing. setData must precede Initialize for the panel depth to be
 * applied. Lookups by name match the first page whose GameObject name contains the given text.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIObj : MonoBehaviour
{
	public List<UIObjContents> uiObjContents;

	public int CurrentActiveContentsIndex;

	/// <summary>
	/// Holds each shown page index once, in first-shown order, because activateUIWithContents adds
	/// an index only when it is absent.
	/// </summary>
	protected List<int> activeContents;

	protected bool active;

	protected int panelDepth;

	public UtilitySetting.E_SCENE_TYPE CurrSceneType { get; private set; }

	public GameObject CurrSceneUIObj { get; private set; }

	public void Setactivate(bool isActive)
	{
		setactivate(isActive);
	}

	public UIObjContents FindCurrentActiveUIContents(int index)
	{
		if (!isValidUIContents())
		{
			return null;
		}
		if (!isValidUIContentsIndex(index))
		{
			return null;
		}
		return uiObjContents[index];
	}

	public UIObjContents FindCurrentActiveUIContents(string name)
	{
		if (!isValidUIContents())
		{
			return null;
		}
		if (!isValidUIContentsName(name))
		{
			return null;
		}
		// Stays -1 when no page matches, and the index check in the overload then returns null.
		int index = -1;
		for (int i = 0; i < uiObjContents.Count; i++)
		{
			if (uiObjContents[i].CurrContentsObj.name.Contains(name))
			{
				index = i;
				break;
			}
		}
		return FindCurrentActiveUIContents(index);
	}

	public int FindCurrentActiveUIContentsIndexByName(string name)
	{
		if (!isValidUIContents())
		{
			return -1;
		}
		if (!isValidUIContentsName(name))
		{
			return -1;
		}
		int result = -1;
		for (int i = 0; i < uiObjContents.Count; i++)
		{
			if (uiObjContents[i].CurrContentsObj.name.Contains(name))
			{
				result = i;
				break;
			}
		}
		return result;
	}

	public void ResetDataAllActiveUIContents()
	{
		if (!isValidUIContents())
		{
			return;
		}
		// Calls ResetData on every page, whether or not it is currently shown.
		for (int i = 0; i < uiObjContents.Count; i++)
		{
			uiObjContents[i].ResetData();
		}
	}

	public void ActiveUIObjContentsOnlyOne(int index)
	{
		if (!isValidUIContents())
		{
			return;
		}
		// An invalid index returns before any page is shown or hidden.
		if (!isValidUIContentsIndex(index))
		{
			return;
		}
		for (int i = 0; i < uiObjContents.Count; i++)
		{
			if (i == index)
			{
				CurrentActiveContentsIndex = i;
				activateUIWithContents(i);
			}
			else
			{
				deActivateUIWithContents(i);
			}
		}
	}

	public void BackActiveUIObjContents()
	{
		if (isValidUIContents() && isValidUIContentsIndex(CurrentActiveContentsIndex))
		{
			// For example, with history [0, 2, 1] and current 1, removing 1 leaves [0, 2] and page
			// 2 is shown alone. When nothing is left, the current page is hidden and
			// CurrentActiveContentsIndex keeps its old value.
			activeContents.Remove(CurrentActiveContentsIndex);
			if (activeContents.Count <= 0)
			{
				deActivateUIWithContents(CurrentActiveContentsIndex);
				return;
			}
			CurrentActiveContentsIndex = activeContents[activeContents.Count - 1];
			ActiveUIObjContentsOnlyOne(CurrentActiveContentsIndex);
		}
	}

	public virtual void Initialize(int depth)
	{
		if (uiObjContents != null)
		{
			if (activeContents == null)
			{
				activeContents = new List<int>();
			}
			for (int i = 0; i < uiObjContents.Count; i++)
			{
				// Passing the list position makes CurrContentsIndex equal the index, and the
				// history list stores that value.
				uiObjContents[i].Initialize(i, uiObjContents[i].gameObject);
			}
		}
		// The depth is set only when setData has already supplied a scene UI object.
		if (null != CurrSceneUIObj)
		{
			UIPanel component = CurrSceneUIObj.GetComponent<UIPanel>();
			component.depth = depth;
		}
	}

	public virtual void DeInitialize()
	{
		if (uiObjContents != null)
		{
			for (int i = 0; i < uiObjContents.Count; i++)
			{
				uiObjContents[i].DeInitializeContents();
			}
		}
	}

	/// <summary>
	/// Virtual hooks with empty base bodies.
	/// </summary>
	public virtual void ActivateUI()
	{
	}

	public virtual void DeActivateUI()
	{
	}

	protected void activateUIWithContents(int index)
	{
		CurrentActiveContentsIndex = index;
		UIObjContents uIObjContents = null;
		// Without the history list, uIObjContents stays null and the page is not shown.
		if (activeContents != null)
		{
			uIObjContents = FindCurrentActiveUIContents(index);
			if (!activeContents.Contains(uIObjContents.CurrContentsIndex))
			{
				activeContents.Add(uIObjContents.CurrContentsIndex);
			}
		}
		if (null != uIObjContents)
		{
			uIObjContents.SetActiveContents(isActive: true);
		}
	}

	protected void deActivateUIWithContents(int index)
	{
		FindCurrentActiveUIContents(index).SetActiveContents(isActive: false);
	}

	private bool isValidUIContentsName(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			return false;
		}
		return true;
	}

	private bool isValidUIContentsIndex(int findIndex)
	{
		if (!isValidUIContents())
		{
			return false;
		}
		if (findIndex < 0)
		{
			return false;
		}
		if (findIndex >= uiObjContents.Count)
		{
			return false;
		}
		// An index is valid only when it lies inside the list and its entry is not null.
		if (null == uiObjContents[findIndex])
		{
			return false;
		}
		return true;
	}

	private bool isValidUIContents()
	{
		if (uiObjContents == null)
		{
			return false;
		}
		return true;
	}

	protected void setactivate(bool isActivate)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivate, base.gameObject);
	}

	protected void setData(UtilitySetting.E_SCENE_TYPE type, GameObject UIObj)
	{
		CurrSceneType = type;
		// A null object keeps the previously stored scene UI object.
		if (null != UIObj)
		{
			CurrSceneUIObj = UIObj;
		}
	}
}
