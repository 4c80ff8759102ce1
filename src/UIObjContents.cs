/*
 * Represents one page of a UIObj. It records its list index and GameObject, and both initializing
 * and deinitializing hide it through UtilitySetting.SET_ACTIVE_GAMEOBJECT. IsActiveContents reads
 * activeSelf, so it reports the page's own flag rather than its parents'.
 */
using UnityEngine;

public class UIObjContents : MonoBehaviour
{
	public int CurrContentsIndex { get; private set; }

	public GameObject CurrContentsObj { get; private set; }

	public void Initialize(int index, GameObject go)
	{
		CurrContentsIndex = index;
		// A null object keeps the previously stored CurrContentsObj.
		if (null != go)
		{
			CurrContentsObj = go;
		}
		InitializeContents();
	}

	public void SetActiveContents(bool isActive)
	{
		setActive(isActive);
	}

	public bool IsActiveContents()
	{
		return base.gameObject.activeSelf;
	}

	public void ResetData()
	{
	}

	public virtual void InitializeContents()
	{
		reset();
	}

	public virtual void DeInitializeContents()
	{
		reset();
	}

	/// <summary>
	/// Virtual hook with an empty base body.
	/// </summary>
	public virtual void Reset(int type = 0)
	{
	}

	private void reset()
	{
		setActive(isActive: false);
	}

	private void setActive(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, base.gameObject);
	}
}
