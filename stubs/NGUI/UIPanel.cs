// Stands in for NGUI: UIPanel, UIScrollView, UIGrid and UIWrapContent. They keep depth, clipping and
// their children's order; layout and drawing are not rebuilt.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth;
	public Vector2 clipOffset;
	// Centre x, y and size z (width), w (height) of the clip region.
	public Vector4 baseClipRegion;

	public Vector4 finalClipRegion
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
	}

	public void SetRect(float x, float y, float width, float height)
	{
		baseClipRegion = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
	}

	// Nothing is drawn, so there is nothing to rebuild.
	public void Refresh() { }
}

public class UIScrollView : MonoBehaviour
{
	UIPanel mPanel;

	// The panel it scrolls, on the same object (added if missing, as NGUI requires one).
	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			if (mPanel == null) mPanel = gameObject.AddComponent<UIPanel>();
			return mPanel;
		}
	}

	// Moves the content and shifts the clip the other way, so the view stays put.
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		Vector2 co = panel.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		panel.clipOffset = co;
	}

	// Scroll positions follow the laid-out bounds, which are not computed here. Back at the start,
	// the clip has moved: each wrapped list under the view fills its rows again, as NGUI's does.
	public void ResetPosition()
	{
		foreach (UIWrapContent wrap in GetComponentsInChildren<UIWrapContent>()) wrap.WrapContent();
	}
}

public class UIGrid : MonoBehaviour
{
	public bool repositionNow;

	// Cell positions are layout and are not computed.
	public void Reposition()
	{
		repositionNow = false;
	}

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++) list.Add(transform.GetChild(i));
		return list;
	}
}

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public OnInitializeItem onInitializeItem;
	public int minIndex;
	public int maxIndex;

	List<Transform> mChildren = new List<Transform>();

	void Start()
	{
		SortAlphabetically();
		WrapContent();
	}

	// Orders the rows by name; the rows are filled by WrapContent.
	public void SortAlphabetically()
	{
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; i++) mChildren.Add(transform.GetChild(i));
		mChildren.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
	}

	// Hands each row to onInitializeItem; rows run downwards, so row i shows real index -i.
	public void WrapContent()
	{
		if (onInitializeItem == null) return;
		for (int i = 0; i < mChildren.Count; i++)
			if (mChildren[i] != null) onInitializeItem(mChildren[i].gameObject, i, -i);
	}
}
