/*
 * Labels one attendance tab and, when it is clicked, broadcasts its stored index on the attendance
 * tab selection event.
 */
using UnityEngine;

public class UIAttendanceTab : MonoBehaviour
{
    public UILabel LBTitle = null;
    public UIEventTrigger EventTrigger = null;
    public int Index = -1;

    public void SetAttendanceInfo(string title, int eventIndex)
    {
        LBTitle.text = title;
        Index = eventIndex; 

        // NGUI finds the handler by this method name, so renaming SetClickEvent breaks the click
        // without a compile error; Set replaces any earlier handlers.
        EventDelegate ed = new EventDelegate(this, "SetClickEvent");
        EventDelegate.Set(EventTrigger.onClick, ed);
    }

    void SetClickEvent()
    {
        BroadCastMessenger<int>.Broadcast((int)GlobalEnumList.EventType.E_ATTENDANCE_TAB_SELECT, Index);
    }
}
