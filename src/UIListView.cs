using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Recycling list behind the scroll views. It keeps only the rows that fit the clipped panel, made
/// from m_ItemPrefab, asks its owner for the row count through OnGetItemCount and has each row
/// filled through OnUpdateItem with the data index it now shows. When the panel has no clip size
/// (or the row size is unset), every row is built.
/// </summary>
public class UIListView : MonoBehaviour
{
	public delegate int GetItemCount();
	public delegate void UpdateItem(int index, GameObject go);

	// The owner reads this to choose how a row is filled.
	public GlobalEnumList.E_UI_DETAIL_TYPE E_UI_DetilType;

	public GameObject m_ItemPrefab;                     // 리스트 아이템 프리팹
	public Vector2 m_ItemSize = new Vector2(100f, 100f);  // 아이템 하나의 크기(간격)
	public int m_LineItemCount = 1;                     // 한 줄에 놓이는 아이템 수
	public bool m_IsHorizontal = false;                 // 가로 스크롤

	public GetItemCount OnGetItemCount;
	public UpdateItem OnUpdateItem;

	// Rows now built; m_Index is the data index each row shows.
	public List<ListViewItem> m_listItem = new List<ListViewItem>();

	private UIPanel mPanel;
	private Vector3 mStartPanelPos;
	private Vector2 mStartClipOffset;
	private int mFirstLine;
	private int mScrollLine;
	private int mFocusIndex = -1;

	/// <summary>
	/// The callbacks must be set first: Init builds and fills the rows at once. startPos is as for
	/// Refresh.
	/// </summary>
	public void Init(int startPos = 0)
	{
		// The panel's first position is kept once, so a later Init or Reset goes back to it.
		if (null == mPanel)
		{
			mPanel = NGUITools.FindInParents<UIPanel>(gameObject);

			if (null != mPanel)
			{
				mStartPanelPos = mPanel.transform.localPosition;
				mStartClipOffset = mPanel.clipOffset;
			}
		}

		Refresh(startPos);
	}

	public void Refresh(StartPosition startPos)
	{
		Refresh((int)startPos);
	}

	/// <summary>
	/// Re-reads the count and refills every built row. 0 keeps the scroll position (or moves to
	/// the index given to SetFocus); StartPosition.Head goes back to the first row.
	/// </summary>
	public void Refresh(int startPos = 0)
	{
		int count = (null != OnGetItemCount) ? OnGetItemCount() : 0;
		int lineCount = getLineCount(count);
		int visibleLines = getVisibleLineCount(lineCount);

		if (startPos == (int)StartPosition.Head)
		{
			PanelReset_Test();
		}

		bool isMovePanel = false;

		if (0 <= mFocusIndex)
		{
			// The focused row becomes the last visible line.
			mFirstLine = mFocusIndex / getLineItemCount() - visibleLines + 1;
			mFocusIndex = -1;
			isMovePanel = true;
		}

		// A shorter list pulls the panel back so the last rows stay in view.
		if (mFirstLine > Mathf.Max(0, lineCount - visibleLines))
		{
			mFirstLine = Mathf.Max(0, lineCount - visibleLines);
			isMovePanel = true;
		}

		if (mFirstLine < 0)
			mFirstLine = 0;

		if (isMovePanel)
			movePanelToLine(mFirstLine);

		int firstIndex = mFirstLine * getLineItemCount();
		int rowCount = Mathf.Min(count - firstIndex, visibleLines * getLineItemCount());

		if (rowCount < 0)
			rowCount = 0;

		// Rows past the count are destroyed, so m_listItem holds only rows that show data.
		while (m_listItem.Count > rowCount)
		{
			Destroy(m_listItem[m_listItem.Count - 1].m_GameObject);
			m_listItem.RemoveAt(m_listItem.Count - 1);
		}

		while (m_listItem.Count < rowCount)
		{
			if (null == m_ItemPrefab)
				break;

			GameObject obj = Instantiate(m_ItemPrefab) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			obj.SetActive(true);

			ListViewItem item = new ListViewItem();
			item.m_GameObject = obj;
			m_listItem.Add(item);
		}

		for (int i = 0; i < m_listItem.Count; i++)
		{
			setItem(m_listItem[i], firstIndex + i);
		}
	}

	/// <summary>
	/// The next Refresh scrolls so that this data index is on the last visible line.
	/// </summary>
	public void SetFocus(int index)
	{
		mFocusIndex = index;
	}

	/// <summary>
	/// Back to the first row and rebuilt from the current count.
	/// </summary>
	public void Reset()
	{
		Refresh(StartPosition.Head);
	}

	/// <summary>
	/// Destroys every row, then builds the list again from the first row.
	/// </summary>
	public void Reset_Test()
	{
		Clear();
		Reset();
	}

	/// <summary>
	/// Moves the panel back to where it started; the rows are refilled by the next Refresh.
	/// </summary>
	public void PanelReset_Test()
	{
		mFirstLine = 0;
		movePanelToLine(0);
	}

	/// <summary>
	/// Destroys every row and moves the panel back to its start. The callbacks stay set.
	/// </summary>
	public void Clear()
	{
		for (int i = 0; i < m_listItem.Count; i++)
		{
			if (null != m_listItem[i].m_GameObject)
				Destroy(m_listItem[i].m_GameObject);
		}

		m_listItem.Clear();
		mFocusIndex = -1;
		PanelReset_Test();
	}

	// When the panel is dragged past a line, the rows are moved along and refilled.
	void LateUpdate()
	{
		if (null == mPanel || m_listItem.Count == 0)
			return;

		Vector2 moved = mPanel.clipOffset - mStartClipOffset;
		float lineSize = m_IsHorizontal ? m_ItemSize.x : m_ItemSize.y;

		if (lineSize <= 0f)
			return;

		int line = Mathf.FloorToInt((m_IsHorizontal ? moved.x : -moved.y) / lineSize);

		// Compared with the last line seen, not the clamped first line, so a drag past either end
		// does not refill the rows every frame.
		if (line != mScrollLine)
		{
			mScrollLine = line;
			mFirstLine = line;
			Refresh(0);
		}
	}

	private void setItem(ListViewItem item, int index)
	{
		int line = index / getLineItemCount();
		int column = index % getLineItemCount();

		item.m_Index = index;

		// Rows go right then down (or down then right for a horizontal list).
		if (m_IsHorizontal)
			item.m_GameObject.transform.localPosition = new Vector3(line * m_ItemSize.x, -column * m_ItemSize.y, 0f);
		else
			item.m_GameObject.transform.localPosition = new Vector3(column * m_ItemSize.x, -line * m_ItemSize.y, 0f);

		if (null != OnUpdateItem)
			OnUpdateItem(index, item.m_GameObject);
	}

	private int getLineItemCount()
	{
		return Mathf.Max(1, m_LineItemCount);
	}

	private int getLineCount(int count)
	{
		return (count + getLineItemCount() - 1) / getLineItemCount();
	}

	/// <summary>
	/// Lines that fit the clip, plus one for a line cut at the edge; all lines when the size is
	/// unknown.
	/// </summary>
	private int getVisibleLineCount(int lineCount)
	{
		if (null == mPanel)
			return lineCount;

		float clipSize = m_IsHorizontal ? mPanel.finalClipRegion.z : mPanel.finalClipRegion.w;
		float lineSize = m_IsHorizontal ? m_ItemSize.x : m_ItemSize.y;

		if (clipSize <= 0f || lineSize <= 0f)
			return lineCount;

		return Mathf.Min(lineCount, Mathf.CeilToInt(clipSize / lineSize) + 1);
	}

	/// <summary>
	/// Puts the panel so that the given line is at the top (left) of the clip, moving its position
	/// and clip offset together as a drag would.
	/// </summary>
	private void movePanelToLine(int line)
	{
		if (null == mPanel)
			return;

		float distance = line * (m_IsHorizontal ? m_ItemSize.x : m_ItemSize.y);
		Vector2 offset = m_IsHorizontal ? new Vector2(distance, 0f) : new Vector2(0f, -distance);

		mScrollLine = line;
		mPanel.clipOffset = new Vector2(mStartClipOffset.x + offset.x, mStartClipOffset.y + offset.y);
		mPanel.transform.localPosition = new Vector3(mStartPanelPos.x - offset.x, mStartPanelPos.y - offset.y, mStartPanelPos.z);
	}
}
