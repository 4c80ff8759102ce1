/*
 * Receives attendance tab selections, which arrive as integer broadcasts, and routes them by tab
 * type. It listens only while the component is enabled.
 */
using UnityEngine;

public class UIAttendance : MonoBehaviour
{
    public enum UI_ATTENDANCE_TYPE
    {
        e_None = 0,
        e_AttendanceBook,
        e_WeeklyConectReward,
        e_LevelAchive,
        e_ConectionKeep,
        e_SilverConsume,
        e_GoldConsume
    }
    UI_ATTENDANCE_TYPE eAttendanceType = UI_ATTENDANCE_TYPE.e_None;

    public GameObject AttendanceObj = null;
    public GameObject EtcScrollViewObj = null;

    private void OnEnable()
    {
        // Paired with the removal in OnDisable so that a disabled or destroyed panel receives no
        // tab events; UIAttendanceTab broadcasts on this same event ID.
        BroadCastMessenger<int>.AddListener((int)GlobalEnumList.EventType.E_ATTENDANCE_TAB_SELECT, SetEventListDlg);
    }

    private void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener((int)GlobalEnumList.EventType.E_ATTENDANCE_TAB_SELECT, SetEventListDlg);
    }

    /// <summary>
    /// The argument is the index a UIAttendanceTab broadcasts; a value matching neither tab type
    /// falls through with no effect.
    /// </summary>
    void SetEventListDlg(int eventIndex)
    {
        switch (eventIndex)
        {
            case (int)GlobalEnumList.E_ATTENDANCE_TAB_TYPE.E_ATTENDANCE_NORMAL_LIST:
                break;
            case (int)GlobalEnumList.E_ATTENDANCE_TAB_TYPE.E_ATTENDANCE_ETC_LIST:
                break;
        }
    }
}
