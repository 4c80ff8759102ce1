/*
 * Shows one day's attendance cell: the day number, a count, and a check or cancel sprite chosen
 * from an integer state.
 */
using UnityEngine;

public class UIDayAttendanceItem : MonoBehaviour
{
    private enum State
    {
        NONE = -1,
        NORMAL = 0,
        CHECKED,
        FAILED,
    }

    public UILabel DayLabel;
    public UILabel CountLabel;
    public UISprite StateSprite;

    private State state;

    public void UpdateUI(int day, int count, int itemState)
    {
        DayLabel.text = string.Format("{0}일", day.ToString());

        CountLabel.text = count.ToString();

        // Both labels are already updated at this point; a negative state only logs and leaves the
        // sprite as it was.
        if (itemState < 0)
        {
            Debug.LogError("itemState에 잘못 된 값이 들어왔습니다.");

            return;
        }

        state = (State)itemState;

        string targetSpriteName = string.Empty;

        // For example, 1 gives the check sprite and 2 the cancel sprite; 0 and any value above 2
        // match no sprite and clear it.
        switch(state)
        {
            case State.NORMAL:
                targetSpriteName = string.Empty;

                break;
            case State.FAILED:
                targetSpriteName = "UI_IMG_CANCLE";

                break;
            case State.CHECKED:
                targetSpriteName = "UI_IMG_CHECK";

                break;
        }

        StateSprite.spriteName = targetSpriteName;
    }
}
