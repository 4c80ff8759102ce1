/*
 * Shows a twenty-slot attendance grid and lets the player request today's reward. Init activates
 * the popup and calls UpdateUI. On the first run UpdateUI builds the slots through CreateItems,
 * which then calls back into UpdateUI to fill them. Slot states come from GetItemStateArr, which
 * also sets IsNotReceived to control the claim button. Confirm sends the claim, and the server
 * event 2107 refreshes the popup through ServerDayGoldCheckSuccess.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIDayAttendance : MonoBehaviour
{
	public UIGrid grid;

	public GameObject ReceiveBtnObj;

	private const int ATTENDANCE_DAY = 20;

	private List<UIDayAttendanceItem> AttendanceItemList = new List<UIDayAttendanceItem>();

	private int[] ItemStateArr = new int[20];

	/// <summary>
	/// Set only when a slot falls on today; otherwise it keeps its value from the previous call.
	/// </summary>
	private bool IsNotReceived;

	private void OnEnable()
	{
		// Paired with the removal in OnDisable, so a hidden popup ignores the server reply.
		BroadCastMessenger.AddListener(2107, new PCallback(ServerDayGoldCheckSuccess));
	}

	private void OnDisable()
	{
		BroadCastMessenger.RemoveListener(2107, new PCallback(ServerDayGoldCheckSuccess));
	}

	public void Init()
	{
		base.gameObject.SetActive(true);
		UpdateUI();
	}

	public void UpdateUI()
	{
		ItemStateArr = GetItemStateArr();
		// An empty grid means the slots were never built; CreateItems builds them and calls back
		// here, this time taking the first branch.
		if (grid.transform.childCount > 0)
		{
			for (int i = 0; i < AttendanceItemList.Count; i++)
			{
				int state = ItemStateArr[i];
				AttendanceItemList[i].UpdateUI(i + 1, 200, state);
			}
			ReceiveBtnObj.SetActive(IsNotReceived);
		}
		else
		{
			CreateItems();
		}
	}

	private void CreateItems()
	{
		AttendanceItemList.Clear();
		for (int i = 0; i < 20; i++)
		{
			string empty = string.Empty;
			empty = ((!AssetBundleManager.Instance.ASSETBUNDLE_MODE) ? "AttendanceItems/AttendanceItem" : "AttendanceItem");
			GameObject gameObject = AssetLoad.CreateUIPrefabLoad(empty);
			if (null != gameObject)
			{
				gameObject.transform.parent = grid.transform;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localRotation = Quaternion.identity;
				gameObject.transform.localScale = Vector3.one;
				UIDayAttendanceItem component = gameObject.GetComponent<UIDayAttendanceItem>();
				AttendanceItemList.Add(component);
			}
		}
		// Lays out the new children before the recursive UpdateUI fills them.
		grid.Reposition();
		if (grid.transform.childCount > 0)
		{
			UpdateUI();
		}
	}

	public void Confirm()
	{
		DateTime dayGoldAttendanceLastDay = UtilitySetting.GetDayGoldAttendanceLastDay();
		// Blocks the request only when the stored last day is today and get_InventoryIndex(1516,
		// 1) returns -1; every other case goes to the server.
		if (dayGoldAttendanceLastDay.Year == DateTime.Now.Year && dayGoldAttendanceLastDay.Month == DateTime.Now.Month && dayGoldAttendanceLastDay.Day == DateTime.Now.Day && UtilitySetting.get_InventoryIndex(1516, 1) == -1)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("행낭이 가득 차 획득할 수 없습니다.");
			return;
		}
		S02_NETWORK_OBJECT.Instance.T_DAY_GOLD();
	}

	public void ClosePopup()
	{
		base.gameObject.SetActive(false);
	}

	private int[] GetItemStateArr()
	{
		int[] array = new int[20];
		G_AVATAR_INFO g_AVATAR_INFO = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
		int dayGoldBuyDate = g_AVATAR_INFO.mDayGoldBuyDate;
		int[] mDayGoldAddDate = g_AVATAR_INFO.mDayGoldAddDate;
		string text = dayGoldBuyDate.ToString();
		// The buy date is read as digits: the first four are the year, the next two the month and
		// the last two the day.
		string s = text.Substring(0, 4);
		string s2 = text.Substring(4, 2);
		string s3 = text.Substring(6, 2);
		DateTime dateTime = new DateTime(int.Parse(s), int.Parse(s2), int.Parse(s3));
		for (int i = 0; i < mDayGoldAddDate.Length; i++)
		{
			// Slot i lies Length-(i+1) days before the buy date, so with 20 entries slot 0 is 19
			// days earlier and slot 19 is the buy date itself.
			DateTime dateTime2 = dateTime.AddDays(-(mDayGoldAddDate.Length - (i + 1)));
			DateTime dateTime3 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			if (dateTime2.Year == dateTime3.Year && dateTime2.Month == dateTime3.Month && dateTime2.Day == dateTime3.Day)
			{
				if (mDayGoldAddDate[i] == 0)
				{
					array[i] = 0;
					IsNotReceived = true;
					continue;
				}
				// Stored values are epoch seconds, shifted by 32400 seconds before the day
				// comparison; a claim counts only if it lands on the slot's own date.
				DateTime dateTime4 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(mDayGoldAddDate[i] + 32400);
				if (dateTime2.Year == dateTime4.Year && dateTime2.Month == dateTime4.Month && dateTime2.Day == dateTime4.Day)
				{
					array[i] = 1;
					IsNotReceived = false;
				}
				else
				{
					array[i] = 0;
					IsNotReceived = true;
				}
			}
			else if ((dateTime2 - dateTime3).TotalSeconds < 0.0)
			{
				// A past day with no timestamp, or with one on another date, is marked missed (2).
				if (mDayGoldAddDate[i] == 0)
				{
					array[i] = 2;
					continue;
				}
				DateTime dateTime5 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(mDayGoldAddDate[i] + 32400);
				if (dateTime2.Year == dateTime5.Year && dateTime2.Month == dateTime5.Month && dateTime2.Day == dateTime5.Day)
				{
					array[i] = 1;
				}
				else
				{
					array[i] = 2;
				}
			}
			else
			{
				// Future days stay 0, the same state as today's unclaimed slot.
				array[i] = 0;
			}
		}
		return array;
	}

	/// <summary>
	/// Re-reads the avatar data so the claimed slot shows and the button hides, then confirms the
	/// reward.
	/// </summary>
	private void ServerDayGoldCheckSuccess()
	{
		UpdateUI();
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("금화를 받았습니다.");
	}
}
